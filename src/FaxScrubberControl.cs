/*
 * Shows and edits per-port limits on kept fax log data: an age limit in days and a size limit,
 * each switched on by its own checkbox. A device constructor gets the ViewProcessor from the
 * device, loads localized strings and the FaxLogProcessor, then fills the controls from that
 * processor's ScrubberLimits for the device's port name. A limit of 0 means that limit is off, on
 * load and on save. Any edit turns Apply on, and Apply validates the fields and calls
 * SetScrubberLimits. An enabled Apply button is the control's only "unsaved changes" flag, which
 * SwitchToNextPage reads before the page is left. RefreshSettings reloads the limits, and
 * PrintPage prints mainPanel through printForm.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using TMGDevelopment.Windows.Forms;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit.HPDevice;
using HPDevice = Com.HP.App.HPToolkit.HPDevice;


namespace ZenvaRex {
  public class FaxScrubberControl : System.Windows.Forms.UserControl, IPrintablePage, IRefreshable, IPageSwitch  {
    private StringFactory _resourceMgr;
    /// <summary>
    /// Reads and writes the limits, keyed by the device's PortName. Only the device constructors
    /// set it.
    /// </summary>
    private FaxLogProcessor _faxLogProcessor;
    private Com.HP.App.HPToolkit.HPDevice.ClientDevice _theDevice;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox numDaysTextBox;
    private System.Windows.Forms.TextBox numBytesTextBox;
    private System.Windows.Forms.CheckBox numBytesCheckBox;
    private System.Windows.Forms.CheckBox numDaysCheckBox;
    private System.Windows.Forms.Label lblManageSettings;
    private System.Windows.Forms.Label lblApplyToSentReceived;
    private System.Windows.Forms.Label lblEntryRemain;
    private System.Windows.Forms.Label lblDays;
    private System.Windows.Forms.Label lblMB;
    private System.Windows.Forms.PrintDialog printDialog;
    private TMGDevelopment.Windows.Forms.PrintForm printForm;
    private Com.HP.App.HPAppTools.OOVButton applyButton;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Panel pnlApplyButton;
    private System.ComponentModel.IContainer components;
	
    public FaxScrubberControl() {
      InitializeComponent();
    }
    /// <summary>
    /// Calls FixUIConfigFile before it reads view.StartupModules. The controls are filled after
    /// InitializeComponent and WriteStrings, so the designer values have already been replaced.
    /// </summary>
    public FaxScrubberControl(HPDevice.ClientDevice device) : this() {
      _theDevice = device;
      ViewProcessor view = (ViewProcessor) (device) ["ViewProcessor"];
      _resourceMgr = view.StringFactory;
      FixUIConfigFile(view);
      Hashtable startupModules = view.StartupModules;
      WriteStrings(_resourceMgr);
      _faxLogProcessor = (FaxLogProcessor) startupModules["FaxLogProcessor"];
      ScrubberLimits scrubberLimits =	_faxLogProcessor.ScrubberLimits(device.PortName);
      if (scrubberLimits != null) {
        // A stored 0 leaves the checkbox unchecked and the textbox disabled. For example,
        // _numBytes 0 and _numDays 30 gives only the days box checked, showing "30".
        if (scrubberLimits._numBytes != 0) {  //assume disable if numBytes == 0
          numBytesTextBox.Text = scrubberLimits._numBytes.ToString();
          numBytesCheckBox.Checked = true;
        } else {
          numBytesTextBox.Enabled = false;
        }
        if (scrubberLimits._numDays != 0) { //assume disable if numDays == 0
          numDaysTextBox.Text = scrubberLimits._numDays.ToString();
          numDaysCheckBox.Checked = true;
        } else {
          numDaysTextBox.Enabled = false;
        }
      } else {
        numBytesTextBox.Enabled = false;
        numDaysTextBox.Enabled = false;
      }
      // Setting Checked and Text above raises CheckedChanged and TextChanged, and both handlers
      // turn Apply on. Turning it off here makes the page start with no pending changes, so
      // SwitchToNextPage will not prompt.
      this.applyButton.Enabled = false;
    }
    /// <summary>
    /// Works like the other device constructor, but takes the startup modules from the caller and
    /// does not call FixUIConfigFile.
    /// </summary>
    public FaxScrubberControl(HPDevice.ClientDevice device, Hashtable startupModules) : this() {
      _theDevice = device;
      ViewProcessor view = (ViewProcessor)(device)["ViewProcessor"];
      _resourceMgr = view.StringFactory;
      WriteStrings(_resourceMgr);
      _faxLogProcessor = (FaxLogProcessor) startupModules["FaxLogProcessor"];
      ScrubberLimits scrubberLimits =	_faxLogProcessor.ScrubberLimits(device.PortName);
      if (scrubberLimits != null) {
        if (scrubberLimits._numBytes != 0) {  //assume disable if numBytes == 0
          numBytesTextBox.Text = scrubberLimits._numBytes.ToString();
          numBytesCheckBox.Checked = true;
        } else {
          numBytesTextBox.Enabled = false;
        }
        if (scrubberLimits._numDays != 0) { //assume disable if numDays == 0
          numDaysTextBox.Text = scrubberLimits._numDays.ToString();
          numDaysCheckBox.Checked = true;
        } else {
          numDaysTextBox.Enabled = false;
        }
      } else {
        numBytesTextBox.Enabled = false;
        numDaysTextBox.Enabled = false;
      }
      applyButton.Enabled = false;
    }
    // Added to fix old UIConfigFiles that don't have FaxScrubber StartupModule set
    private void FixUIConfigFile(ViewProcessor view) {
      UIConfiguration uiconfig = view.GetUIConfigObject(this._theDevice);
      foreach ( PageType p in uiconfig.PageList ) {
        if ( p.name.Equals("FaxScrubber") ) {
          p.Content.needStartupModulesSpecified = true ;
          p.Content.needStartupModules = true;
          view.SerializeUIConfigObject(uiconfig);
          return;
        }
      }
    }
    /// <summary>
    /// Uses the same resource string for Text and AccessibleName, so assistive tools read the
    /// visible caption. groupBox1 gets only an accessible name.
    /// </summary>
    private void WriteStrings (StringFactory resourceMgr) {
			
      //lblManageSettings
      lblManageSettings.Text = resourceMgr.GetString( "res_fax_data_prop_v01" );
      lblManageSettings.AccessibleName = resourceMgr.GetString( "res_fax_data_prop_v01" );
			
      //lblApplyToSentReceived
      lblApplyToSentReceived.Text = resourceMgr.GetString( "res_fax_data_prop_v02_revised" );
      lblApplyToSentReceived.AccessibleName = resourceMgr.GetString( "res_fax_data_prop_v02_revised" );
			
      //lblEntryRemain
      lblEntryRemain.Text = resourceMgr.GetString( "res_fax_data_prop_v03" );
      lblEntryRemain.AccessibleName = resourceMgr.GetString( "res_fax_data_prop_v03" );
			
      //numDaysCheckBox
      numDaysCheckBox.Text = resourceMgr.GetString( "res_del_fax_older" );
      numDaysCheckBox.AccessibleName = resourceMgr.GetString( "res_del_fax_older" );
			
      //numBytesCheckBox
      numBytesCheckBox.Text = resourceMgr.GetString("res_limit_fax_size");
      numBytesCheckBox.AccessibleName = resourceMgr.GetString("res_limit_fax_size");
			
      //lblDays
      lblDays.Text = resourceMgr.GetString( "res_Days" );
      lblDays.AccessibleName = resourceMgr.GetString( "res_Days" );
			
      //lblMB
      lblMB.Text = resourceMgr.GetString( "res_MB" );
      lblMB.AccessibleName = resourceMgr.GetString( "res_MB" );
			
      //applyButton
      applyButton.Text = resourceMgr.GetString( "res_Button_Apply" );
      applyButton.AccessibleName = resourceMgr.GetString( "res_Button_Apply" );
			
      //groupbox1
      groupBox1.AccessibleName = resourceMgr.GetString( "res_Groupbox" );

    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && (components != null) )
        components.Dispose();
      base.Dispose( disposing );
    }
		
    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FaxScrubberControl));
      this.mainPanel = new System.Windows.Forms.Panel();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.pnlApplyButton = new System.Windows.Forms.Panel();
      this.applyButton = new Com.HP.App.HPAppTools.OOVButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lblDays = new System.Windows.Forms.Label();
      this.numDaysTextBox = new System.Windows.Forms.TextBox();
      this.lblMB = new System.Windows.Forms.Label();
      this.numBytesCheckBox = new System.Windows.Forms.CheckBox();
      this.numDaysCheckBox = new System.Windows.Forms.CheckBox();
      this.numBytesTextBox = new System.Windows.Forms.TextBox();
      this.lblEntryRemain = new System.Windows.Forms.Label();
      this.lblApplyToSentReceived = new System.Windows.Forms.Label();
      this.lblManageSettings = new System.Windows.Forms.Label();
      this.printDialog = new System.Windows.Forms.PrintDialog();
      this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
      this.mainPanel.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.pnlApplyButton.SuspendLayout();
      this.groupBox1.SuspendLayout();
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
      this.mainPanel.BackColor = System.Drawing.Color.White;
      this.mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainPanel.BackgroundImage")));
      this.mainPanel.Controls.Add(this.pnlBottom);
      this.mainPanel.Controls.Add(this.groupBox1);
      this.mainPanel.Controls.Add(this.lblEntryRemain);
      this.mainPanel.Controls.Add(this.lblApplyToSentReceived);
      this.mainPanel.Controls.Add(this.lblManageSettings);
      this.mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainPanel.Dock")));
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
      // pnlBottom
      // 
      this.pnlBottom.AccessibleDescription = resources.GetString("pnlBottom.AccessibleDescription");
      this.pnlBottom.AccessibleName = resources.GetString("pnlBottom.AccessibleName");
      this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBottom.Anchor")));
      this.pnlBottom.AutoScroll = ((bool)(resources.GetObject("pnlBottom.AutoScroll")));
      this.pnlBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMargin")));
      this.pnlBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMinSize")));
      this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
      this.pnlBottom.Controls.Add(this.pnlApplyButton);
      this.pnlBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBottom.Dock")));
      this.pnlBottom.Enabled = ((bool)(resources.GetObject("pnlBottom.Enabled")));
      this.pnlBottom.Font = ((System.Drawing.Font)(resources.GetObject("pnlBottom.Font")));
      this.pnlBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBottom.ImeMode")));
      this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBottom.RightToLeft")));
      this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
      this.pnlBottom.TabIndex = ((int)(resources.GetObject("pnlBottom.TabIndex")));
      this.pnlBottom.Text = resources.GetString("pnlBottom.Text");
      this.pnlBottom.Visible = ((bool)(resources.GetObject("pnlBottom.Visible")));
      // 
      // pnlApplyButton
      // 
      this.pnlApplyButton.AccessibleDescription = resources.GetString("pnlApplyButton.AccessibleDescription");
      this.pnlApplyButton.AccessibleName = resources.GetString("pnlApplyButton.AccessibleName");
      this.pnlApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlApplyButton.Anchor")));
      this.pnlApplyButton.AutoScroll = ((bool)(resources.GetObject("pnlApplyButton.AutoScroll")));
      this.pnlApplyButton.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlApplyButton.AutoScrollMargin")));
      this.pnlApplyButton.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlApplyButton.AutoScrollMinSize")));
      this.pnlApplyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlApplyButton.BackgroundImage")));
      this.pnlApplyButton.Controls.Add(this.applyButton);
      this.pnlApplyButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlApplyButton.Dock")));
      this.pnlApplyButton.Enabled = ((bool)(resources.GetObject("pnlApplyButton.Enabled")));
      this.pnlApplyButton.Font = ((System.Drawing.Font)(resources.GetObject("pnlApplyButton.Font")));
      this.pnlApplyButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlApplyButton.ImeMode")));
      this.pnlApplyButton.Location = ((System.Drawing.Point)(resources.GetObject("pnlApplyButton.Location")));
      this.pnlApplyButton.Name = "pnlApplyButton";
      this.pnlApplyButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlApplyButton.RightToLeft")));
      this.pnlApplyButton.Size = ((System.Drawing.Size)(resources.GetObject("pnlApplyButton.Size")));
      this.pnlApplyButton.TabIndex = ((int)(resources.GetObject("pnlApplyButton.TabIndex")));
      this.pnlApplyButton.Text = resources.GetString("pnlApplyButton.Text");
      this.pnlApplyButton.Visible = ((bool)(resources.GetObject("pnlApplyButton.Visible")));
      // 
      // applyButton
      // 
      this.applyButton.AccessibleDescription = resources.GetString("applyButton.AccessibleDescription");
      this.applyButton.AccessibleName = resources.GetString("applyButton.AccessibleName");
      this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("applyButton.Anchor")));
      this.applyButton.BackColor = System.Drawing.Color.White;
      this.applyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("applyButton.BackgroundImage")));
      this.applyButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.applyButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("applyButton.Dock")));
      this.applyButton.Enabled = ((bool)(resources.GetObject("applyButton.Enabled")));
      this.applyButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("applyButton.FlatStyle")));
      this.applyButton.Font = ((System.Drawing.Font)(resources.GetObject("applyButton.Font")));
      this.applyButton.ForeColor = System.Drawing.Color.White;
      this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("applyButton.Image")));
      this.applyButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyButton.ImageAlign")));
      this.applyButton.ImageIndex = ((int)(resources.GetObject("applyButton.ImageIndex")));
      this.applyButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("applyButton.ImeMode")));
      this.applyButton.Location = ((System.Drawing.Point)(resources.GetObject("applyButton.Location")));
      this.applyButton.Name = "applyButton";
      this.applyButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("applyButton.RightToLeft")));
      this.applyButton.Size = ((System.Drawing.Size)(resources.GetObject("applyButton.Size")));
      this.applyButton.TabIndex = ((int)(resources.GetObject("applyButton.TabIndex")));
      this.applyButton.Text = resources.GetString("applyButton.Text");
      this.applyButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyButton.TextAlign")));
      this.applyButton.Visible = ((bool)(resources.GetObject("applyButton.Visible")));
      this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
      this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
      this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
      this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
      this.groupBox1.Controls.Add(this.lblDays);
      this.groupBox1.Controls.Add(this.numDaysTextBox);
      this.groupBox1.Controls.Add(this.lblMB);
      this.groupBox1.Controls.Add(this.numBytesCheckBox);
      this.groupBox1.Controls.Add(this.numDaysCheckBox);
      this.groupBox1.Controls.Add(this.numBytesTextBox);
      this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
      this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
      this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
      this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
      this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
      this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
      this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = resources.GetString("groupBox1.Text");
      this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
      // 
      // lblDays
      // 
      this.lblDays.AccessibleDescription = resources.GetString("lblDays.AccessibleDescription");
      this.lblDays.AccessibleName = resources.GetString("lblDays.AccessibleName");
      this.lblDays.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.lblDays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDays.Anchor")));
      this.lblDays.AutoSize = ((bool)(resources.GetObject("lblDays.AutoSize")));
      this.lblDays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDays.Dock")));
      this.lblDays.Enabled = ((bool)(resources.GetObject("lblDays.Enabled")));
      this.lblDays.Font = ((System.Drawing.Font)(resources.GetObject("lblDays.Font")));
      this.lblDays.Image = ((System.Drawing.Image)(resources.GetObject("lblDays.Image")));
      this.lblDays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.ImageAlign")));
      this.lblDays.ImageIndex = ((int)(resources.GetObject("lblDays.ImageIndex")));
      this.lblDays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDays.ImeMode")));
      this.lblDays.Location = ((System.Drawing.Point)(resources.GetObject("lblDays.Location")));
      this.lblDays.Name = "lblDays";
      this.lblDays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDays.RightToLeft")));
      this.lblDays.Size = ((System.Drawing.Size)(resources.GetObject("lblDays.Size")));
      this.lblDays.TabIndex = ((int)(resources.GetObject("lblDays.TabIndex")));
      this.lblDays.Text = resources.GetString("lblDays.Text");
      this.lblDays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDays.TextAlign")));
      this.lblDays.Visible = ((bool)(resources.GetObject("lblDays.Visible")));
      // 
      // numDaysTextBox
      // 
      this.numDaysTextBox.AccessibleDescription = resources.GetString("numDaysTextBox.AccessibleDescription");
      this.numDaysTextBox.AccessibleName = resources.GetString("numDaysTextBox.AccessibleName");
      this.numDaysTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
      this.numDaysTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numDaysTextBox.Anchor")));
      this.numDaysTextBox.AutoSize = ((bool)(resources.GetObject("numDaysTextBox.AutoSize")));
      this.numDaysTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numDaysTextBox.BackgroundImage")));
      this.numDaysTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numDaysTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numDaysTextBox.Dock")));
      this.numDaysTextBox.Enabled = ((bool)(resources.GetObject("numDaysTextBox.Enabled")));
      this.numDaysTextBox.Font = ((System.Drawing.Font)(resources.GetObject("numDaysTextBox.Font")));
      this.numDaysTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numDaysTextBox.ImeMode")));
      this.numDaysTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numDaysTextBox.Location")));
      this.numDaysTextBox.MaxLength = ((int)(resources.GetObject("numDaysTextBox.MaxLength")));
      this.numDaysTextBox.Multiline = ((bool)(resources.GetObject("numDaysTextBox.Multiline")));
      this.numDaysTextBox.Name = "numDaysTextBox";
      this.numDaysTextBox.PasswordChar = ((char)(resources.GetObject("numDaysTextBox.PasswordChar")));
      this.numDaysTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numDaysTextBox.RightToLeft")));
      this.numDaysTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numDaysTextBox.ScrollBars")));
      this.numDaysTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numDaysTextBox.Size")));
      this.numDaysTextBox.TabIndex = ((int)(resources.GetObject("numDaysTextBox.TabIndex")));
      this.numDaysTextBox.Text = resources.GetString("numDaysTextBox.Text");
      this.numDaysTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numDaysTextBox.TextAlign")));
      this.numDaysTextBox.Visible = ((bool)(resources.GetObject("numDaysTextBox.Visible")));
      this.numDaysTextBox.WordWrap = ((bool)(resources.GetObject("numDaysTextBox.WordWrap")));
      this.numDaysTextBox.TextChanged += new System.EventHandler(this.numDaysTextBox_TextChanged);
      // 
      // lblMB
      // 
      this.lblMB.AccessibleDescription = resources.GetString("lblMB.AccessibleDescription");
      this.lblMB.AccessibleName = resources.GetString("lblMB.AccessibleName");
      this.lblMB.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.lblMB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMB.Anchor")));
      this.lblMB.AutoSize = ((bool)(resources.GetObject("lblMB.AutoSize")));
      this.lblMB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMB.Dock")));
      this.lblMB.Enabled = ((bool)(resources.GetObject("lblMB.Enabled")));
      this.lblMB.Font = ((System.Drawing.Font)(resources.GetObject("lblMB.Font")));
      this.lblMB.Image = ((System.Drawing.Image)(resources.GetObject("lblMB.Image")));
      this.lblMB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMB.ImageAlign")));
      this.lblMB.ImageIndex = ((int)(resources.GetObject("lblMB.ImageIndex")));
      this.lblMB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMB.ImeMode")));
      this.lblMB.Location = ((System.Drawing.Point)(resources.GetObject("lblMB.Location")));
      this.lblMB.Name = "lblMB";
      this.lblMB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMB.RightToLeft")));
      this.lblMB.Size = ((System.Drawing.Size)(resources.GetObject("lblMB.Size")));
      this.lblMB.TabIndex = ((int)(resources.GetObject("lblMB.TabIndex")));
      this.lblMB.Text = resources.GetString("lblMB.Text");
      this.lblMB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMB.TextAlign")));
      this.lblMB.Visible = ((bool)(resources.GetObject("lblMB.Visible")));
      // 
      // numBytesCheckBox
      // 
      this.numBytesCheckBox.AccessibleDescription = resources.GetString("numBytesCheckBox.AccessibleDescription");
      this.numBytesCheckBox.AccessibleName = resources.GetString("numBytesCheckBox.AccessibleName");
      this.numBytesCheckBox.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
      this.numBytesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBytesCheckBox.Anchor")));
      this.numBytesCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("numBytesCheckBox.Appearance")));
      this.numBytesCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numBytesCheckBox.BackgroundImage")));
      this.numBytesCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numBytesCheckBox.CheckAlign")));
      this.numBytesCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBytesCheckBox.Dock")));
      this.numBytesCheckBox.Enabled = ((bool)(resources.GetObject("numBytesCheckBox.Enabled")));
      this.numBytesCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("numBytesCheckBox.FlatStyle")));
      this.numBytesCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("numBytesCheckBox.Font")));
      this.numBytesCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("numBytesCheckBox.Image")));
      this.numBytesCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numBytesCheckBox.ImageAlign")));
      this.numBytesCheckBox.ImageIndex = ((int)(resources.GetObject("numBytesCheckBox.ImageIndex")));
      this.numBytesCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBytesCheckBox.ImeMode")));
      this.numBytesCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("numBytesCheckBox.Location")));
      this.numBytesCheckBox.Name = "numBytesCheckBox";
      this.numBytesCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBytesCheckBox.RightToLeft")));
      this.numBytesCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("numBytesCheckBox.Size")));
      this.numBytesCheckBox.TabIndex = ((int)(resources.GetObject("numBytesCheckBox.TabIndex")));
      this.numBytesCheckBox.Text = resources.GetString("numBytesCheckBox.Text");
      this.numBytesCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numBytesCheckBox.TextAlign")));
      this.numBytesCheckBox.Visible = ((bool)(resources.GetObject("numBytesCheckBox.Visible")));
      this.numBytesCheckBox.CheckedChanged += new System.EventHandler(this.numBytesCheckBox_CheckedChanged);
      // 
      // numDaysCheckBox
      // 
      this.numDaysCheckBox.AccessibleDescription = resources.GetString("numDaysCheckBox.AccessibleDescription");
      this.numDaysCheckBox.AccessibleName = resources.GetString("numDaysCheckBox.AccessibleName");
      this.numDaysCheckBox.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
      this.numDaysCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numDaysCheckBox.Anchor")));
      this.numDaysCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("numDaysCheckBox.Appearance")));
      this.numDaysCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numDaysCheckBox.BackgroundImage")));
      this.numDaysCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numDaysCheckBox.CheckAlign")));
      this.numDaysCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numDaysCheckBox.Dock")));
      this.numDaysCheckBox.Enabled = ((bool)(resources.GetObject("numDaysCheckBox.Enabled")));
      this.numDaysCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("numDaysCheckBox.FlatStyle")));
      this.numDaysCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("numDaysCheckBox.Font")));
      this.numDaysCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("numDaysCheckBox.Image")));
      this.numDaysCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numDaysCheckBox.ImageAlign")));
      this.numDaysCheckBox.ImageIndex = ((int)(resources.GetObject("numDaysCheckBox.ImageIndex")));
      this.numDaysCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numDaysCheckBox.ImeMode")));
      this.numDaysCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("numDaysCheckBox.Location")));
      this.numDaysCheckBox.Name = "numDaysCheckBox";
      this.numDaysCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numDaysCheckBox.RightToLeft")));
      this.numDaysCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("numDaysCheckBox.Size")));
      this.numDaysCheckBox.TabIndex = ((int)(resources.GetObject("numDaysCheckBox.TabIndex")));
      this.numDaysCheckBox.Text = resources.GetString("numDaysCheckBox.Text");
      this.numDaysCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("numDaysCheckBox.TextAlign")));
      this.numDaysCheckBox.Visible = ((bool)(resources.GetObject("numDaysCheckBox.Visible")));
      this.numDaysCheckBox.CheckedChanged += new System.EventHandler(this.numDaysCheckBox_CheckedChanged);
      // 
      // numBytesTextBox
      // 
      this.numBytesTextBox.AccessibleDescription = resources.GetString("numBytesTextBox.AccessibleDescription");
      this.numBytesTextBox.AccessibleName = resources.GetString("numBytesTextBox.AccessibleName");
      this.numBytesTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
      this.numBytesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBytesTextBox.Anchor")));
      this.numBytesTextBox.AutoSize = ((bool)(resources.GetObject("numBytesTextBox.AutoSize")));
      this.numBytesTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numBytesTextBox.BackgroundImage")));
      this.numBytesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.numBytesTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBytesTextBox.Dock")));
      this.numBytesTextBox.Enabled = ((bool)(resources.GetObject("numBytesTextBox.Enabled")));
      this.numBytesTextBox.Font = ((System.Drawing.Font)(resources.GetObject("numBytesTextBox.Font")));
      this.numBytesTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBytesTextBox.ImeMode")));
      this.numBytesTextBox.Location = ((System.Drawing.Point)(resources.GetObject("numBytesTextBox.Location")));
      this.numBytesTextBox.MaxLength = ((int)(resources.GetObject("numBytesTextBox.MaxLength")));
      this.numBytesTextBox.Multiline = ((bool)(resources.GetObject("numBytesTextBox.Multiline")));
      this.numBytesTextBox.Name = "numBytesTextBox";
      this.numBytesTextBox.PasswordChar = ((char)(resources.GetObject("numBytesTextBox.PasswordChar")));
      this.numBytesTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBytesTextBox.RightToLeft")));
      this.numBytesTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numBytesTextBox.ScrollBars")));
      this.numBytesTextBox.Size = ((System.Drawing.Size)(resources.GetObject("numBytesTextBox.Size")));
      this.numBytesTextBox.TabIndex = ((int)(resources.GetObject("numBytesTextBox.TabIndex")));
      this.numBytesTextBox.Text = resources.GetString("numBytesTextBox.Text");
      this.numBytesTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numBytesTextBox.TextAlign")));
      this.numBytesTextBox.Visible = ((bool)(resources.GetObject("numBytesTextBox.Visible")));
      this.numBytesTextBox.WordWrap = ((bool)(resources.GetObject("numBytesTextBox.WordWrap")));
      this.numBytesTextBox.TextChanged += new System.EventHandler(this.numBytesTextBox_TextChanged);
      // 
      // lblEntryRemain
      // 
      this.lblEntryRemain.AccessibleDescription = resources.GetString("lblEntryRemain.AccessibleDescription");
      this.lblEntryRemain.AccessibleName = resources.GetString("lblEntryRemain.AccessibleName");
      this.lblEntryRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.lblEntryRemain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEntryRemain.Anchor")));
      this.lblEntryRemain.AutoSize = ((bool)(resources.GetObject("lblEntryRemain.AutoSize")));
      this.lblEntryRemain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEntryRemain.Dock")));
      this.lblEntryRemain.Enabled = ((bool)(resources.GetObject("lblEntryRemain.Enabled")));
      this.lblEntryRemain.Font = ((System.Drawing.Font)(resources.GetObject("lblEntryRemain.Font")));
      this.lblEntryRemain.Image = ((System.Drawing.Image)(resources.GetObject("lblEntryRemain.Image")));
      this.lblEntryRemain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEntryRemain.ImageAlign")));
      this.lblEntryRemain.ImageIndex = ((int)(resources.GetObject("lblEntryRemain.ImageIndex")));
      this.lblEntryRemain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEntryRemain.ImeMode")));
      this.lblEntryRemain.Location = ((System.Drawing.Point)(resources.GetObject("lblEntryRemain.Location")));
      this.lblEntryRemain.Name = "lblEntryRemain";
      this.lblEntryRemain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEntryRemain.RightToLeft")));
      this.lblEntryRemain.Size = ((System.Drawing.Size)(resources.GetObject("lblEntryRemain.Size")));
      this.lblEntryRemain.TabIndex = ((int)(resources.GetObject("lblEntryRemain.TabIndex")));
      this.lblEntryRemain.Text = resources.GetString("lblEntryRemain.Text");
      this.lblEntryRemain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEntryRemain.TextAlign")));
      this.lblEntryRemain.Visible = ((bool)(resources.GetObject("lblEntryRemain.Visible")));
      // 
      // lblApplyToSentReceived
      // 
      this.lblApplyToSentReceived.AccessibleDescription = resources.GetString("lblApplyToSentReceived.AccessibleDescription");
      this.lblApplyToSentReceived.AccessibleName = resources.GetString("lblApplyToSentReceived.AccessibleName");
      this.lblApplyToSentReceived.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.lblApplyToSentReceived.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblApplyToSentReceived.Anchor")));
      this.lblApplyToSentReceived.AutoSize = ((bool)(resources.GetObject("lblApplyToSentReceived.AutoSize")));
      this.lblApplyToSentReceived.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblApplyToSentReceived.Dock")));
      this.lblApplyToSentReceived.Enabled = ((bool)(resources.GetObject("lblApplyToSentReceived.Enabled")));
      this.lblApplyToSentReceived.Font = ((System.Drawing.Font)(resources.GetObject("lblApplyToSentReceived.Font")));
      this.lblApplyToSentReceived.Image = ((System.Drawing.Image)(resources.GetObject("lblApplyToSentReceived.Image")));
      this.lblApplyToSentReceived.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplyToSentReceived.ImageAlign")));
      this.lblApplyToSentReceived.ImageIndex = ((int)(resources.GetObject("lblApplyToSentReceived.ImageIndex")));
      this.lblApplyToSentReceived.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblApplyToSentReceived.ImeMode")));
      this.lblApplyToSentReceived.Location = ((System.Drawing.Point)(resources.GetObject("lblApplyToSentReceived.Location")));
      this.lblApplyToSentReceived.Name = "lblApplyToSentReceived";
      this.lblApplyToSentReceived.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplyToSentReceived.RightToLeft")));
      this.lblApplyToSentReceived.Size = ((System.Drawing.Size)(resources.GetObject("lblApplyToSentReceived.Size")));
      this.lblApplyToSentReceived.TabIndex = ((int)(resources.GetObject("lblApplyToSentReceived.TabIndex")));
      this.lblApplyToSentReceived.Text = resources.GetString("lblApplyToSentReceived.Text");
      this.lblApplyToSentReceived.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplyToSentReceived.TextAlign")));
      this.lblApplyToSentReceived.Visible = ((bool)(resources.GetObject("lblApplyToSentReceived.Visible")));
      // 
      // lblManageSettings
      // 
      this.lblManageSettings.AccessibleDescription = resources.GetString("lblManageSettings.AccessibleDescription");
      this.lblManageSettings.AccessibleName = resources.GetString("lblManageSettings.AccessibleName");
      this.lblManageSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.lblManageSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblManageSettings.Anchor")));
      this.lblManageSettings.AutoSize = ((bool)(resources.GetObject("lblManageSettings.AutoSize")));
      this.lblManageSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblManageSettings.Dock")));
      this.lblManageSettings.Enabled = ((bool)(resources.GetObject("lblManageSettings.Enabled")));
      this.lblManageSettings.Font = ((System.Drawing.Font)(resources.GetObject("lblManageSettings.Font")));
      this.lblManageSettings.Image = ((System.Drawing.Image)(resources.GetObject("lblManageSettings.Image")));
      this.lblManageSettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblManageSettings.ImageAlign")));
      this.lblManageSettings.ImageIndex = ((int)(resources.GetObject("lblManageSettings.ImageIndex")));
      this.lblManageSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblManageSettings.ImeMode")));
      this.lblManageSettings.Location = ((System.Drawing.Point)(resources.GetObject("lblManageSettings.Location")));
      this.lblManageSettings.Name = "lblManageSettings";
      this.lblManageSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblManageSettings.RightToLeft")));
      this.lblManageSettings.Size = ((System.Drawing.Size)(resources.GetObject("lblManageSettings.Size")));
      this.lblManageSettings.TabIndex = ((int)(resources.GetObject("lblManageSettings.TabIndex")));
      this.lblManageSettings.Text = resources.GetString("lblManageSettings.Text");
      this.lblManageSettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblManageSettings.TextAlign")));
      this.lblManageSettings.Visible = ((bool)(resources.GetObject("lblManageSettings.Visible")));
      // 
      // printDialog
      // 
      this.printDialog.Document = this.printForm;
      // 
      // printForm
      // 
      this.printForm.BodyContainer = this.mainPanel;
      // 
      // FaxScrubberControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.mainPanel);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "FaxScrubberControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.mainPanel.ResumeLayout(false);
      this.pnlBottom.ResumeLayout(false);
      this.pnlApplyButton.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Checking the box enables its textbox and moves focus there, and unchecking disables it.
    /// Every toggle turns Apply on, including toggles made by code in the constructors and in
    /// RefreshSettings.
    /// </summary>
    private void numDaysCheckBox_CheckedChanged(object sender, System.EventArgs e) {
      if (this.numDaysCheckBox.Checked) {
       numDaysTextBox.Enabled = true;
       numDaysTextBox.Focus();
      } else {
       numDaysTextBox.Enabled = false;
      }
      this.applyButton.Enabled = true;
    }

    private void numBytesCheckBox_CheckedChanged(object sender, System.EventArgs e) {
      if (numBytesCheckBox.Checked) {
       numBytesTextBox.Enabled = true;
       numBytesTextBox.Focus();
      } else {
       numBytesTextBox.Enabled = false;
      }
      this.applyButton.Enabled = true;
    }

    /// <summary>
    /// Checks the size field first, then the days field. The first failure shows an error, focuses
    /// and selects the bad text, and returns without saving. An unchecked limit is sent as 0, which
    /// the load code reads as off. For example, size unchecked with days "14" calls
    /// SetScrubberLimits(port, 14, 0).
    /// </summary>
    private void applyButton_Click(object sender, System.EventArgs e) {
      int days = 0;
      int numBytes = 0;

      //numBytes Validation
      if (this.numBytesCheckBox.Checked) {
        // Empty text gets the error without a parse attempt. Non-numeric text, a value too large
        // for int, and a value below 1 all end in the catch with the same message. "abc", "0" and
        // "-5" are all rejected.
        if (!numBytesTextBox.Text.Equals(String.Empty)) {
          try { 
            numBytes = int.Parse(numBytesTextBox.Text);
            if (numBytes < 1) {
              throw new Exception("Number less than 0");
            }
          } catch (Exception ex) {
            DebugOutput.WriteLine("FaxScubberControl.applyButton_Click: {0}" , (int)DebugOutput.LogBitFlags.INFO,ex.Message);
            string message = _resourceMgr.GetString("res_invalid_errors");
            OOVMessageBox.Show(_resourceMgr.GetString("res_DorraTroFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Critical);
            this.numBytesTextBox.Focus();
            this.numBytesTextBox.SelectAll();
            return;
          }
        } else {
          string message = _resourceMgr.GetString("res_invalid_errors");
          OOVMessageBox.Show(_resourceMgr.GetString("res_DorraTroFX"),message,OOVMessageBoxButtons.OK,OOVMessageBoxImageType.Critical);
          this.numBytesTextBox.Focus();
          this.numBytesTextBox.SelectAll();
          return;
        }
      }
      //numDays Validation
      if (this.numDaysCheckBox.Checked) {
        // Uses the same rules as the size field. A checked days box needs a whole number of at
        // least 1.
        if (!numDaysTextBox.Text.Equals(String.Empty)) {
          try { 
            days = int.Parse(this.numDaysTextBox.Text);
            if (days< 1) {
              throw new Exception("Number less than 1");
            }
          } catch (Exception ex) {
            DebugOutput.WriteLine("FaxScubberControl.applyButton_Click: {0}" , (int)DebugOutput.LogBitFlags.INFO,ex.Message);
            string message = _resourceMgr.GetString("res_invalid_errors");
            OOVMessageBox.Show(_resourceMgr.GetString("res_DorraTroFX"), message, OOVMessageBoxButtons.OK,OOVMessageBoxImageType.Critical);
            this.numDaysTextBox.Focus();
            this.numDaysTextBox.SelectAll();
            return;
          }
        } else {
          string message = _resourceMgr.GetString("res_invalid_errors");
          OOVMessageBox.Show(_resourceMgr.GetString("res_DorraTroFX"), message, OOVMessageBoxButtons.OK,OOVMessageBoxImageType.Critical);
          this.numDaysTextBox.Focus();
          this.numDaysTextBox.SelectAll();
          return;
        }
      }
      // This point is reached only when each checked field has passed. Turning Apply off marks the
      // settings as saved.
      this._faxLogProcessor.SetScrubberLimits(this._theDevice.PortName,days,numBytes);
      this.applyButton.Enabled = false;
    }

    /// <summary>
    /// Any typing, or a Text set by code, marks the page as changed.
    /// </summary>
    private void numDaysTextBox_TextChanged(object sender, System.EventArgs e) {
      this.applyButton.Enabled = true;
    }

    private void numBytesTextBox_TextChanged(object sender, System.EventArgs e) {
      this.applyButton.Enabled = true;
    }

    /// <summary>
    /// The print settings are set only when the user confirms the dialog with OK. printForm then
    /// uses the chosen printer, a StandardPrintController and a localized header, and prints
    /// mainPanel, which InitializeComponent set as its body. A failed print is only logged.
    /// </summary>
    private void PrintFaxScrubberControl() {
      if (printDialog.ShowDialog() == DialogResult.OK) {
        this.printForm.PrintController = new StandardPrintController();
        this.printForm.HeaderContainer = new PrintHeader(this._resourceMgr.GetString( "res_pos_fax_data_prop_title"));
        this.printForm.PrinterSettings = printDialog.PrinterSettings;
        try {
          this.printForm.Print();
        } catch (Exception e) {
          DebugOutput.WriteLine("FaxScrubberControl.PrintFaxScrubberControl(): {0}" , (int)DebugOutput.LogBitFlags.THROW,e.Message);
        }
      }
    }
    #region IPrintablePage
    public void PrintPage() {
      PrintFaxScrubberControl();
    }
    #endregion
	
    #region IRefreshable
    /// <summary>
    /// Unlike the constructors, this also unchecks the boxes for zero or missing limits, because
    /// the control may still hold earlier values. These changes fire the handlers that turn Apply
    /// on, so the last step turns it off again.
    /// </summary>
    public void RefreshSettings() {
      ScrubberLimits scrubberLimits =	this._faxLogProcessor.ScrubberLimits(this._theDevice.PortName);
      if (scrubberLimits != null) {
        if (scrubberLimits._numBytes != 0) {  //assume disable if numBytes == 0
          this.numBytesTextBox.Text = scrubberLimits._numBytes.ToString();
          this.numBytesCheckBox.Checked = true;
        } else {
          this.numBytesTextBox.Enabled = false;
          this.numBytesCheckBox.Checked = false;
        }
        if (scrubberLimits._numDays != 0) { //assume disable if numDays == 0
          this.numDaysTextBox.Text = scrubberLimits._numDays.ToString();
          this.numDaysCheckBox.Checked = true;
        } else {
          this.numDaysTextBox.Enabled = false;
          this.numDaysCheckBox.Checked = false;
        }
      } else {
        this.numBytesTextBox.Enabled = false;
        this.numDaysTextBox.Enabled = false;
        this.numBytesCheckBox.Checked = false;
        this.numDaysCheckBox.Checked = false;
      }
      this.applyButton.Enabled = false;
    }
    #endregion
	
    #region IPageSwitch
    /// <summary>
    /// Returns true at once when Apply is off. When it is on, the user is asked Yes/No. No returns
    /// false so the caller stays on this page. Yes returns true without saving the edits.
    /// </summary>
    public bool SwitchToNextPage() {
      if (this.applyButton.Enabled) {
       DialogResult result = (OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_page_changes_not_saved"),OOVMessageBoxButtons.YesNo,OOVMessageBoxImageType.Warning));
       if (result == DialogResult.No) {
        return false;
       }
      }
      return true;
    }
    #endregion
  }
}
