/*
 * Edits one row of a shared email-contacts list view in place. The constructor reads the name and
 * address from columns 1 and 2 of the given row, picks update or add wording, and fills the text
 * boxes. Clicking OK checks the name, the address and the name's characters in turn. Any failure
 * shows a message, selects the field at fault and keeps the dialog open. On success the trimmed
 * values go straight back into the caller's row, and the dialog closes with OK.
 */
using System;
using System.Text;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using HPDevice = Com.HP.App.HPToolkit.HPDevice;
using System.Windows.Forms;

namespace ZenvaRex
{
    public partial class UpdateEmailContact : Form
    {

        private HPDevice.ClientDevice _theDevice;
        private StringFactory _resourceMgr;
        /// <summary>
        /// The list is owned by the caller and written to directly on OK; this dialog keeps no copy
        /// of the contact.
        /// </summary>
        private RTLListView _lstEmailContacts;
        private int _index;
        /// <summary>
        /// The name as it was at open, used to let a row keep its own name in the duplicate check.
        /// </summary>
        private String _initialName;
        private String _intialEmailAddress;
        private bool _update;


        #region Constructor
        /// <summary>
        /// Builds the controls only; the device, list and row come from the three-argument
        /// constructor.
        /// </summary>
        public UpdateEmailContact()
        {
            InitializeComponent();
        }


        public UpdateEmailContact(HPDevice.ClientDevice device, RTLListView lstEmailContacts, int index)
            : this()
        {
            _theDevice = device;

            Com.HP.App.HPAppTools.ViewProcessor theProcessor = device["ViewProcessor"] as ViewProcessor;
            this._resourceMgr = theProcessor.StringFactory;

            _lstEmailContacts = lstEmailContacts;
            _index = index;

            // An index past the last row leaves the initial name and address null, so both text
            // boxes open empty.
            if (lstEmailContacts.Items.Count > index)
            {
                _initialName = lstEmailContacts.Items[_index].SubItems[1].Text;
                _intialEmailAddress = _lstEmailContacts.Items[_index].SubItems[2].Text;
            }

            // A "true" in column 3 marks an existing entry and switches the dialog to update
            // wording. A successful OK writes "true" there, so a saved row opens in update mode
            // next time. An index past the last row opens in add mode.
            if (_lstEmailContacts.Items.Count > _index && _lstEmailContacts.Items[_index].SubItems[3].Text.Equals("true"))
            {
                _update = true;
            }

            // Must run after _update is set, since the title, header, description and first
            // focused box all depend on it.
            WriteStrings(theProcessor.StringFactory);
            
            this.txtName.Text = _initialName;
            this.txtEmailAddress.Text = _intialEmailAddress;

        }



        #endregion



        #region strings
        /// <summary>
        /// Update mode uses the plain keys and focuses the address box; add mode uses the "_add"
        /// keys and focuses the name box. Labels and buttons take their visible text and accessible
        /// names from separate keys.
        /// </summary>
        private void WriteStrings(StringFactory resourceMgr)
        {
            if (_update)
            {

                this.Text = resourceMgr.GetString("res_update_email_contact_title");
                this.AccessibleName = resourceMgr.GetString("res_update_email_contact_title");
                this.lblHeader.Text = resourceMgr.GetString("res_update_email_contact_entry");
                this.lblHeader.AccessibleName = resourceMgr.GetString("res_update_email_contact_entry");
                this.lblDescription.Text = resourceMgr.GetString("res_update_email_contact_desc");
                this.lblDescription.AccessibleName = resourceMgr.GetString("res_update_email_contact_desc");
                txtEmailAddress.SelectAll();
                txtEmailAddress.Focus();
            }
            else
            {
                this.Text = resourceMgr.GetString("res_update_email_contact_title_add");
                this.AccessibleName = resourceMgr.GetString("res_update_email_contact_title_add");
                this.lblHeader.Text = resourceMgr.GetString("res_update_email_contact_entry_add");
                this.lblHeader.AccessibleName = resourceMgr.GetString("res_update_email_contact_entry_add");
                this.lblDescription.Text = resourceMgr.GetString("res_update_email_contact_desc_add");
                this.lblDescription.AccessibleName = resourceMgr.GetString("res_update_email_contact_desc_add");
                txtName.SelectAll();
                txtName.Focus();
            }

            this.lblEmailAddress.Text = resourceMgr.GetString("res_email_address");
            this.lblEmailAddress.AccessibleName = resourceMgr.GetString("res_508_email_address");
            this.lblName.Text = resourceMgr.GetString("res_Contacts_Name2");
            this.lblName.AccessibleName = resourceMgr.GetString("res_508_Contacts_Name");
            this.btnOk.Text = resourceMgr.GetString("res_OK");
            this.btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");
            this.btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            this.btnCancel.AccessibleName = resourceMgr.GetString("res_508_Button_Cancel");
            
            
        }

