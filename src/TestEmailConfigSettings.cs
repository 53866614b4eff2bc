/*
 * Shows a dialog that asks for an e-mail address and sends one test message to it through a given
 * SMTP server on a background thread. The constructor copies the sender, subject, server and port
 * into a SendEmailFunction. WriteStrings then fills the form's labels, and the sender's body and
 * warning texts, from the device's StringFactory. OnOkButtonClick checks the address, stores it in
 * that same SendEmailFunction and starts a thread running SendTestEmail. That method reports any
 * failure in its own message boxes, not back to the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools.HPDebug;
using System.Drawing;
using System.Net.Mail;
using System.Threading;


namespace ZenvaRex
{
    public class TestEmailConfigSettings : Form
    {
        //
        // Private data
        //
        private ClientDevice _theDevice = null;
        /// <summary>
        /// Kept so that OnOkButtonClick can fetch the invalid-address warning after construction;
        /// it stays null when only the default constructor is used.
        /// </summary>
        private StringFactory _resourceMgr = null;
        /// <summary>
        /// Shared with the send thread: OnOkButtonClick writes the recipient into it just before
        /// starting the thread, and SendTestEmail reads only fields set before that point.
        /// </summary>
        private SendEmailFunction _sendEmailFunction = null;

        ////////////////////////////////////////////////////////////////////////////
        //
        // Default constructor
        //
        ////////////////////////////////////////////////////////////////////////////
        public TestEmailConfigSettings()
        {
            // Builds all controls, so that the parameterised constructor, which chains here first,
            // can set their text in WriteStrings.
            InitializeComponent();
        }

        /// <summary>
        /// The port is handed unchanged to SmtpClient when the message is sent, so a bad value only
        /// surfaces on the send thread.
        /// </summary>
        public TestEmailConfigSettings(ClientDevice device, string mailFromAddress, string mailFromDisplayName, string mailSubject, string smtpServer, int port) : this()
        {
            _theDevice = device;
            _sendEmailFunction = new SendEmailFunction();
            _sendEmailFunction._mailFromAddress = mailFromAddress;
            _sendEmailFunction._mailFromDisplayName = mailFromDisplayName;
            _sendEmailFunction._mailSubject = mailSubject;
            _sendEmailFunction._smtpServer = smtpServer;
            _sendEmailFunction._port = port;

            //
            // Get the view processor singleton
            //
            ViewProcessor viewproc = (ViewProcessor)device["ViewProcessor"];
            // Must be assigned before WriteStrings runs, because its last five assignments read
            // _resourceMgr rather than its parameter.
            _resourceMgr = viewproc.StringFactory;
            WriteStrings(viewproc.StringFactory);
        }

        ////////////////////////////////////////////////////////////////////////////
        //
        // Set the text strings using the language pack
        //
        ////////////////////////////////////////////////////////////////////////////
        private void WriteStrings(StringFactory resourceMgr)
        {
            // Each visible text is paired with an AccessibleName for screen readers, mostly from
            // the same resource key.
            this.Text = resourceMgr.GetString("res_test_email_title");
            // 508
            this.AccessibleName = resourceMgr.GetString("res_test_email_title");

            //
            // Info panel
            //
            lblMainLabel.Text = resourceMgr.GetString("res_test_email_descr");
            // 508
            lblMainLabel.AccessibleName = resourceMgr.GetString("res_test_email_descr");

            lblDescription.Text = resourceMgr.GetString("res_test_email_prompt");
            // 508
            lblDescription.AccessibleName = resourceMgr.GetString("res_test_email_prompt");

            lblInfo.Text = resourceMgr.GetString("res_test_email_info");
            // 508
            lblInfo.AccessibleName = resourceMgr.GetString("res_test_email_info");

            // Here the accessible name comes from a separate res_508_ key instead of reusing the
            // visible text's key.
            lblEmailAddress.Text = resourceMgr.GetString("res_email_address_colon");
            // 508
            lblEmailAddress.AccessibleName = resourceMgr.GetString("res_508_email_address_colon");

            //
            // OK/Cancel buttons
            //
            btnOk.Text = resourceMgr.GetString("res_OK");
            // 508
            btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");

            btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            // 508
            btnCancel.AccessibleName = resourceMgr.GetString("res_Button_Cancel");

            // These texts are copied into the sender now, so the background thread reads only its
            // own string fields and never calls the StringFactory.
            _sendEmailFunction._mailBody = _resourceMgr.GetString("res_test_email_msg");
            _sendEmailFunction._res_HP_ToolBoxFX = _resourceMgr.GetString("res_HP_ToolboxFX");
            _sendEmailFunction._res_test_email_smtp_exception = _resourceMgr.GetString("res_test_email_smtp_exception");
            _sendEmailFunction._res_test_email_smtpfailedrecipients_exception = _resourceMgr.GetString("res_test_email_smtpfailedrecipients_exception");
            _sendEmailFunction._res_test_email_argument_exception = _resourceMgr.GetString("res_test_email_argument_exception");
        }

        ////////////////////////////////////////////////////////////////////////////
        //
        // OK button clicked.
        //
        ////////////////////////////////////////////////////////////////////////////
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // The untrimmed text is checked here, while the trimmed text is what gets stored, so
            // the validator sees any surrounding spaces.
            if (EmailContactsControl.IsValidEmailAddress(txtEmailAddress.Text) == false)
            {
                // Caption comes first, then the message, matching the order used by the send
                // thread's warnings.
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_invalid_address"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                txtEmailAddress.SelectAll();
                txtEmailAddress.Focus();
                // btnOk carries no DialogResult, so the form stays open until the address is taken.
                this.DialogResult = System.Windows.Forms.DialogResult.None; //to keep dialog open
                return;
            }

            // Trim turns " user@host " into "user@host" before it reaches MailAddress.
            _sendEmailFunction._mailToAddress = txtEmailAddress.Text.Trim();

            // The form does not wait for this thread; SMTP errors appear later as message boxes
            // raised from it, even after the dialog has closed.
            Thread sendThread = new Thread(new ThreadStart(_sendEmailFunction.SendTestEmail));
            sendThread.Start();
            // Setting DialogResult closes the modal dialog at once, usually before the send has
            // finished.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Holds the message settings and localised warning texts filled in by the form, so
        /// SendTestEmail needs nothing else to run on another thread.
        /// </summary>
        public class SendEmailFunction
        {
            public string _mailToAddress;
            public string _mailFromAddress;
            public string _mailFromDisplayName;
            public string _mailSubject;
            public string _mailBody;
            public string _smtpServer;
            public int _port;

            /// <summary>
            /// Already-localised texts: one caption used by every warning box and three messages,
            /// one for each failure kind.
            /// </summary>
            public string _res_HP_ToolBoxFX;
            public string _res_test_email_smtp_exception;
            public string _res_test_email_smtpfailedrecipients_exception;
            public string _res_test_email_argument_exception;
            
            public void SendTestEmail()
            {
                // ToString here is object's default, so the log line starts with this nested
                // type's name.
                DebugOutput.WriteLine(ToString() + " - Entering sendTestEMail(String mailTo)", 1);

                try
                {
                    // A null or empty recipient is turned into ArgumentNullException so that it
                    // reaches the argument-warning catch below.
                    if ((_mailToAddress == null) || (_mailToAddress.Length == 0))
                    {
                        throw new ArgumentNullException();
                    }

                    // Only null is rejected here; an empty server string goes on to the SmtpClient
                    // constructor.
                    if (_smtpServer == null)
                    {
                        throw new SmtpException();
                    }

                    MailAddress fromAddr = new MailAddress(_mailFromAddress, _mailFromDisplayName);

                    // The recipient's address also serves as its display name.
                    MailAddress toAddr = new MailAddress(_mailToAddress, _mailToAddress);

                    MailMessage email = new MailMessage(fromAddr, toAddr);

                    email.Subject = _mailSubject;
                    email.Body = _mailBody;

                    // The using blocks dispose the message and client even when Send throws,
                    // before any catch below runs.
                    using (email)
                    using (SmtpClient client = new SmtpClient(_smtpServer, _port))
                    {
                        // Sends the logged-on user's credentials if the server asks for
                        // authentication (what UseDefaultCredentials does; Mono does not support it).
                        client.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                        DebugOutput.WriteLine("Sending an e-mail message to " + _mailToAddress, 1);

                        client.Send(email);
                    }
                }
                catch (SmtpFailedRecipientsException)
                {
                    // SmtpFailedRecipientsException derives from SmtpException, so this catch must
                    // stay ahead of the SmtpException one, which would otherwise take it.
                    OOVMessageBox.Show(_res_HP_ToolBoxFX, _res_test_email_smtpfailedrecipients_exception, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                }
                catch (ArgumentNullException)
                {
                    OOVMessageBox.Show(_res_HP_ToolBoxFX, _res_test_email_argument_exception, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Raised for example by the SmtpClient constructor when the port is negative,
                    // and shown as the same argument warning.
                    OOVMessageBox.Show(_res_HP_ToolBoxFX, _res_test_email_argument_exception, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                }                
                catch (SmtpException)
                {
                    // Also reached by the bare SmtpException thrown above for a null server.
                    OOVMessageBox.Show(_res_HP_ToolBoxFX, _res_test_email_smtp_exception, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                }
                catch (Exception e)
                {
                    // Anything else, such as a FormatException from a malformed address, is logged
                    // and shown as the argument warning.
                    DebugOutput.WriteLine("SmtpClient.send exception caught in TestEmailConfigSettings.sendTestEmail() - {0}", 1, e.Message);
                    DebugOutput.PrintStackTrace(e, 1);
                    OOVMessageBox.Show(_res_HP_ToolBoxFX, _res_test_email_argument_exception, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit Dispose; the base call then
            // frees the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestEmailConfigSettings));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlLower = new System.Windows.Forms.Panel();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
            this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
            this.pnlTopSeparator = new System.Windows.Forms.Panel();
            this.lblMainLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.grpBox.SuspendLayout();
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
            this.pnlInfo.Controls.Add(this.grpBox);
            this.pnlInfo.Controls.Add(this.pnlLower);
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.Name = "pnlInfo";
            // 
            // grpBox
            // 
            this.grpBox.Controls.Add(this.lblInfo);
            this.grpBox.Controls.Add(this.lblEmailAddress);
            this.grpBox.Controls.Add(this.txtEmailAddress);
            this.grpBox.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.grpBox, "grpBox");
            this.grpBox.Name = "grpBox";
            this.grpBox.TabStop = false;
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
            this.lblEmailAddress.Name = "lblEmailAddress";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.txtEmailAddress.Name = "txtEmailAddress";
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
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
            // TestEmailConfigSettings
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
            this.Name = "TestEmailConfigSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mainPanel.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.grpBox.ResumeLayout(false);
            this.grpBox.PerformLayout();
            this.pnlLower.ResumeLayout(false);
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created and laid out by InitializeComponent; their texts are set later by WriteStrings.
        /// </summary>
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlLower;
        private System.Windows.Forms.Panel pnlOkCancel;
        private System.Windows.Forms.Panel pnlTopSeparator;
        private System.Windows.Forms.Label lblMainLabel;
        private Com.HP.App.HPAppTools.OOVButton btnOk;
        private System.Windows.Forms.GroupBox grpBox;
        private System.Windows.Forms.Label lblDescription;
        private Com.HP.App.HPAppTools.OOVButton btnCancel;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Label lblInfo;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
