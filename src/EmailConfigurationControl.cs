/*
 * Edits a device's email settings. Init loads an EmailConfig object from the device, fills every
 * control with localized text and the current values, and runs from the device constructor and
 * again from RefreshSettings. The Apply button's Enabled state serves as the unsaved-changes flag:
 * edit handlers set it, and SwitchToNextPage reads it. Apply and Test both run checkUserInput
 * first. Apply then copies the controls into the same EmailConfig object and writes it back to the
 * device. Apply becomes disabled only after a write with no error or after a reload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Com.HP.App.HPAppTools;
using HPAppTools = Com.HP.App.HPAppTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.HPXML.PLSXML;
using Com.HP.App.HPToolkit.HPDevice;

namespace ZenvaRex
{
    public partial class EmailConfigurationControl : System.Windows.Forms.UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch
    {
        /// <summary>
        /// Device given to the constructor; used to load and save the configuration and to look up
        /// its ViewProcessor.
        /// </summary>
        private ClientDevice _theDevice;
        /// <summary>
        /// Configuration read by Init. buttonApply_Click changes this object in place before
        /// sending it, so after a failed write it still holds the edited values until the next
        /// Init.
        /// </summary>
        private EmailConfig _email_config;
        /// <summary>
        /// Error slot passed by ref to the load and save calls; Apply treats any non-null value
        /// after the save as an error code.
        /// </summary>
        private string _error;
        private Com.HP.App.HPToolkit.StringFactory _resourceMgr;

        /// <summary>
        /// Only builds the controls. The device and string factory stay unset, so the members that
        /// use them need the device constructor.
        /// </summary>
        public EmailConfigurationControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the controls exist before Init assigns their text and values.
        /// </summary>
        public  EmailConfigurationControl( ClientDevice device )
            : this()
        {
           // The device indexer returns an object, so it is cast to ViewProcessor to reach its
           // StringFactory.
           ViewProcessor vp = (ViewProcessor)device[ "ViewProcessor" ];
           _resourceMgr = vp.StringFactory;

           this._theDevice = device;
            
            
           // Must run after _resourceMgr and _theDevice are set, because Init uses both.
           Init();
		}

		private void Init()
        {
            // Replaces any previously loaded configuration, so a refresh always shows the device's
            // stored values.
            _email_config = (EmailConfig)AppUtilities.GetDynamicObject( this._theDevice, "EmailConfig", -1, ref _error );

            lblEmailMode.Text = _resourceMgr.GetString( "res_email_mode" );
            radioBtnEnableEmail.Text = _resourceMgr.GetString( "res_enable_standalone_email" );
            radioBtnEnableEmail.AccessibleName = _resourceMgr.GetString( "res_508_enable_standalone_email" );
            radioBtnDisableEmail.Text = _resourceMgr.GetString( "res_disable_standalone_email" );
            radioBtnDisableEmail.AccessibleName = _resourceMgr.GetString( "res_508_disable_standalone_email" );

            radioBtnEnableEmail.Checked = _email_config.EnabledEmailFeatures.StandAloneEmailEnabled;
            radioBtnDisableEmail.Checked = !radioBtnEnableEmail.Checked;

            // Removing these rows from the panel hides them, but the controls still exist and are
            // filled below, so their values are still saved by Apply.
            tblPanelMain.Controls.Remove( radiobtnUserCredentials );
            tblPanelMain.Controls.Remove( radioBtnPublicCredentials );
            tblPanelMain.Controls.Remove( ckbEnableSMTPAuth );
            tblPanelMain.Controls.Remove( lblUsername );
            tblPanelMain.Controls.Remove( textBoxUsername );
            tblPanelMain.Controls.Remove( lblPassword );
            tblPanelMain.Controls.Remove( textBoxPassword );
            tblPanelMain.Controls.Remove( btnFindGateways );
            tblPanelMain.AutoScroll = false;
            tblPanelMain.AutoScroll = true;

            lblGatewaySettings.Text = _resourceMgr.GetString( "res_smtp_gateway_settings" );
            lblGateway.Text = _resourceMgr.GetString( "res_smtp_gateway" );
            lblGateway.AccessibleName = _resourceMgr.GetString( "res_508_smtp_gateway" );
            lblSMTPPort.Text = _resourceMgr.GetString( "res_smtp_port" );
            lblSMTPPort.AccessibleName = _resourceMgr.GetString( "res_508_smtp_port" );
            ckbEnableSMTPAuth.Text = _resourceMgr.GetString( "res_enable_smtp_auth" );
            ckbEnableSMTPAuth.AccessibleName = _resourceMgr.GetString( "res_508_enable_smtp_auth" );
            radiobtnUserCredentials.Text = _resourceMgr.GetString( "res_use_device_cred" );
            radiobtnUserCredentials.AccessibleName = _resourceMgr.GetString( "res_508_use_device_cred" );
            radioBtnPublicCredentials.Text = _resourceMgr.GetString( "res_use_public_cred" );
            radioBtnPublicCredentials.AccessibleName = _resourceMgr.GetString( "res_508_use_public_cred" );
            lblUsername.Text = _resourceMgr.GetString( "res_username_colon" );
            lblUsername.AccessibleName = _resourceMgr.GetString( "res_508_username_colon" );
            lblPassword.Text = _resourceMgr.GetString( "res_password_colon" );
            lblPassword.AccessibleName = _resourceMgr.GetString( "res_508_password_colon" );
            this.btnFindGateways.Text = _resourceMgr.GetString( "res_find_gateways" );
            this.btnFindGateways.AccessibleName = _resourceMgr.GetString( "res_508_find_gateways" );
            this.buttonTestSettings.Text = _resourceMgr.GetString( "res_test_button" );
            this.buttonTestSettings.AccessibleName = _resourceMgr.GetString( "res_508_test_button" );

            textBoxSMTPGateway.Text = _email_config.SmtpInfo.SmtpGateway;
            // The port is stored as a string in the configuration and shown in a numeric-only box.
            this.textBoxSMTPPort.Text = _email_config.SmtpInfo.SmtpGatewayPort;
            textBoxUsername.Text = _email_config.SmtpInfo.SmtpUserName;
            textBoxPassword.Text = _email_config.SmtpInfo.SmtpPassword;

            lblDefaultEmailSettings.Text = _resourceMgr.GetString( "res_default_email_settings" );
            lblEmailAddr.Text = _resourceMgr.GetString( "res_from_email_address" );
            lblEmailAddr.AccessibleName = _resourceMgr.GetString( "res_508_from_email_address" );
            lblDisplayName.Text = _resourceMgr.GetString( "res_display_name" );
            lblDisplayName.AccessibleName = _resourceMgr.GetString( "res_508_display_name" );
            this.ckbAllowDefaultReply.Text = _resourceMgr.GetString( "res_allow_change_default_replyto" );
            this.ckbAllowDefaultReply.AccessibleName = _resourceMgr.GetString( "res_508_allow_change_default_replyto" );
            lblDefaultSubject.Text = _resourceMgr.GetString( "res_default_subject" );
            lblDefaultSubject.AccessibleName = _resourceMgr.GetString( "res_508_default_subject" );
            this.ckbAllowSubjectChange.Text = _resourceMgr.GetString( "res_allow_change_default_subject" );
            this.ckbAllowSubjectChange.AccessibleName = _resourceMgr.GetString( "res_508_allow_change_default_subject" );

            textBoxEmailAddress.Text = _email_config.EmailFromAddressInfo.FromAddress;
            textBoxDisplayName.Text = _email_config.EmailFromAddressInfo.FromAlias;
            // The configuration stores "prevent" flags while the checkboxes show "allow", so the
            // value is inverted; PreventUserReplyTo = true shows an unchecked box. Apply inverts
            // it back.
            this.ckbAllowDefaultReply.Checked = !_email_config.EmailInfo.PreventUserReplyTo;
            textBoxDefaultSubject.Text = _email_config.EmailInfo.DefaultSubject;
            this.ckbAllowSubjectChange.Checked = !_email_config.EmailInfo.PreventUserSubject;

            this.buttonApply.Text = _resourceMgr.GetString( "res_Button_Apply" );
            this.buttonApply.AccessibleName = _resourceMgr.GetString( "res_508_Button_Apply" );
            // Must stay after every assignment above, since those fire handlers that enable Apply;
            // disabling it here marks the freshly loaded page as unchanged.
            this.buttonApply.Enabled = false;
            this.buttonTestSettings.Enabled = true;
        }
		#region IPrintablePage Members

		/// <summary>
		/// Prints only if the user confirms the print dialog; the designer sets the main table
		/// panel as the printed body.
		/// </summary>
		public void PrintPage()
        {
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // StandardPrintController prints without showing a progress dialog.
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
                printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_email_config"));
                printForm.PrinterSettings = printDialog.PrinterSettings;
                try
                {
                    printForm.Print();
                }
                catch (Exception e)
                {
                    // Print failures are only written to debug output; the user sees no message.
                    DebugOutput.WriteLine( "EmailConfiguaration.PrintPage(): {0}", 3, e.Message );
                }    
            }
        }
		#endregion


		#region IRefreshable Members

		/// <summary>
		/// Reloads from the device, discarding unsaved edits and disabling Apply.
		/// </summary>
		public void RefreshSettings()
        {
            Init();
		}
		#endregion

		#region INeedsHelp Members

		/// <summary>
		/// Help is supported unless the ViewProcessor's value list contains SupportsHelp set to
		/// false; a missing key counts as supported.
		/// </summary>
		public bool SupportsHelp
		{
			get 
            {
                ViewProcessor vp = (ViewProcessor)_theDevice[ "ViewProcessor" ];
                if (vp.ValueList.ContainsKey("SupportsHelp") && ((bool)vp.ValueList["SupportsHelp"]) == false)
                {
                    return false;
                }                
                return true;
			}
		}

		/// <summary>
		/// Does nothing when either the document file name or the topic link is null.
		/// </summary>
		public void DisplayHelp()
        {
            DocumentationList doc = new DocumentationList( _theDevice );

            string docFile = doc.GetDocumentFileName();

            String topic = doc.GetTopicLink( "EmailConfiguration" );

            if (docFile != null && topic != null)
            {
                System.Windows.Forms.Help.ShowHelp( this, docFile, System.Windows.Forms.HelpNavigator.TopicId, topic );
            }
        }


		#endregion

        #region IPageSwitch Members

        /// <summary>
        /// An enabled Apply button means unsaved edits. Yes lets the switch happen without saving;
        /// No keeps the user on this page.
        /// </summary>
        public bool SwitchToNextPage()
        {
            if (this.buttonApply.Enabled)
            {
                DialogResult result = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Error);

                if (result == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// After a failed check, Apply stays enabled, so the page still counts as changed.
        /// </summary>
        private void buttonApply_Click( object sender, EventArgs e )
        {            
            // After a failed check Apply stays enabled, so the page still counts as changed.
            if (!checkUserInput())
            {
                return;
            }

            // Copies every control into the loaded configuration, including the hidden credential
            // boxes, which still hold their loaded values unless changed.
            _email_config.EnabledEmailFeatures.StandAloneEmailEnabled = radioBtnEnableEmail.Checked;
            _email_config.SmtpInfo.SmtpGateway = this.textBoxSMTPGateway.Text;
            _email_config.SmtpInfo.SmtpGatewayPort = this.textBoxSMTPPort.Text;
            _email_config.SmtpInfo.SmtpUserName = this.textBoxUsername.Text;
            _email_config.SmtpInfo.SmtpPassword = this.textBoxPassword.Text;

            _email_config.EmailFromAddressInfo.FromAddress = this.textBoxEmailAddress.Text;
            _email_config.EmailFromAddressInfo.FromAlias = this.textBoxDisplayName.Text;

            // Inverts the checkboxes back into the configuration's "prevent" flags.
            _email_config.EmailInfo.PreventUserReplyTo = !this.ckbAllowDefaultReply.Checked;
            _email_config.EmailInfo.DefaultSubject = textBoxDefaultSubject.Text;
            _email_config.EmailInfo.PreventUserSubject = !this.ckbAllowSubjectChange.Checked;
            
            // Cleared so that only an error from this save is seen, not one left over from the
            // load.
            _error = null;
            AppUtilities.SetDynamicXMLElements( this._theDevice, _email_config, -1, ref _error );
            if (_error != null)
            {
                // The error slot is expected to hold a decimal integer string, because it is
                // parsed with int.Parse.
                ErrorManager.ShowAndLogError( int.Parse( _error ), _theDevice.ModelName );
                // Apply stays enabled, as the changes did not reach the device.
                return;
            }

            this.buttonApply.Enabled = false;
        }


        /// <summary>
        /// Checks the gateway hostname and then the from address, stopping at the first failure. It
        /// shows a message, then selects and focuses the bad box. Validation uses trimmed copies;
        /// the boxes' text is not changed.
        /// </summary>
        private bool checkUserInput()
        {
            if (HPAppTools.NetArgValidate.Instance().ValidateHostname(textBoxSMTPGateway.Text.Trim()) == false)
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_smtp_gateway_name_invalid"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                textBoxSMTPGateway.SelectAll();
                textBoxSMTPGateway.Focus();
                return false;
            }
            if (EmailContactsControl.IsValidEmailAddress(textBoxEmailAddress.Text.Trim()) == false)
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_from_email_address_invalid_address"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                textBoxEmailAddress.SelectAll();
                textBoxEmailAddress.Focus();
                return false;
            }

            return true;
        }


        /// <summary>
        /// Both radio buttons share this handler. Switching between them can raise it for each
        /// button, and every run reads radioBtnEnableEmail.Checked, so the outcome is the same.
        /// Disabling email only greys out the fields; Apply still saves their current values.
        /// </summary>
        private void radioBtnDisableEnableEmail_CheckedChanged( object sender, EventArgs e )
        {
            bool isEnableEmail = this.radioBtnEnableEmail.Checked;            
            textBoxPassword.Enabled  = isEnableEmail;
            textBoxSMTPGateway.Enabled = isEnableEmail;
            this.textBoxSMTPPort.Enabled = isEnableEmail;
            textBoxEmailAddress.Enabled = isEnableEmail;
            textBoxDisplayName.Enabled = isEnableEmail;
            this.ckbAllowDefaultReply.Enabled = isEnableEmail;
            textBoxDefaultSubject.Enabled = isEnableEmail;
            ckbAllowSubjectChange.Enabled = isEnableEmail;
            this.buttonApply.Enabled = true;
            this.buttonTestSettings.Enabled = true;
        }

        /// <summary>
        /// Shared by the text boxes and checkboxes. It also re-enables Test, which a failed Test
        /// check disables.
        /// </summary>
        private void userInput(object sender, EventArgs e)
        {
            this.buttonApply.Enabled = true;
            this.buttonTestSettings.Enabled = true;
        }

        /// <summary>
        /// Test the current email configuration settings
        /// </summary>
        private void btnTestSettings_Click(object sender, EventArgs e)
        {
            // On a failed check, Test stays disabled until the next edit re-enables it through
            // userInput or the radio handler.
            if (!checkUserInput())
            {
                this.buttonTestSettings.Enabled = false;
                return;
            }

            // Tests the values currently in the boxes rather than the saved configuration, so
            // settings can be tried before Apply. The gateway is passed untrimmed and the port as
            // its integer value. The using block disposes the modal form once it closes.
            using (TestEmailConfigSettings testEmailForm = new TestEmailConfigSettings(_theDevice, this.textBoxEmailAddress.Text.Trim(), this.textBoxDisplayName.Text.Trim(), this.textBoxDefaultSubject.Text.Trim(), textBoxSMTPGateway.Text, this.textBoxSMTPPort.IntValue))
            {
                testEmailForm.ShowDialog();
            }
        }
    }
}