        #endregion



        #region event handlers
        /// <summary>
        /// Checks run in a fixed order, and the first failure returns: empty name, duplicate name,
        /// address format, then name characters.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {

            if (txtName.Text.Trim().Length == 0)
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_update_email_contact_empty"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
                txtName.SelectAll();
                txtName.Focus();
                // btnOk carries no DialogResult; the form closes only at the OK set below, so the
                // dialog stays open for correction.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Each row's column 1 is compared with the trimmed name. A row whose name equals
            // _initialName is passed over, so saving "Ann" unchanged is accepted. Renaming it to
            // "Bob" while another row holds "Bob" is refused.
            foreach (ListViewItem item in _lstEmailContacts.Items)
            {
                String theName = item.SubItems[1].Text;

                // not already created and not from this box
                if (theName.Equals(txtName.Text.Trim()) && !theName.Equals(_initialName) && !txtName.Text.Equals(String.Empty))
                {
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_update_email_contact_already_exists"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
                    txtName.SelectAll();
                    txtName.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The address is trimmed before the check, matching the trimmed value stored on
            // success.
            if (!EmailContactsControl.IsValidEmailAddress(txtEmailAddress.Text.Trim()))
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_contact_invalid_address"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
                txtEmailAddress.SelectAll();
                txtEmailAddress.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Worked example for the offset below: for "  a#b ", the trimmed text is "a#b". If the
            // bad character sits at index 1 there, the full length 6 minus the TrimStart length 4
            // adds 2, giving index 3, the '#' in the box. Trailing spaces do not move the index.
            if (!AppUtilities.IsValidGeckoCharString(txtName.Text.Trim()))
            {
                // The index is found in the trimmed text, so the leading spaces are added to it.
                int indexOfInvalidChar = AppUtilities.FindInvalidGeckoChar(txtName.Text.Trim()) + txtName.Text.Length - txtName.Text.TrimStart().Length;
                String title = _resourceMgr.GetString("res_HPToolboxFX");
                String message = _resourceMgr.GetString("res_SD_DevStatusInvalidChar") + "\r\n\r\n" + _resourceMgr.GetString("res_invalid_char") + " " + txtName.Text[indexOfInvalidChar];
                OOVMessageBox.Show(title, message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                txtName.Select(indexOfInvalidChar, 1);
                txtName.Focus();

                this.DialogResult = DialogResult.None;
                return;
            }

            // The row at _index must exist here, since it is written by index. Columns 3 and 4 are
            // both set to "true".
            _lstEmailContacts.Items[_index].SubItems[1].Text = txtName.Text.Trim();
            _lstEmailContacts.Items[_index].SubItems[2].Text = txtEmailAddress.Text.Trim();
            _lstEmailContacts.Items[_index].SubItems[3].Text = "true";
            _lstEmailContacts.Items[_index].SubItems[4].Text = "true";

            // Setting an OK result closes the modal dialog and hands OK back to the caller.
            this.DialogResult = DialogResult.OK;

        }
        #endregion

    }
}
