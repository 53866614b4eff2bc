using HPAppTools = Com.HP.App.HPAppTools;
namespace ZenvaRex
{
    partial class EmailConfigurationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailConfigurationControl));
            this.tblPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblGatewaySettings = new System.Windows.Forms.Label();
            this.lblDefaultEmailSettings = new System.Windows.Forms.Label();
            this.lblEmailMode = new System.Windows.Forms.Label();
            this.radioBtnDisableEmail = new System.Windows.Forms.RadioButton();
            this.radioBtnEnableEmail = new System.Windows.Forms.RadioButton();
            this.lblGateway = new System.Windows.Forms.Label();
            this.textBoxSMTPGateway = new System.Windows.Forms.TextBox();
            this.textBoxSMTPPort = new HPAppTools.NumericTextBox();
            this.lblSMTPPort = new System.Windows.Forms.Label();
            this.ckbEnableSMTPAuth = new System.Windows.Forms.CheckBox();
            this.radiobtnUserCredentials = new System.Windows.Forms.RadioButton();
            this.radioBtnPublicCredentials = new System.Windows.Forms.RadioButton();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblEmailAddr = new System.Windows.Forms.Label();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.ckbAllowDefaultReply = new System.Windows.Forms.CheckBox();
            this.lblDefaultSubject = new System.Windows.Forms.Label();
            this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
            this.textBoxDisplayName = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxDefaultSubject = new System.Windows.Forms.TextBox();
            this.buttonApply = new Com.HP.App.HPAppTools.OOVButton();
            this.ckbAllowSubjectChange = new System.Windows.Forms.CheckBox();
            this.btnFindGateways = new Com.HP.App.HPAppTools.OOVButton();
            this.buttonTestSettings = new Com.HP.App.HPAppTools.OOVButton();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.tblPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPanelMain
            // 
            resources.ApplyResources(this.tblPanelMain, "tblPanelMain");
            this.tblPanelMain.Controls.Add(this.lblGatewaySettings, 0, 3);
            this.tblPanelMain.Controls.Add(this.lblDefaultEmailSettings, 0, 12);
            this.tblPanelMain.Controls.Add(this.lblEmailMode, 0, 0);
            this.tblPanelMain.Controls.Add(this.radioBtnDisableEmail, 0, 1);
            this.tblPanelMain.Controls.Add(this.radioBtnEnableEmail, 0, 2);
            this.tblPanelMain.Controls.Add(this.lblGateway, 0, 4);
            this.tblPanelMain.Controls.Add(this.textBoxSMTPGateway, 1, 4);
            this.tblPanelMain.Controls.Add(this.textBoxSMTPPort, 1, 5);
            this.tblPanelMain.Controls.Add(this.lblSMTPPort, 0, 5);
            this.tblPanelMain.Controls.Add(this.ckbEnableSMTPAuth, 0, 6);
            this.tblPanelMain.Controls.Add(this.radiobtnUserCredentials, 0, 7);
            this.tblPanelMain.Controls.Add(this.radioBtnPublicCredentials, 0, 8);
            this.tblPanelMain.Controls.Add(this.lblUsername, 0, 9);
            this.tblPanelMain.Controls.Add(this.lblPassword, 0, 10);
            this.tblPanelMain.Controls.Add(this.lblEmailAddr, 0, 13);
            this.tblPanelMain.Controls.Add(this.lblDisplayName, 0, 14);
            this.tblPanelMain.Controls.Add(this.ckbAllowDefaultReply, 0, 17);
            this.tblPanelMain.Controls.Add(this.lblDefaultSubject, 0, 15);
            this.tblPanelMain.Controls.Add(this.textBoxEmailAddress, 1, 13);
            this.tblPanelMain.Controls.Add(this.textBoxDisplayName, 1, 14);
            this.tblPanelMain.Controls.Add(this.textBoxUsername, 1, 9);
            this.tblPanelMain.Controls.Add(this.textBoxPassword, 1, 10);
            this.tblPanelMain.Controls.Add(this.textBoxDefaultSubject, 1, 15);
            this.tblPanelMain.Controls.Add(this.buttonApply, 2, 18);
            this.tblPanelMain.Controls.Add(this.ckbAllowSubjectChange, 0, 16);
            this.tblPanelMain.Controls.Add(this.btnFindGateways, 0, 11);
            this.tblPanelMain.Controls.Add(this.buttonTestSettings, 0, 18);
            this.tblPanelMain.Name = "tblPanelMain";
            // 
            // lblGatewaySettings
            // 
            this.lblGatewaySettings.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblGatewaySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            this.tblPanelMain.SetColumnSpan(this.lblGatewaySettings, 3);
            resources.ApplyResources(this.lblGatewaySettings, "lblGatewaySettings");
            this.lblGatewaySettings.ForeColor = System.Drawing.Color.White;
            this.lblGatewaySettings.Name = "lblGatewaySettings";
            // 
            // lblDefaultEmailSettings
            // 
            this.lblDefaultEmailSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblDefaultEmailSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            this.tblPanelMain.SetColumnSpan(this.lblDefaultEmailSettings, 3);
            resources.ApplyResources(this.lblDefaultEmailSettings, "lblDefaultEmailSettings");
            this.lblDefaultEmailSettings.ForeColor = System.Drawing.Color.White;
            this.lblDefaultEmailSettings.Name = "lblDefaultEmailSettings";
            // 
            // lblEmailMode
            // 
            this.lblEmailMode.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblEmailMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            this.tblPanelMain.SetColumnSpan(this.lblEmailMode, 3);
            resources.ApplyResources(this.lblEmailMode, "lblEmailMode");
            this.lblEmailMode.ForeColor = System.Drawing.Color.White;
            this.lblEmailMode.Name = "lblEmailMode";
            // 
            // radioBtnDisableEmail
            // 
            resources.ApplyResources(this.radioBtnDisableEmail, "radioBtnDisableEmail");
            this.tblPanelMain.SetColumnSpan(this.radioBtnDisableEmail, 3);
            this.radioBtnDisableEmail.Name = "radioBtnDisableEmail";
            this.radioBtnDisableEmail.TabStop = true;
            this.radioBtnDisableEmail.UseVisualStyleBackColor = true;
            this.radioBtnDisableEmail.CheckedChanged += new System.EventHandler(this.radioBtnDisableEnableEmail_CheckedChanged);
            // 
            // radioBtnEnableEmail
            // 
            resources.ApplyResources(this.radioBtnEnableEmail, "radioBtnEnableEmail");
            this.tblPanelMain.SetColumnSpan(this.radioBtnEnableEmail, 3);
            this.radioBtnEnableEmail.Name = "radioBtnEnableEmail";
            this.radioBtnEnableEmail.TabStop = true;
            this.radioBtnEnableEmail.UseVisualStyleBackColor = true;
            this.radioBtnEnableEmail.CheckedChanged += new System.EventHandler(this.radioBtnDisableEnableEmail_CheckedChanged);
            // 
            // lblGateway
            // 
            resources.ApplyResources(this.lblGateway, "lblGateway");
            this.lblGateway.Name = "lblGateway";
            // 
            // textBoxSMTPGateway
            // 
            resources.ApplyResources(this.textBoxSMTPGateway, "textBoxSMTPGateway");
            this.textBoxSMTPGateway.Name = "textBoxSMTPGateway";
            this.textBoxSMTPGateway.TextChanged += new System.EventHandler(this.userInput);
            // 
            // textBoxSMTPPort
            // 
            this.textBoxSMTPPort.AllowDecimal = false;
            this.textBoxSMTPPort.AllowNegative = false;
            this.textBoxSMTPPort.AllowSpace = false;
            resources.ApplyResources(this.textBoxSMTPPort, "textBoxSMTPPort");
            this.textBoxSMTPPort.Name = "textBoxSMTPPort";
            this.textBoxSMTPPort.TextChanged += new System.EventHandler(this.userInput);
            // 
            // lblSMTPPort
            // 
            resources.ApplyResources(this.lblSMTPPort, "lblSMTPPort");
            this.lblSMTPPort.Name = "lblSMTPPort";
            // 
            // ckbEnableSMTPAuth
            // 
            resources.ApplyResources(this.ckbEnableSMTPAuth, "ckbEnableSMTPAuth");
            this.tblPanelMain.SetColumnSpan(this.ckbEnableSMTPAuth, 3);
            this.ckbEnableSMTPAuth.Name = "ckbEnableSMTPAuth";
            this.ckbEnableSMTPAuth.UseVisualStyleBackColor = true;
            this.ckbEnableSMTPAuth.CheckedChanged += new System.EventHandler(this.userInput);
            // 
            // radiobtnUserCredentials
            // 
            resources.ApplyResources(this.radiobtnUserCredentials, "radiobtnUserCredentials");
            this.tblPanelMain.SetColumnSpan(this.radiobtnUserCredentials, 3);
            this.radiobtnUserCredentials.Name = "radiobtnUserCredentials";
            this.radiobtnUserCredentials.TabStop = true;
            this.radiobtnUserCredentials.UseVisualStyleBackColor = true;
            // 
            // radioBtnPublicCredentials
            // 
            resources.ApplyResources(this.radioBtnPublicCredentials, "radioBtnPublicCredentials");
            this.tblPanelMain.SetColumnSpan(this.radioBtnPublicCredentials, 3);
            this.radioBtnPublicCredentials.Name = "radioBtnPublicCredentials";
            this.radioBtnPublicCredentials.TabStop = true;
            this.radioBtnPublicCredentials.UseVisualStyleBackColor = true;
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblEmailAddr
            // 
            resources.ApplyResources(this.lblEmailAddr, "lblEmailAddr");
            this.lblEmailAddr.Name = "lblEmailAddr";
            // 
            // lblDisplayName
            // 
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.Name = "lblDisplayName";
            // 
            // ckbAllowDefaultReply
            // 
            resources.ApplyResources(this.ckbAllowDefaultReply, "ckbPreventDefaultReply");
            this.tblPanelMain.SetColumnSpan(this.ckbAllowDefaultReply, 3);
            this.ckbAllowDefaultReply.Name = "ckbPreventDefaultReply";
            this.ckbAllowDefaultReply.UseVisualStyleBackColor = true;
            this.ckbAllowDefaultReply.CheckedChanged += new System.EventHandler(this.userInput);
            this.ckbAllowDefaultReply.TextChanged += new System.EventHandler(this.userInput);
            // 
            // lblDefaultSubject
            // 
            resources.ApplyResources(this.lblDefaultSubject, "lblDefaultSubject");
            this.lblDefaultSubject.Name = "lblDefaultSubject";
            // 
            // textBoxEmailAddress
            // 
            resources.ApplyResources(this.textBoxEmailAddress, "textBoxEmailAddress");
            this.textBoxEmailAddress.Name = "textBoxEmailAddress";
            this.textBoxEmailAddress.TextChanged += new System.EventHandler(this.userInput);
            // 
            // textBoxDisplayName
            // 
            resources.ApplyResources(this.textBoxDisplayName, "textBoxDisplayName");
            this.textBoxDisplayName.Name = "textBoxDisplayName";
            this.textBoxDisplayName.TextChanged += new System.EventHandler(this.userInput);
            // 
            // textBoxUsername
            // 
            resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.TextChanged += new System.EventHandler(this.userInput);
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.TextChanged += new System.EventHandler(this.userInput);
            // 
            // textBoxDefaultSubject
            // 
            resources.ApplyResources(this.textBoxDefaultSubject, "textBoxDefaultSubject");
            this.textBoxDefaultSubject.Name = "textBoxDefaultSubject";
            this.textBoxDefaultSubject.TextChanged += new System.EventHandler(this.userInput);
            // 
            // buttonApply
            // 
            this.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.BackColor = System.Drawing.Color.White;
            this.buttonApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonApply.ForeColor = System.Drawing.Color.White;
            this.buttonApply.MaximumSize = new System.Drawing.Size(0, 21);
            this.buttonApply.MinimumSize = new System.Drawing.Size(86, 21);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // ckbAllowSubjectChange
            // 
            resources.ApplyResources(this.ckbAllowSubjectChange, "ckbPreventSubjectChange");
            this.tblPanelMain.SetColumnSpan(this.ckbAllowSubjectChange, 3);
            this.ckbAllowSubjectChange.Name = "ckbPreventSubjectChange";
            this.ckbAllowSubjectChange.UseVisualStyleBackColor = true;
            this.ckbAllowSubjectChange.CheckedChanged += new System.EventHandler(this.userInput);
            this.ckbAllowSubjectChange.TextChanged += new System.EventHandler(this.userInput);
            // 
            // btnFindGateways
            // 
            this.btnFindGateways.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFindGateways.BackColor = System.Drawing.Color.White;
            this.tblPanelMain.SetColumnSpan(this.btnFindGateways, 2);
            this.btnFindGateways.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnFindGateways, "btnFindGateways");
            this.btnFindGateways.ForeColor = System.Drawing.Color.White;
            this.btnFindGateways.MinimumSize = new System.Drawing.Size(86, 20);
            this.btnFindGateways.Name = "btnFindGateways";
            this.btnFindGateways.UseCompatibleTextRendering = true;
            this.btnFindGateways.UseVisualStyleBackColor = false;
            // 
            // buttonTestSettings
            // 
            this.buttonTestSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonTestSettings, "buttonTestSettings");
            this.buttonTestSettings.BackColor = System.Drawing.Color.White;
            this.buttonTestSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTestSettings.ForeColor = System.Drawing.Color.White;
            this.buttonTestSettings.MaximumSize = new System.Drawing.Size(0, 21);
            this.buttonTestSettings.MinimumSize = new System.Drawing.Size(86, 21);
            this.buttonTestSettings.Name = "buttonTestSettings";
            this.buttonTestSettings.UseVisualStyleBackColor = false;
            this.buttonTestSettings.Click += new System.EventHandler(this.btnTestSettings_Click);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.tblPanelMain;
            // 
            // EmailConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tblPanelMain);
            this.Name = "EmailConfigurationControl";
            this.tblPanelMain.ResumeLayout(false);
            this.tblPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tblPanelMain;
        private System.Windows.Forms.Label lblEmailMode;
        private System.Windows.Forms.Label lblGatewaySettings;
        private System.Windows.Forms.RadioButton radioBtnDisableEmail;
        private System.Windows.Forms.RadioButton radioBtnEnableEmail;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox textBoxSMTPGateway;
        private HPAppTools.NumericTextBox textBoxSMTPPort;
        private System.Windows.Forms.Label lblSMTPPort;
        private System.Windows.Forms.Label lblDefaultEmailSettings;
        private System.Windows.Forms.CheckBox ckbEnableSMTPAuth;
        private System.Windows.Forms.RadioButton radiobtnUserCredentials;
        private System.Windows.Forms.RadioButton radioBtnPublicCredentials;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblEmailAddr;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.CheckBox ckbAllowDefaultReply;
        private System.Windows.Forms.Label lblDefaultSubject;
        private System.Windows.Forms.TextBox textBoxEmailAddress;
        private System.Windows.Forms.TextBox textBoxDisplayName;
        private System.Windows.Forms.TextBox textBoxDefaultSubject;
        private Com.HP.App.HPAppTools.OOVButton btnFindGateways;
        private Com.HP.App.HPAppTools.OOVButton buttonTestSettings;
        private Com.HP.App.HPAppTools.OOVButton buttonApply;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.CheckBox ckbAllowSubjectChange;
        private System.Windows.Forms.PrintDialog printDialog;
        private TMGDevelopment.Windows.Forms.PrintForm printForm;
    }
}
