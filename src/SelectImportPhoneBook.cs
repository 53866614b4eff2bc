/*
 * A modal dialog for choosing where a fax phone book is imported from: one of three source radio
 * buttons plus a file path. The caller shows the form and, once it closes, reads PhoneBook and
 * File. The device-taking constructor localizes all text through the device's ViewProcessor
 * StringFactory, preselects Outlook and keeps OK disabled until the path box holds text. Browse
 * narrows its file filter by the chosen source. Help opens a topic located through the stored
 * device. The OK and Back buttons close the form with DialogResult.OK and DialogResult.Retry
 * respectively.
 */
using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using System;
using System.Drawing;
using System.Windows.Forms;
     
namespace ZenvaRex {
    public class SelectImportPhoneBook : Form {
        #region Variables
        /// <summary>
        /// Set only by the device-taking constructor and read only by the Help handler; it stays
        /// null when the parameterless constructor is used.
        /// </summary>
        ClientDevice _theDevice;
        private Panel mainPanel;
        private Panel pnlInfo;
        private RadioButton rdoExportedPB;
        private Label lblImportBrowse;
        private OOVButton btnBrowse;
        private TextBox tbxBrowse;
        private RadioButton rdoOutlook;
        private Panel pnlLower;
        private OOVButton btnHelp;
        private Panel pnlOkCancel;
        private OOVButton btnBack;
        private OOVButton btnOk;
        private RadioButton rdoOutlookExpress;
        private Label lblImportFromMsg;
        private RadioButton rdoLotusNotes;
        private Panel pnlTopSeparator;
        private Label lblMainLabel;
        
        private System.ComponentModel.Container components = null;
        #endregion Variables
        
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SelectImportPhoneBook() {
            
            // Every control field is created here, so this must run before WriteStrings or any
            // other member touches the controls; the device constructor reaches it through this().
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for page, which takes a reference to the device as a 
        /// parameter and assigns it to a local member variable, and formats
        /// page for country/language.
        /// </summary>
        /// <param name="device">The device.</param>
        public SelectImportPhoneBook(ClientDevice device) : this() 
        { 
            // Stored first so the Help handler can later build a DocumentationList from the same
            // device.
            _theDevice = device;
            
            //Get the view
            ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];

            //Local variable for convenience
            StringFactory resourceMgr = vp.StringFactory;

            //Call method to write strings to page
            WriteStrings(resourceMgr);
            
            // Set the default selection to Outlook
            rdoOutlook.Checked = true;
            
            //Set OK button to false until a filename has been entered
            btnOk.Enabled = false;
        }
        #endregion Constructor
        
        #region Private Methods

        /// <summary>
        /// This method writes all the strings to the dialog.
        /// </summary>
        /// <param name="resourceMgr">The resource manager string object for the
        ///  current language.
        /// </param>
        private void WriteStrings(StringFactory resourceMgr) 
        {
            // title
            Text = resourceMgr.GetString("res_import_pb_title");
            // Each control gets the same localized string for Text and AccessibleName, so screen
            // readers announce what is displayed. Because this runs after InitializeComponent,
            // these values replace the designer resource strings.
            AccessibleName = resourceMgr.GetString("res_import_pb_title");

            //lblMainLabel
            lblMainLabel.Text = resourceMgr.GetString("res_import_pb_title");
            lblMainLabel.AccessibleName = resourceMgr.GetString("res_import_pb_title");
            
            //btnBrowse
            btnBrowse.Text = resourceMgr.GetString("res_browse_btn");
            btnBrowse.AccessibleName = resourceMgr.GetString("res_browse_btn");

            //tbxBrowse
            tbxBrowse.AccessibleName = resourceMgr.GetString("res_Browse");

            //btnHelp
            btnHelp.Text = resourceMgr.GetString("res_help_btn");
            btnHelp.AccessibleName = resourceMgr.GetString("res_help_btn");

            // lblImportBrowse
            lblImportBrowse.Text= resourceMgr.GetString("res_select_import_file_msg");
            lblImportBrowse.AccessibleName = resourceMgr.GetString("res_select_import_file_msg");;

            // rdoOutlook
            rdoOutlook.Text = resourceMgr.GetString("res_MSOutlook");
            rdoOutlook.AccessibleName = resourceMgr.GetString("res_MSOutlook");

            // rdoOutlookExpress
            rdoOutlookExpress.Text = resourceMgr.GetString("res_MSOutlookEX");
            rdoOutlookExpress.AccessibleName = resourceMgr.GetString("res_MSOutlookEX");

            // rdoLotusNotes
            rdoLotusNotes.Text = resourceMgr.GetString("res_Lotus_Notes");
            rdoLotusNotes.AccessibleName = resourceMgr.GetString("res_Lotus_Notes");

            // lblImportFromMsg 
            lblImportFromMsg.Text= resourceMgr.GetString("res_import_pb_msg");
            lblImportFromMsg.AccessibleName = resourceMgr.GetString("res_import_pb_msg");

            // btnOk 
            btnOk.Text= resourceMgr.GetString("res_OK");
            btnOk.AccessibleName = resourceMgr.GetString("res_OK");
        }
        #endregion Private Methods
        
