namespace ZenvaRex
{
    partial class UpdateEmailContact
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
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateEmailContact));
this.mainPanel = new System.Windows.Forms.Panel();
this.pnlInfo = new System.Windows.Forms.Panel();
this.grpExportFile = new System.Windows.Forms.GroupBox();
this.txtEmailAddress = new System.Windows.Forms.TextBox();
this.lblEmailAddress = new System.Windows.Forms.Label();
this.txtName = new System.Windows.Forms.TextBox();
this.lblName = new System.Windows.Forms.Label();
this.lblDescription = new System.Windows.Forms.Label();
this.pnlLower = new System.Windows.Forms.Panel();
this.pnlOkCancel = new System.Windows.Forms.Panel();
this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
this.pnlTopSeparator = new System.Windows.Forms.Panel();
this.lblHeader = new System.Windows.Forms.Label();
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
this.mainPanel.Controls.Add(this.lblHeader);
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
this.grpExportFile.Controls.Add(this.txtEmailAddress);
this.grpExportFile.Controls.Add(this.lblEmailAddress);
this.grpExportFile.Controls.Add(this.txtName);
this.grpExportFile.Controls.Add(this.lblName);
this.grpExportFile.Controls.Add(this.lblDescription);
resources.ApplyResources(this.grpExportFile, "grpExportFile");
this.grpExportFile.Name = "grpExportFile";
this.grpExportFile.TabStop = false;
// 
// txtEmailAddress
// 
this.txtEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
this.txtEmailAddress.Name = "txtEmailAddress";
// 
// lblEmailAddress
// 
this.lblEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
this.lblEmailAddress.Name = "lblEmailAddress";
// 
// txtName
// 
resources.ApplyResources(this.txtName, "txtName");
this.txtName.Name = "txtName";
// 
// lblName
// 
resources.ApplyResources(this.lblName, "lblName");
this.lblName.Name = "lblName";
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
// lblHeader
// 
this.lblHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
resources.ApplyResources(this.lblHeader, "lblHeader");
this.lblHeader.ForeColor = System.Drawing.Color.White;
this.lblHeader.Name = "lblHeader";
// 
// UpdateEmailContact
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
this.Name = "UpdateEmailContact";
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

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlLower;
        private System.Windows.Forms.Panel pnlOkCancel;
        private System.Windows.Forms.Panel pnlTopSeparator;
        private System.Windows.Forms.Label lblHeader;
        private Com.HP.App.HPAppTools.OOVButton btnOk;
        private System.Windows.Forms.GroupBox grpExportFile;
        private System.Windows.Forms.Label lblDescription;
        private Com.HP.App.HPAppTools.OOVButton btnCancel;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;

    }
}
