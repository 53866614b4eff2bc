/*
 * Modal dialog that edits one blocked-fax entry. The caller passes the device, the ListView that
 * holds the current blocked list, and the entry's name and fax ID. The form fills its labels from
 * the device's string factory and pre-fills both text boxes. When OK is clicked, the handler
 * rejects an empty name, an empty fax ID, or a fax ID already shown in column 1 of the list unless
 * it equals the ID the dialog opened with; each rejection keeps the form open. On success
 * DialogResult becomes OK and the caller reads the edited values from BlockFaxName and BlockFaxID.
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
	/// Dialog for updating a blocked fax entry.
	/// </summary>
	public class UpdateBlockFaxEntry : Form
	{
        #region Private Fields

        private ClientDevice _theDevice;

        /// <summary>
        /// Kept so the message boxes raised in OnOkButtonClick can show localized text after the
        /// constructor has returned.
        /// </summary>
        private StringFactory _resourceMgr;

        /// <summary>
        /// Existing blocked entries. It is only read when OK is clicked, where sub-item 1 of each
        /// row is compared with the typed fax ID.
        /// </summary>
        private ListView _currentListViewItems;

        /// <summary>
        /// Fax ID the dialog opened with. It lets the duplicate check ignore the entry's own row
        /// when the ID is left unchanged.
        /// </summary>
        private string _initialFaxId;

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
        private Label lblFaxID;
        private TextBox txtFaxID;
        private TextBox txtName;

        private System.ComponentModel.IContainer components;

        #endregion  // "Private Fields"

        #region Constructors

        /// <summary>
        /// Designer-compatible constructor that only creates and lays out the controls; the other
        /// fields are set by the four-argument overload.
        /// </summary>
        public UpdateBlockFaxEntry()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
		}

        /// <summary>
        /// Chains to this() first, so InitializeComponent has created the labels and text boxes
        /// before they are written below.
        /// </summary>
        public UpdateBlockFaxEntry(
            ClientDevice device,
            ListView currentItems,
            string name,
            string faxID) : this()
        {
            _theDevice = device;

            _currentListViewItems = currentItems;

            _initialFaxId = faxID;

            // Get the resource manager.
            ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];
            // The same factory is passed to WriteStrings and cached for the OK handler's error
            // messages.
            _resourceMgr = viewProc.StringFactory;

            WriteStrings(viewProc.StringFactory);

            txtName.Text = name;
            txtFaxID.Text = faxID;
        }

        /// <summary>
        /// Each control gets one resource key for both Text and AccessibleName, except btnOk, whose
        /// accessible name comes from the separate res_508_OK key.
        /// </summary>
        private void WriteStrings(StringFactory resourceMgr)
        {
            this.Text = resourceMgr.GetString("res_fax_update_block_fax_title");
            this.AccessibleName = resourceMgr.GetString("res_fax_update_block_fax_title");

            lblMainLabel.Text = resourceMgr.GetString("res_fax_update_label_block_fax_title");
            lblMainLabel.AccessibleName = resourceMgr.GetString("res_fax_update_label_block_fax_title");

            lblDescription.Text = resourceMgr.GetString("res_fax_update_block_fax_desc");
            lblDescription.AccessibleName = resourceMgr.GetString("res_fax_update_block_fax_desc");

            lblName.Text = resourceMgr.GetString("res_fax_update_block_fax_name");
            lblName.AccessibleName = resourceMgr.GetString("res_fax_update_block_fax_name");

            lblFaxID.Text = resourceMgr.GetString("res_fax_update_block_fax_faxid");
            lblFaxID.AccessibleName = resourceMgr.GetString("res_fax_update_block_fax_faxid");
            
            this.btnOk.Text = resourceMgr.GetString("res_OK");
            this.btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");
            
            this.btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            this.btnCancel.AccessibleName = resourceMgr.GetString("res_Button_Cancel");
        }
        #endregion  // "Constructors"

        #region Properties

        /// <summary>
        /// Read by the caller after the dialog closes with OK; returns the text box contents
        /// exactly as typed.
        /// </summary>
        public string BlockFaxName
        {
            get { return txtName.Text; }
        }

        public string BlockFaxID
        {
            get { return txtFaxID.Text; }
        }

        #endregion  // "Properties"

        #region Event Handlers

        private void OnOkButtonClick(
            object sender, 
            System.EventArgs e)
        {
            // Checks run in a fixed order: name, then fax ID, then duplicates. The first failure
            // shows a message, resets DialogResult and focuses the field to correct.
            if (((this.txtName.Text == null) || 
                                         (this.txtName.Text.Equals(String.Empty))))
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"),
                                   _resourceMgr.GetString("res_fax_update_block_fax_noname"),
                                   OOVMessageBoxButtons.OK,
                                   OOVMessageBoxImageType.EXCLAMATION);

                // The OK button carries no DialogResult, so the dialog stays open.
                this.DialogResult = DialogResult.None;

                this.txtName.Focus();

                return;
            }

            if (((this.txtFaxID.Text == null) || 
                (this.txtFaxID.Text.Equals(String.Empty))))
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"),
                    _resourceMgr.GetString("res_fax_update_block_fax_nofaxid"),
                    OOVMessageBoxButtons.OK,
                    OOVMessageBoxImageType.EXCLAMATION);

                this.DialogResult = DialogResult.None;

                this.txtFaxID.Focus();

                return;
            }

            // See if the fax number already exists.
            ListViewItem currentItem;                            
            // Example: the dialog opened with 555 and the list holds 555 and 777. Typing 777
            // matches a row and differs from the initial ID, so it is rejected; keeping 555
            // matches only its own row and passes.
            for (int i = 0; i < _currentListViewItems.Items.Count; i++)
            {
                currentItem = _currentListViewItems.Items[i];

                if ((currentItem.SubItems[1].Text.Equals(this.txtFaxID.Text)) && 
                (!_initialFaxId.Equals(this.txtFaxID.Text)))
                {
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"),
                        _resourceMgr.GetString("res_fax_add_block_fax_already_exists"),
                        OOVMessageBoxButtons.OK,
                        OOVMessageBoxImageType.EXCLAMATION);

                    // Selecting the text before focusing lets the user overwrite the duplicate
                    // number directly.
                    txtFaxID.SelectAll();
                    this.txtFaxID.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // Reached only when all three checks pass; setting OK closes the modal form.
            this.DialogResult = DialogResult.OK;
        }

        #endregion  // "Event Handlers"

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateBlockFaxEntry));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.grpExportFile = new System.Windows.Forms.GroupBox();
            this.lblFaxID = new System.Windows.Forms.Label();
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
            this.grpExportFile.Controls.Add(this.lblFaxID);
            this.grpExportFile.Controls.Add(this.txtFaxID);
            this.grpExportFile.Controls.Add(this.lblName);
            this.grpExportFile.Controls.Add(this.lblDescription);
            this.grpExportFile.Controls.Add(this.txtName);
            resources.ApplyResources(this.grpExportFile, "grpExportFile");
            this.grpExportFile.Name = "grpExportFile";
            this.grpExportFile.TabStop = false;
            // 
            // lblFaxID
            // 
            this.lblFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblFaxID, "lblFaxID");
            this.lblFaxID.Name = "lblFaxID";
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // UpdateBlockFaxEntry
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
            this.Name = "UpdateBlockFaxEntry";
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
		#endregion
	}
}