        #region Public Methods
        /// <summary>
        /// Each read builds a new importer from whichever source radio button is checked, testing
        /// Outlook, then Outlook Express, then Lotus Notes. If none of these three is checked, for
        /// example when rdoExportedPB is selected, the result is null, so callers must check for
        /// null before using it.
        /// </summary>
        public IPhoneBookImport PhoneBook 
        {
            get {
                // The radio buttons share the pnlInfo container, so at most one of them is checked
                // and the order of the tests does not change the outcome.
                if (rdoOutlook.Checked)
                    return new ImportOutlookPhoneBook();
                else if (rdoOutlookExpress.Checked)
                    return new ImportOutlookExpressPhoneBook();
                else if (rdoLotusNotes.Checked)
                    return new ImportLotusNotesPhoneBook();
                else
                    //No source selected, so return a null object as the Phone Book
                    return null;
            }
        }

        /// <summary>
        /// Property that returns the pathname of exported phone book csv file 
        /// </summary>
        public string File 
        {
            get {
                // Returns the box text exactly as typed or browsed. Nothing here checks that the
                // file exists or that it matches the selected source.
                return tbxBrowse.Text;
            }
        }
        #endregion Public Methods

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. The child controls are released
            // through base.Dispose because they belong to the form's control tree.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion Dispose
        
