/*
 * Modal dialog for editing one blocked fax number. The caller passes the device for localized
 * strings, its list view of current numbers and the number being edited, then reads BlockFaxID
 * after the dialog closes with OK. OK and Enter run OnOkButtonClick. It rejects an empty number,
 * invalid fax characters, or a changed number already in the list, and keeps the dialog open after
 * a rejection. Cancel closes it without any check.
 */
using System;
using System.Windows.Forms;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

using Com.HP.App.HPAppTools;

namespace ZenvaRex
{
    /// <summary>
    /// Dialog for updating a junk fax number.
    /// </summary>
    public class UpdateJunkFaxEntry : Form
    {
        #region Private Fields

        /// <summary>
        /// Looked up again by OnOkButtonClick to show its error texts.
        /// </summary>
        private StringFactory _resourceMgr;

        /// <summary>
        /// The caller's list of junk fax numbers, one number per item text.
        /// </summary>
        private ListView _currentListViewItems;

        /// <summary>
        /// The number the entry had when the dialog opened; keeping it is not a duplicate.
        /// </summary>
        private string _initialFaxId;

        private Panel pnlInfo;
        private Label lblMainLabel;
        private GroupBox grpFaxID;
        private Label lblDescription;
        private Label lblFaxID;
        private TextBox txtFaxID;
        private OOVButton btnOk;
        private OOVButton btnCancel;

        #endregion  // "Private Fields"

        #region Constructors

        public UpdateJunkFaxEntry()
        {
            InitializeComponent();
        }

        public UpdateJunkFaxEntry(
            ClientDevice device,
            ListView currentItems,
            string blockFaxID) : this()
        {
            // Kept by reference and scanned only when OK is pressed, so the check sees the list as
            // it is then.
            _currentListViewItems = currentItems;
            // Leaving this number unchanged must not count as a duplicate, even though it is
            // already in the list.
            _initialFaxId = blockFaxID;

            ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];
            _resourceMgr = viewProc.StringFactory;

            WriteStrings(_resourceMgr);

            // The entry starts with the number being edited.
            txtFaxID.Text = blockFaxID;
        }

        private void WriteStrings(StringFactory resourceMgr)
        {
            this.Text = resourceMgr.GetString("res_fax_update_junk_fax_title");
            this.AccessibleName = this.Text;
            lblMainLabel.Text = resourceMgr.GetString("res_fax_update_label_junk_fax_title");
            lblMainLabel.AccessibleName = lblMainLabel.Text;
            lblDescription.Text = resourceMgr.GetString("res_fax_update_junk_fax_desc");
            lblDescription.AccessibleName = lblDescription.Text;
            lblFaxID.Text = resourceMgr.GetString("res_fax_update_block_fax_faxid");
            lblFaxID.AccessibleName = lblFaxID.Text;
            btnOk.Text = resourceMgr.GetString("res_OK");
            btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");
            btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            btnCancel.AccessibleName = btnCancel.Text;
        }
        #endregion  // "Constructors"

        #region Properties

        public string BlockFaxID
        {
            // Reads the text box directly, so it holds the accepted number once the dialog has
            // closed with OK.
            get { return txtFaxID.Text; }
        }

        #endregion  // "Properties"

        #region Event Handlers

        /// <summary>
        /// The checks run in order, and the first failure picks the message key. The duplicate scan
        /// runs only when the text differs from the number the dialog opened with.
        /// </summary>
        private void OnOkButtonClick(object sender, System.EventArgs e)
        {
            string message = null;
            if (txtFaxID.Text.Equals(String.Empty))
            {
                message = "res_fax_update_block_fax_nofaxid";
            }
            else if (AppUtilities.DoesStringHaveInvalidFaxNumChars(txtFaxID.Text))
            {
                message = "res_err_invFaxNum2";
            }
            else if (!_initialFaxId.Equals(txtFaxID.Text))
            {
                foreach (ListViewItem item in _currentListViewItems.Items)
                {
                    // An exact, case-sensitive match, so "555 1234" is not a duplicate of
                    // "5551234".
                    if (item.Text.Equals(txtFaxID.Text))
                    {
                        message = "res_fax_add_block_fax_already_exists";
                        break;
                    }
                }
            }

            if (message != null)
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"),
                                   _resourceMgr.GetString(message),
                                   OOVMessageBoxButtons.OK,
                                   OOVMessageBoxImageType.EXCLAMATION);

                // Keeps the dialog open for another try.
                this.DialogResult = DialogResult.None;
                // Selecting the whole entry lets the user type over the rejected number.
                txtFaxID.SelectAll();
                txtFaxID.Focus();
            }
            else
            {
                // Setting DialogResult on the modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion  // "Event Handlers"

        #region Windows Form Designer generated code

        /// <summary>
        /// btnOk has no DialogResult of its own, so only OnOkButtonClick closes with OK, while
        /// btnCancel closes with Cancel directly.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateJunkFaxEntry));
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.grpFaxID = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblFaxID = new System.Windows.Forms.Label();
            this.txtFaxID = new System.Windows.Forms.TextBox();
            this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
            this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
            this.lblMainLabel = new System.Windows.Forms.Label();
            this.pnlInfo.SuspendLayout();
            this.grpFaxID.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.grpFaxID);
            this.pnlInfo.Controls.Add(this.btnOk);
            this.pnlInfo.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // grpFaxID
            // 
            this.grpFaxID.Controls.Add(this.lblDescription);
            this.grpFaxID.Controls.Add(this.lblFaxID);
            this.grpFaxID.Controls.Add(this.txtFaxID);
            resources.ApplyResources(this.grpFaxID, "grpFaxID");
            this.grpFaxID.Name = "grpFaxID";
            this.grpFaxID.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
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
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // lblMainLabel
            // 
            this.lblMainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            resources.ApplyResources(this.lblMainLabel, "lblMainLabel");
            this.lblMainLabel.ForeColor = System.Drawing.Color.White;
            this.lblMainLabel.Name = "lblMainLabel";
            // 
            // UpdateJunkFaxEntry
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.lblMainLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateJunkFaxEntry";
            this.ShowInTaskbar = false;
            this.pnlInfo.ResumeLayout(false);
            this.grpFaxID.ResumeLayout(false);
            this.grpFaxID.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
