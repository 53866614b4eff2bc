/*
 * Modal dialog that edits one fax phone-book entry. The entry number passed in is formatted into
 * the heading, and the name and fax number pre-fill the two text boxes. The constructor loads
 * localized strings from the device's ViewProcessor. On OK, IsValidEntry first checks the fax
 * number for invalid characters and then checks the name with the Gecko character test. On a
 * failure it shows a message, selects the offending text and keeps the form open. Callers read
 * PBName and FaxNumber after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

using Com.HP.App.HPAppTools;

namespace ZenvaRex
{
    /// <summary>
	/// Dialog for updating a fax phone book entry.
	/// </summary>
	public class UpdatePhoneBookEntry : Form
    {
        #region Private Fields

        private ClientDevice _theDevice;

		private StringFactory _resourceMgr;

		private Panel mainPanel;
		private Panel pnlInfo;
        private Panel pnlLower;
        private Panel pnlOkCancel;
        private Panel pnlTopSeparator;
		private Label lblMainLabel;
		private OOVButton btnOk;
        private GroupBox grpExportFile;
        private Label lblDescription;
        private OOVButton btnCancel;
        private Label lblName;
        private Label lblFaxNum;
        private TextBox txtFaxID;
        private TextBox txtName;

        private System.ComponentModel.IContainer components;

        #endregion  // "Private Fields"

        #region Constructors

        public UpdatePhoneBookEntry()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
		}

        /// <summary>
        /// entryNum is used only for the heading text; name and faxID seed the text boxes.
        /// </summary>
        public UpdatePhoneBookEntry(
            ClientDevice device,
            string entryNum,
            string name,
            string faxID) : this()
        {
            _theDevice = device;

            // Get the resource manager.
            ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];
            // Cached because IsValidEntry needs localized captions and messages long after
            // construction.
            _resourceMgr = viewProc.StringFactory;

            WriteStrings(entryNum, viewProc.StringFactory);

            txtName.Text = name;
            txtFaxID.Text = faxID;
        }

        /// <summary>
        /// Text and AccessibleName mostly come from paired keys. Several accessible names use
        /// res_508_ variants, so changing a visible string may also need its 508 key updated.
        /// </summary>
        private void WriteStrings(string entryNum, StringFactory resourceMgr)
        {
            this.Text = resourceMgr.GetString("res_fax_pb_entry_title");
            this.AccessibleName = resourceMgr.GetString("res_fax_pb_entry_title");

            // The resource string is used as a composite format string with entryNum as argument
            // {0}. For example, an entryNum of 5 fills any {0} placeholder with 5.
            string title = String.Format(resourceMgr.GetString("res_fax_pb_entry_title_for_sd_num"),
                entryNum);
            lblMainLabel.Text = title;
            lblMainLabel.AccessibleName = title;

            lblDescription.Text = resourceMgr.GetString("res_fax_update_block_fax_desc");
            lblDescription.AccessibleName = resourceMgr.GetString("res_fax_update_block_fax_desc");

            lblName.Text = resourceMgr.GetString("res_fax_update_block_fax_name");
            lblName.AccessibleName = resourceMgr.GetString("res_508_fax_update_block_fax_name");

            lblFaxNum.Text = resourceMgr.GetString("res_Fax_Number");
            lblFaxNum.AccessibleName = resourceMgr.GetString("res_508_Fax_Number");

            this.btnOk.Text = resourceMgr.GetString("res_OK");
            this.btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");
            
            this.btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            this.btnCancel.AccessibleName = resourceMgr.GetString("res_508_Button_Cancel");
        }
        #endregion  // "Constructors"

        #region Properties

        /// <summary>
        /// Returns the name box text as typed, with no trimming; read after the dialog closes with
        /// OK.
        /// </summary>
        public string PBName
        {
            get { return txtName.Text; }
        }

        public string FaxNumber
        {
            get { return txtFaxID.Text; }
        }

        #endregion  // "Properties"

        #region Event Handlers

        /// <summary>
        /// The OK button carries no DialogResult: the form closes with OK only on a valid entry
        /// and stays open so the user can correct the field. The Cancel button closes with
        /// DialogResult.Retry, so callers test for OK.
        /// </summary>
        private void OnOkButtonClick(object sender, System.EventArgs e)
        {
            // IsValidEntry already shows the error and moves focus, so this handler only decides
            // whether the form may close.
            if (!IsValidEntry(txtName.Text, txtFaxID.Text))
            {
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion  // "Event Handlers"

        #region Private Helper
        /// <summary>
        /// Stops at the first failing field and returns false, so at most one error message is
        /// shown per click.
        /// </summary>
        private bool IsValidEntry(string contactName, string faxNumber)
        {
            string caption, msg;

            // validate FAX number field first (the order is swaped for better accessibility)
            // If fax number is invalid, show the error and move focus to Fax number field.
            if (AppUtilities.DoesStringHaveInvalidFaxNumChars(faxNumber))
            {
                caption = _resourceMgr.GetString("res_HPToolboxFX");
                msg = _resourceMgr.GetString("res_err_invFaxNum2");
                OOVMessageBox.Show(caption, msg,
                    OOVMessageBoxButtons.OK, OOVMessageBoxImageType.OK);
                txtFaxID.SelectAll();
                txtFaxID.Focus();
                return false;
            }

            // check the char encodings.
            // If the FAX name field is not valid show an error and move focus to name field.
            int offset = 0; // To indicate the invalid char.
            if (!AppUtilities.IsValidGeckoCharString(contactName))
            {
                // The only caller passes txtName.Text as contactName, so the offset also indexes
                // the text box. Example: if the third character fails, offset is 2, the message
                // ends with that character and Select(2, 1) highlights it.
                offset = AppUtilities.FindInvalidGeckoChar(contactName);
                caption = _resourceMgr.GetString("res_HPToolboxFX");
                msg = _resourceMgr.GetString("res_err_invDialPrefix2") + "\r\n\r\n"
                    + _resourceMgr.GetString("res_invalid_char") + " "
                    + txtName.Text[offset];
                OOVMessageBox.Show(caption, msg,
                    OOVMessageBoxButtons.OK, OOVMessageBoxImageType.OK);
                txtName.Select(offset, 1);
                txtName.Focus();

                return false;
            }

            // Reached only when neither the fax number check nor the name check fails.
            return true;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatePhoneBookEntry));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.grpExportFile = new System.Windows.Forms.GroupBox();
            this.lblFaxNum = new System.Windows.Forms.Label();
            this.txtFaxID = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlLower = new System.Windows.Forms.Panel();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
            this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
            this.pnlTopSeparator = new System.Windows.Forms.Panel();
            this.lblMainLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.grpExportFile.SuspendLayout();
            this.pnlLower.SuspendLayout();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlInfo);
            this.mainPanel.Controls.Add(this.pnlTopSeparator);
            this.mainPanel.Controls.Add(this.lblMainLabel);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.grpExportFile);
            this.pnlInfo.Controls.Add(this.pnlLower);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // grpExportFile
            // 
            this.grpExportFile.Controls.Add(this.lblFaxNum);
            this.grpExportFile.Controls.Add(this.txtFaxID);
            this.grpExportFile.Controls.Add(this.lblName);
            this.grpExportFile.Controls.Add(this.lblDescription);
            this.grpExportFile.Controls.Add(this.txtName);
            resources.ApplyResources(this.grpExportFile, "grpExportFile");
            this.grpExportFile.Name = "grpExportFile";
            this.grpExportFile.TabStop = false;
            // 
            // lblFaxNum
            // 
            this.lblFaxNum.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblFaxNum, "lblFaxNum");
            this.lblFaxNum.Name = "lblFaxNum";
            // 
            // txtFaxID
            // 
            this.txtFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.txtFaxID, "txtFaxID");
            this.txtFaxID.Name = "txtFaxID";
            // 
            // lblName
            // 
            this.lblName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtName
            // 
            this.txtName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // pnlLower
            // 
            this.pnlLower.Controls.Add(this.pnlOkCancel);
            resources.ApplyResources(this.pnlLower, "pnlLower");
            this.pnlLower.Name = "pnlLower";
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.btnCancel);
            this.pnlOkCancel.Controls.Add(this.btnOk);
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Retry;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // pnlTopSeparator
            // 
            this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
            this.pnlTopSeparator.Name = "pnlTopSeparator";
            // 
            // lblMainLabel
            // 
            this.lblMainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            resources.ApplyResources(this.lblMainLabel, "lblMainLabel");
            this.lblMainLabel.ForeColor = System.Drawing.Color.White;
            this.lblMainLabel.Name = "lblMainLabel";
            // 
            // UpdatePhoneBookEntry
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatePhoneBookEntry";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mainPanel.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.grpExportFile.ResumeLayout(false);
            this.grpExportFile.PerformLayout();
            this.pnlLower.ResumeLayout(false);
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion // "Windows Form Designer generated code"
    }
}