        #region Page Components
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectImportPhoneBook));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.rdoExportedPB = new System.Windows.Forms.RadioButton();
            this.lblImportBrowse = new System.Windows.Forms.Label();
            this.btnBrowse = new Com.HP.App.HPAppTools.OOVButton();
            this.tbxBrowse = new System.Windows.Forms.TextBox();
            this.rdoOutlook = new System.Windows.Forms.RadioButton();
            this.pnlLower = new System.Windows.Forms.Panel();
            this.btnHelp = new Com.HP.App.HPAppTools.OOVButton();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnBack = new Com.HP.App.HPAppTools.OOVButton();
            this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
            this.rdoOutlookExpress = new System.Windows.Forms.RadioButton();
            this.lblImportFromMsg = new System.Windows.Forms.Label();
            this.rdoLotusNotes = new System.Windows.Forms.RadioButton();
            this.pnlTopSeparator = new System.Windows.Forms.Panel();
            this.lblMainLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlLower.SuspendLayout();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AccessibleDescription = resources.GetString("mainPanel.AccessibleDescription");
            this.mainPanel.AccessibleName = resources.GetString("mainPanel.AccessibleName");
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainPanel.Anchor")));
            this.mainPanel.AutoScroll = ((bool)(resources.GetObject("mainPanel.AutoScroll")));
            this.mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMargin")));
            this.mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMinSize")));
            this.mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainPanel.BackgroundImage")));
            this.mainPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.pnlInfo,
                                                                                    this.pnlTopSeparator,
                                                                                    this.lblMainLabel});
            this.mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainPanel.Dock")));
            this.mainPanel.DockPadding.Bottom = 10;
            this.mainPanel.DockPadding.Left = 5;
            this.mainPanel.DockPadding.Right = 5;
            this.mainPanel.DockPadding.Top = 10;
            this.mainPanel.Enabled = ((bool)(resources.GetObject("mainPanel.Enabled")));
            this.mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("mainPanel.Font")));
            this.mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainPanel.ImeMode")));
            this.mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("mainPanel.Location")));
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainPanel.RightToLeft")));
            this.mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("mainPanel.Size")));
            this.mainPanel.TabIndex = ((int)(resources.GetObject("mainPanel.TabIndex")));
            this.mainPanel.Text = resources.GetString("mainPanel.Text");
            this.mainPanel.Visible = ((bool)(resources.GetObject("mainPanel.Visible")));
            // 
            // pnlInfo
            // 
            this.pnlInfo.AccessibleDescription = resources.GetString("pnlInfo.AccessibleDescription");
            this.pnlInfo.AccessibleName = resources.GetString("pnlInfo.AccessibleName");
            this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlInfo.Anchor")));
            this.pnlInfo.AutoScroll = ((bool)(resources.GetObject("pnlInfo.AutoScroll")));
            this.pnlInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlInfo.AutoScrollMargin")));
            this.pnlInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlInfo.AutoScrollMinSize")));
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlInfo.BackgroundImage")));
            this.pnlInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.rdoExportedPB,
                                                                                  this.lblImportBrowse,
                                                                                  this.btnBrowse,
                                                                                  this.tbxBrowse,
                                                                                  this.rdoOutlook,
                                                                                  this.pnlLower,
                                                                                  this.rdoOutlookExpress,
                                                                                  this.lblImportFromMsg,
                                                                                  this.rdoLotusNotes});
            this.pnlInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlInfo.Dock")));
            this.pnlInfo.Enabled = ((bool)(resources.GetObject("pnlInfo.Enabled")));
            this.pnlInfo.Font = ((System.Drawing.Font)(resources.GetObject("pnlInfo.Font")));
            this.pnlInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlInfo.ImeMode")));
            this.pnlInfo.Location = ((System.Drawing.Point)(resources.GetObject("pnlInfo.Location")));
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlInfo.RightToLeft")));
            this.pnlInfo.Size = ((System.Drawing.Size)(resources.GetObject("pnlInfo.Size")));
            this.pnlInfo.TabIndex = ((int)(resources.GetObject("pnlInfo.TabIndex")));
            this.pnlInfo.Text = resources.GetString("pnlInfo.Text");
            this.pnlInfo.Visible = ((bool)(resources.GetObject("pnlInfo.Visible")));
            // 
            // rdoExportedPB
            // 
            this.rdoExportedPB.AccessibleDescription = resources.GetString("rdoExportedPB.AccessibleDescription");
            this.rdoExportedPB.AccessibleName = resources.GetString("rdoExportedPB.AccessibleName");
            this.rdoExportedPB.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rdoExportedPB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoExportedPB.Anchor")));
            this.rdoExportedPB.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoExportedPB.Appearance")));
            this.rdoExportedPB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoExportedPB.BackgroundImage")));
            this.rdoExportedPB.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoExportedPB.CheckAlign")));
            this.rdoExportedPB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoExportedPB.Dock")));
            this.rdoExportedPB.Enabled = ((bool)(resources.GetObject("rdoExportedPB.Enabled")));
            this.rdoExportedPB.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoExportedPB.FlatStyle")));
            this.rdoExportedPB.Font = ((System.Drawing.Font)(resources.GetObject("rdoExportedPB.Font")));
            this.rdoExportedPB.Image = ((System.Drawing.Image)(resources.GetObject("rdoExportedPB.Image")));
            this.rdoExportedPB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoExportedPB.ImageAlign")));
            this.rdoExportedPB.ImageIndex = ((int)(resources.GetObject("rdoExportedPB.ImageIndex")));
            this.rdoExportedPB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoExportedPB.ImeMode")));
            this.rdoExportedPB.Location = ((System.Drawing.Point)(resources.GetObject("rdoExportedPB.Location")));
            this.rdoExportedPB.Name = "rdoExportedPB";
            this.rdoExportedPB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoExportedPB.RightToLeft")));
            this.rdoExportedPB.Size = ((System.Drawing.Size)(resources.GetObject("rdoExportedPB.Size")));
            this.rdoExportedPB.TabIndex = ((int)(resources.GetObject("rdoExportedPB.TabIndex")));
            this.rdoExportedPB.Text = resources.GetString("rdoExportedPB.Text");
            this.rdoExportedPB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoExportedPB.TextAlign")));
            this.rdoExportedPB.Visible = ((bool)(resources.GetObject("rdoExportedPB.Visible")));
            // 
            // lblImportBrowse
            // 
            this.lblImportBrowse.AccessibleDescription = resources.GetString("lblImportBrowse.AccessibleDescription");
            this.lblImportBrowse.AccessibleName = resources.GetString("lblImportBrowse.AccessibleName");
            this.lblImportBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblImportBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImportBrowse.Anchor")));
            this.lblImportBrowse.AutoSize = ((bool)(resources.GetObject("lblImportBrowse.AutoSize")));
            this.lblImportBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImportBrowse.Dock")));
            this.lblImportBrowse.Enabled = ((bool)(resources.GetObject("lblImportBrowse.Enabled")));
            this.lblImportBrowse.Font = ((System.Drawing.Font)(resources.GetObject("lblImportBrowse.Font")));
            this.lblImportBrowse.Image = ((System.Drawing.Image)(resources.GetObject("lblImportBrowse.Image")));
            this.lblImportBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImportBrowse.ImageAlign")));
            this.lblImportBrowse.ImageIndex = ((int)(resources.GetObject("lblImportBrowse.ImageIndex")));
            this.lblImportBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImportBrowse.ImeMode")));
            this.lblImportBrowse.Location = ((System.Drawing.Point)(resources.GetObject("lblImportBrowse.Location")));
            this.lblImportBrowse.Name = "lblImportBrowse";
            this.lblImportBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImportBrowse.RightToLeft")));
            this.lblImportBrowse.Size = ((System.Drawing.Size)(resources.GetObject("lblImportBrowse.Size")));
            this.lblImportBrowse.TabIndex = ((int)(resources.GetObject("lblImportBrowse.TabIndex")));
            this.lblImportBrowse.Text = resources.GetString("lblImportBrowse.Text");
            this.lblImportBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImportBrowse.TextAlign")));
            this.lblImportBrowse.Visible = ((bool)(resources.GetObject("lblImportBrowse.Visible")));
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleDescription = resources.GetString("btnBrowse.AccessibleDescription");
            this.btnBrowse.AccessibleName = resources.GetString("btnBrowse.AccessibleName");
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowse.Anchor")));
            this.btnBrowse.BackColor = System.Drawing.Color.White;
            this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowse.Dock")));
            this.btnBrowse.Enabled = ((bool)(resources.GetObject("btnBrowse.Enabled")));
            this.btnBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowse.FlatStyle")));
            this.btnBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowse.Font")));
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.ImageAlign")));
            this.btnBrowse.ImageIndex = ((int)(resources.GetObject("btnBrowse.ImageIndex")));
            this.btnBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowse.ImeMode")));
            this.btnBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowse.Location")));
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowse.RightToLeft")));
            this.btnBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowse.Size")));
            this.btnBrowse.TabIndex = ((int)(resources.GetObject("btnBrowse.TabIndex")));
            this.btnBrowse.Text = resources.GetString("btnBrowse.Text");
            this.btnBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.TextAlign")));
            this.btnBrowse.Visible = ((bool)(resources.GetObject("btnBrowse.Visible")));
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbxBrowse
            // 
            this.tbxBrowse.AccessibleDescription = resources.GetString("tbxBrowse.AccessibleDescription");
            this.tbxBrowse.AccessibleName = resources.GetString("tbxBrowse.AccessibleName");
            this.tbxBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.tbxBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbxBrowse.Anchor")));
            this.tbxBrowse.AutoSize = ((bool)(resources.GetObject("tbxBrowse.AutoSize")));
            this.tbxBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxBrowse.BackgroundImage")));
            this.tbxBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbxBrowse.Dock")));
            this.tbxBrowse.Enabled = ((bool)(resources.GetObject("tbxBrowse.Enabled")));
            this.tbxBrowse.Font = ((System.Drawing.Font)(resources.GetObject("tbxBrowse.Font")));
            this.tbxBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbxBrowse.ImeMode")));
            this.tbxBrowse.Location = ((System.Drawing.Point)(resources.GetObject("tbxBrowse.Location")));
            this.tbxBrowse.MaxLength = ((int)(resources.GetObject("tbxBrowse.MaxLength")));
            this.tbxBrowse.Multiline = ((bool)(resources.GetObject("tbxBrowse.Multiline")));
            this.tbxBrowse.Name = "tbxBrowse";
            this.tbxBrowse.PasswordChar = ((char)(resources.GetObject("tbxBrowse.PasswordChar")));
            this.tbxBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbxBrowse.RightToLeft")));
            this.tbxBrowse.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbxBrowse.ScrollBars")));
            this.tbxBrowse.Size = ((System.Drawing.Size)(resources.GetObject("tbxBrowse.Size")));
            this.tbxBrowse.TabIndex = ((int)(resources.GetObject("tbxBrowse.TabIndex")));
            this.tbxBrowse.Text = resources.GetString("tbxBrowse.Text");
            this.tbxBrowse.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbxBrowse.TextAlign")));
            this.tbxBrowse.Visible = ((bool)(resources.GetObject("tbxBrowse.Visible")));
            this.tbxBrowse.WordWrap = ((bool)(resources.GetObject("tbxBrowse.WordWrap")));
            this.tbxBrowse.TextChanged += new System.EventHandler(this.tbxBrowse_TextChanged);
            // 
            // rdoOutlook
            // 
            this.rdoOutlook.AccessibleDescription = resources.GetString("rdoOutlook.AccessibleDescription");
            this.rdoOutlook.AccessibleName = resources.GetString("rdoOutlook.AccessibleName");
            this.rdoOutlook.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rdoOutlook.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoOutlook.Anchor")));
            this.rdoOutlook.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoOutlook.Appearance")));
            this.rdoOutlook.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoOutlook.BackgroundImage")));
            this.rdoOutlook.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlook.CheckAlign")));
            this.rdoOutlook.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoOutlook.Dock")));
            this.rdoOutlook.Enabled = ((bool)(resources.GetObject("rdoOutlook.Enabled")));
            this.rdoOutlook.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoOutlook.FlatStyle")));
            this.rdoOutlook.Font = ((System.Drawing.Font)(resources.GetObject("rdoOutlook.Font")));
            this.rdoOutlook.Image = ((System.Drawing.Image)(resources.GetObject("rdoOutlook.Image")));
            this.rdoOutlook.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlook.ImageAlign")));
            this.rdoOutlook.ImageIndex = ((int)(resources.GetObject("rdoOutlook.ImageIndex")));
            this.rdoOutlook.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoOutlook.ImeMode")));
            this.rdoOutlook.Location = ((System.Drawing.Point)(resources.GetObject("rdoOutlook.Location")));
            this.rdoOutlook.Name = "rdoOutlook";
            this.rdoOutlook.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoOutlook.RightToLeft")));
            this.rdoOutlook.Size = ((System.Drawing.Size)(resources.GetObject("rdoOutlook.Size")));
            this.rdoOutlook.TabIndex = ((int)(resources.GetObject("rdoOutlook.TabIndex")));
            this.rdoOutlook.Text = resources.GetString("rdoOutlook.Text");
            this.rdoOutlook.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlook.TextAlign")));
            this.rdoOutlook.Visible = ((bool)(resources.GetObject("rdoOutlook.Visible")));
            // 
            // pnlLower
            // 
            this.pnlLower.AccessibleDescription = resources.GetString("pnlLower.AccessibleDescription");
            this.pnlLower.AccessibleName = resources.GetString("pnlLower.AccessibleName");
            this.pnlLower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlLower.Anchor")));
            this.pnlLower.AutoScroll = ((bool)(resources.GetObject("pnlLower.AutoScroll")));
            this.pnlLower.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLower.AutoScrollMargin")));
            this.pnlLower.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLower.AutoScrollMinSize")));
            this.pnlLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLower.BackgroundImage")));
            this.pnlLower.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.btnHelp,
                                                                                   this.pnlOkCancel});
            this.pnlLower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlLower.Dock")));
            this.pnlLower.Enabled = ((bool)(resources.GetObject("pnlLower.Enabled")));
            this.pnlLower.Font = ((System.Drawing.Font)(resources.GetObject("pnlLower.Font")));
            this.pnlLower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlLower.ImeMode")));
            this.pnlLower.Location = ((System.Drawing.Point)(resources.GetObject("pnlLower.Location")));
            this.pnlLower.Name = "pnlLower";
            this.pnlLower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlLower.RightToLeft")));
            this.pnlLower.Size = ((System.Drawing.Size)(resources.GetObject("pnlLower.Size")));
            this.pnlLower.TabIndex = ((int)(resources.GetObject("pnlLower.TabIndex")));
            this.pnlLower.Text = resources.GetString("pnlLower.Text");
            this.pnlLower.Visible = ((bool)(resources.GetObject("pnlLower.Visible")));
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = resources.GetString("btnHelp.AccessibleDescription");
            this.btnHelp.AccessibleName = resources.GetString("btnHelp.AccessibleName");
            this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
            this.btnHelp.BackColor = System.Drawing.Color.White;
            this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
            this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
            this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
            this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
            this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
            this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
            this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
            this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
            this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
            this.btnHelp.Text = resources.GetString("btnHelp.Text");
            this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
            this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.AccessibleDescription = resources.GetString("pnlOkCancel.AccessibleDescription");
            this.pnlOkCancel.AccessibleName = resources.GetString("pnlOkCancel.AccessibleName");
            this.pnlOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlOkCancel.Anchor")));
            this.pnlOkCancel.AutoScroll = ((bool)(resources.GetObject("pnlOkCancel.AutoScroll")));
            this.pnlOkCancel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlOkCancel.AutoScrollMargin")));
            this.pnlOkCancel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlOkCancel.AutoScrollMinSize")));
            this.pnlOkCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlOkCancel.BackgroundImage")));
            this.pnlOkCancel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.btnBack,
                                                                                      this.btnOk});
            this.pnlOkCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlOkCancel.Dock")));
            this.pnlOkCancel.Enabled = ((bool)(resources.GetObject("pnlOkCancel.Enabled")));
            this.pnlOkCancel.Font = ((System.Drawing.Font)(resources.GetObject("pnlOkCancel.Font")));
            this.pnlOkCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlOkCancel.ImeMode")));
            this.pnlOkCancel.Location = ((System.Drawing.Point)(resources.GetObject("pnlOkCancel.Location")));
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlOkCancel.RightToLeft")));
            this.pnlOkCancel.Size = ((System.Drawing.Size)(resources.GetObject("pnlOkCancel.Size")));
            this.pnlOkCancel.TabIndex = ((int)(resources.GetObject("pnlOkCancel.TabIndex")));
            this.pnlOkCancel.Text = resources.GetString("pnlOkCancel.Text");
            this.pnlOkCancel.Visible = ((bool)(resources.GetObject("pnlOkCancel.Visible")));
            // 
            // btnBack
            // 
            this.btnBack.AccessibleDescription = resources.GetString("btnBack.AccessibleDescription");
            this.btnBack.AccessibleName = resources.GetString("btnBack.AccessibleName");
            this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBack.Anchor")));
            this.btnBack.BackColor = System.Drawing.Color.White;
            this.btnBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBack.BackgroundImage")));
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBack.Dock")));
            this.btnBack.Enabled = ((bool)(resources.GetObject("btnBack.Enabled")));
            this.btnBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBack.FlatStyle")));
            this.btnBack.Font = ((System.Drawing.Font)(resources.GetObject("btnBack.Font")));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.Image")));
            this.btnBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBack.ImageAlign")));
            this.btnBack.ImageIndex = ((int)(resources.GetObject("btnBack.ImageIndex")));
            this.btnBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBack.ImeMode")));
            this.btnBack.Location = ((System.Drawing.Point)(resources.GetObject("btnBack.Location")));
            this.btnBack.Name = "btnBack";
            this.btnBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBack.RightToLeft")));
            this.btnBack.Size = ((System.Drawing.Size)(resources.GetObject("btnBack.Size")));
            this.btnBack.TabIndex = ((int)(resources.GetObject("btnBack.TabIndex")));
            this.btnBack.Text = resources.GetString("btnBack.Text");
            this.btnBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBack.TextAlign")));
            this.btnBack.Visible = ((bool)(resources.GetObject("btnBack.Visible")));
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = resources.GetString("btnOk.AccessibleDescription");
            this.btnOk.AccessibleName = resources.GetString("btnOk.AccessibleName");
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
            this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
            this.btnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOk.FlatStyle")));
            this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.ImageAlign")));
            this.btnOk.ImageIndex = ((int)(resources.GetObject("btnOk.ImageIndex")));
            this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
            this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
            this.btnOk.Name = "btnOk";
            this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
            this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
            this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
            this.btnOk.Text = resources.GetString("btnOk.Text");
            this.btnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.TextAlign")));
            this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
            // 
            // rdoOutlookExpress
            // 
            this.rdoOutlookExpress.AccessibleDescription = resources.GetString("rdoOutlookExpress.AccessibleDescription");
            this.rdoOutlookExpress.AccessibleName = resources.GetString("rdoOutlookExpress.AccessibleName");
            this.rdoOutlookExpress.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rdoOutlookExpress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoOutlookExpress.Anchor")));
            this.rdoOutlookExpress.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoOutlookExpress.Appearance")));
            this.rdoOutlookExpress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoOutlookExpress.BackgroundImage")));
            this.rdoOutlookExpress.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlookExpress.CheckAlign")));
            this.rdoOutlookExpress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoOutlookExpress.Dock")));
            this.rdoOutlookExpress.Enabled = ((bool)(resources.GetObject("rdoOutlookExpress.Enabled")));
            this.rdoOutlookExpress.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoOutlookExpress.FlatStyle")));
            this.rdoOutlookExpress.Font = ((System.Drawing.Font)(resources.GetObject("rdoOutlookExpress.Font")));
            this.rdoOutlookExpress.Image = ((System.Drawing.Image)(resources.GetObject("rdoOutlookExpress.Image")));
            this.rdoOutlookExpress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlookExpress.ImageAlign")));
            this.rdoOutlookExpress.ImageIndex = ((int)(resources.GetObject("rdoOutlookExpress.ImageIndex")));
            this.rdoOutlookExpress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoOutlookExpress.ImeMode")));
            this.rdoOutlookExpress.Location = ((System.Drawing.Point)(resources.GetObject("rdoOutlookExpress.Location")));
            this.rdoOutlookExpress.Name = "rdoOutlookExpress";
            this.rdoOutlookExpress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoOutlookExpress.RightToLeft")));
            this.rdoOutlookExpress.Size = ((System.Drawing.Size)(resources.GetObject("rdoOutlookExpress.Size")));
            this.rdoOutlookExpress.TabIndex = ((int)(resources.GetObject("rdoOutlookExpress.TabIndex")));
            this.rdoOutlookExpress.Text = resources.GetString("rdoOutlookExpress.Text");
            this.rdoOutlookExpress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoOutlookExpress.TextAlign")));
            this.rdoOutlookExpress.Visible = ((bool)(resources.GetObject("rdoOutlookExpress.Visible")));
            // 
            // lblImportFromMsg
            // 
            this.lblImportFromMsg.AccessibleDescription = resources.GetString("lblImportFromMsg.AccessibleDescription");
            this.lblImportFromMsg.AccessibleName = resources.GetString("lblImportFromMsg.AccessibleName");
            this.lblImportFromMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblImportFromMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImportFromMsg.Anchor")));
            this.lblImportFromMsg.AutoSize = ((bool)(resources.GetObject("lblImportFromMsg.AutoSize")));
            this.lblImportFromMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImportFromMsg.Dock")));
            this.lblImportFromMsg.Enabled = ((bool)(resources.GetObject("lblImportFromMsg.Enabled")));
            this.lblImportFromMsg.Font = ((System.Drawing.Font)(resources.GetObject("lblImportFromMsg.Font")));
            this.lblImportFromMsg.Image = ((System.Drawing.Image)(resources.GetObject("lblImportFromMsg.Image")));
            this.lblImportFromMsg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImportFromMsg.ImageAlign")));
            this.lblImportFromMsg.ImageIndex = ((int)(resources.GetObject("lblImportFromMsg.ImageIndex")));
            this.lblImportFromMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImportFromMsg.ImeMode")));
            this.lblImportFromMsg.Location = ((System.Drawing.Point)(resources.GetObject("lblImportFromMsg.Location")));
            this.lblImportFromMsg.Name = "lblImportFromMsg";
            this.lblImportFromMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImportFromMsg.RightToLeft")));
            this.lblImportFromMsg.Size = ((System.Drawing.Size)(resources.GetObject("lblImportFromMsg.Size")));
            this.lblImportFromMsg.TabIndex = ((int)(resources.GetObject("lblImportFromMsg.TabIndex")));
            this.lblImportFromMsg.Text = resources.GetString("lblImportFromMsg.Text");
            this.lblImportFromMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImportFromMsg.TextAlign")));
            this.lblImportFromMsg.Visible = ((bool)(resources.GetObject("lblImportFromMsg.Visible")));
            // 
            // rdoLotusNotes
            // 
            this.rdoLotusNotes.AccessibleDescription = resources.GetString("rdoLotusNotes.AccessibleDescription");
            this.rdoLotusNotes.AccessibleName = resources.GetString("rdoLotusNotes.AccessibleName");
            this.rdoLotusNotes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rdoLotusNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoLotusNotes.Anchor")));
            this.rdoLotusNotes.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoLotusNotes.Appearance")));
            this.rdoLotusNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoLotusNotes.BackgroundImage")));
            this.rdoLotusNotes.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoLotusNotes.CheckAlign")));
            this.rdoLotusNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoLotusNotes.Dock")));
            this.rdoLotusNotes.Enabled = ((bool)(resources.GetObject("rdoLotusNotes.Enabled")));
            this.rdoLotusNotes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoLotusNotes.FlatStyle")));
            this.rdoLotusNotes.Font = ((System.Drawing.Font)(resources.GetObject("rdoLotusNotes.Font")));
            this.rdoLotusNotes.Image = ((System.Drawing.Image)(resources.GetObject("rdoLotusNotes.Image")));
            this.rdoLotusNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoLotusNotes.ImageAlign")));
            this.rdoLotusNotes.ImageIndex = ((int)(resources.GetObject("rdoLotusNotes.ImageIndex")));
            this.rdoLotusNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoLotusNotes.ImeMode")));
            this.rdoLotusNotes.Location = ((System.Drawing.Point)(resources.GetObject("rdoLotusNotes.Location")));
            this.rdoLotusNotes.Name = "rdoLotusNotes";
            this.rdoLotusNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoLotusNotes.RightToLeft")));
            this.rdoLotusNotes.Size = ((System.Drawing.Size)(resources.GetObject("rdoLotusNotes.Size")));
            this.rdoLotusNotes.TabIndex = ((int)(resources.GetObject("rdoLotusNotes.TabIndex")));
            this.rdoLotusNotes.Text = resources.GetString("rdoLotusNotes.Text");
            this.rdoLotusNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoLotusNotes.TextAlign")));
            this.rdoLotusNotes.Visible = ((bool)(resources.GetObject("rdoLotusNotes.Visible")));
            // 
            // pnlTopSeparator
            // 
            this.pnlTopSeparator.AccessibleDescription = resources.GetString("pnlTopSeparator.AccessibleDescription");
            this.pnlTopSeparator.AccessibleName = resources.GetString("pnlTopSeparator.AccessibleName");
            this.pnlTopSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTopSeparator.Anchor")));
            this.pnlTopSeparator.AutoScroll = ((bool)(resources.GetObject("pnlTopSeparator.AutoScroll")));
            this.pnlTopSeparator.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTopSeparator.AutoScrollMargin")));
            this.pnlTopSeparator.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTopSeparator.AutoScrollMinSize")));
            this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(72)), ((System.Byte)(72)), ((System.Byte)(72)));
            this.pnlTopSeparator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTopSeparator.BackgroundImage")));
            this.pnlTopSeparator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTopSeparator.Dock")));
            this.pnlTopSeparator.Enabled = ((bool)(resources.GetObject("pnlTopSeparator.Enabled")));
            this.pnlTopSeparator.Font = ((System.Drawing.Font)(resources.GetObject("pnlTopSeparator.Font")));
            this.pnlTopSeparator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTopSeparator.ImeMode")));
            this.pnlTopSeparator.Location = ((System.Drawing.Point)(resources.GetObject("pnlTopSeparator.Location")));
            this.pnlTopSeparator.Name = "pnlTopSeparator";
            this.pnlTopSeparator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTopSeparator.RightToLeft")));
            this.pnlTopSeparator.Size = ((System.Drawing.Size)(resources.GetObject("pnlTopSeparator.Size")));
            this.pnlTopSeparator.TabIndex = ((int)(resources.GetObject("pnlTopSeparator.TabIndex")));
            this.pnlTopSeparator.Text = resources.GetString("pnlTopSeparator.Text");
            this.pnlTopSeparator.Visible = ((bool)(resources.GetObject("pnlTopSeparator.Visible")));
            // 
            // lblMainLabel
            // 
            this.lblMainLabel.AccessibleDescription = resources.GetString("lblMainLabel.AccessibleDescription");
            this.lblMainLabel.AccessibleName = resources.GetString("lblMainLabel.AccessibleName");
            this.lblMainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblMainLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMainLabel.Anchor")));
            this.lblMainLabel.AutoSize = ((bool)(resources.GetObject("lblMainLabel.AutoSize")));
            this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
            this.lblMainLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMainLabel.Dock")));
            this.lblMainLabel.Enabled = ((bool)(resources.GetObject("lblMainLabel.Enabled")));
            this.lblMainLabel.Font = ((System.Drawing.Font)(resources.GetObject("lblMainLabel.Font")));
            this.lblMainLabel.ForeColor = System.Drawing.Color.White;
            this.lblMainLabel.Image = ((System.Drawing.Image)(resources.GetObject("lblMainLabel.Image")));
            this.lblMainLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMainLabel.ImageAlign")));
            this.lblMainLabel.ImageIndex = ((int)(resources.GetObject("lblMainLabel.ImageIndex")));
            this.lblMainLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMainLabel.ImeMode")));
            this.lblMainLabel.Location = ((System.Drawing.Point)(resources.GetObject("lblMainLabel.Location")));
            this.lblMainLabel.Name = "lblMainLabel";
            this.lblMainLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMainLabel.RightToLeft")));
            this.lblMainLabel.Size = ((System.Drawing.Size)(resources.GetObject("lblMainLabel.Size")));
            this.lblMainLabel.TabIndex = ((int)(resources.GetObject("lblMainLabel.TabIndex")));
            this.lblMainLabel.Text = resources.GetString("lblMainLabel.Text");
            this.lblMainLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMainLabel.TextAlign")));
            this.lblMainLabel.Visible = ((bool)(resources.GetObject("lblMainLabel.Visible")));
            // 
            // SelectImportPhoneBook
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.mainPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SelectImportPhoneBook";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.mainPanel.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlLower.ResumeLayout(false);
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Page Components
        
        #region Event Listeners
        /// <summary>
        /// Brings up a dialog to allow the user to browse for the file and returns
        /// back the filepath to input box.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e) {

            // create an instance of the "Open File" dialog box
            OpenFileDialog dlgBrowse = new OpenFileDialog();
                                                
            // Set filter options and filter index.
            if(rdoOutlook.Checked || rdoOutlookExpress.Checked)
            {
                // Both Outlook sources get a CSV-only filter. With Lotus Notes selected, the else
                // branch below offers all files instead.
                dlgBrowse.Filter = "CSV files (*.csv)|*.csv";
            }
            else
            {
                dlgBrowse.Filter = "All files (*.*)|*.*";
            }
            // FilterIndex is 1-based, and each filter string holds a single description and
            // pattern pair, so 1 selects that pair.
            dlgBrowse.FilterIndex = 1 ;
       
            // Call the ShowDialog method to show the dialog box.
            if(dlgBrowse.ShowDialog() == DialogResult.OK) {
                // Assigning Text raises TextChanged, which enables OK when the chosen path is
                // non-empty. Cancelling the dialog leaves the previous path in place.
                tbxBrowse.Text = dlgBrowse.FileName;
            }
        }

        /// <summary>
        /// Enables the OK button only when the input box is not empty.
        /// </summary>
        private void tbxBrowse_TextChanged(object sender, System.EventArgs e) {
            // This handler is the only place after construction that changes btnOk.Enabled, so OK
            // tracks the box contents.
            string fileName = tbxBrowse.Text;

            // Only an exact empty string disables OK. A path of a single space " " still enables
            // it, because no trimming is done.
            if (fileName.Equals(""))
                btnOk.Enabled = false;
            else
                btnOk.Enabled = true;
        }      

        /// <summary>
        /// Brings up the help topics when help is clicked from this page.
        /// Directly opens to the import phone book topic.
        /// </summary>      
        private void btnHelp_Click(object sender, System.EventArgs e) {
            // A fresh DocumentationList is built from the stored device on every click.
            DocumentationList docList = new DocumentationList(_theDevice);
            string filePath = docList.GetDocumentFileName();
            string topicLink = docList.GetTopicLink("ImportFaxPhoneBook"); 
        
            // If either the help file name or the topic link comes back null, the click does
            // nothing and shows no message.
            if(filePath != null && topicLink != null) {
                // HelpNavigator.TopicId opens the help file directly at the topic identified by
                // the link returned for "ImportFaxPhoneBook".
                Help.ShowHelp(this, filePath, HelpNavigator.TopicId, topicLink);
            }
        }
        #endregion Event Listeners
    }
}
