/*
 * Dialog where the user picks a phone book source with four radio buttons and a file path, which
 * the caller reads through PhoneBook and File once the dialog closes. Only the device constructor
 * loads the localized strings, selects a default source and disables Ok. Ok closes with
 * DialogResult.OK and is enabled only while the path box has text. Back closes with
 * DialogResult.Retry and also acts as the cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace ZenvaRex
{
	/// <summary>
	/// Dialog that selects the source and the file of a phone book to import.
	/// </summary>
	public class ImportPhoneBook : Form
	{
		// device
		private ClientDevice _theDevice = null;
		// controls
		private Panel mainPanel;
		private OOVButton btnHelp;
		private Panel pnlInfo;
		private RadioButton rdoOutlook;
		private Panel pnlLower;
		private Panel pnlOkCancel;
		private RadioButton rdoOutlookExpress;
		private Label lblImportFromMsg;
		private RadioButton rdoLotusNotes;
		private Panel pnlTopSeparator;
		private Label lblMainLabel;
		private RadioButton rdoExportedPB;
		private OOVButton btnBack;
		private OOVButton btnOk;
		private GroupBox grpSelectPB;
		private GroupBox grpBrowse;
		private Label lblImportBrowse;
		private OOVButton btnBrowse;
		private TextBox tbxBrowse;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ImportPhoneBook()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Needs a device whose "ViewProcessor" entry is a ViewProcessor. Ok starts disabled
		/// because the path box is empty, and TextChanged only fires on a later edit.
		/// </summary>
		public ImportPhoneBook(ClientDevice device)
			: this()
		{
			// init 
			_theDevice = device;

			// set strings
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			WriteStrings(vp.StringFactory);
			rdoOutlook.Checked = true;
			//When app starts the control should be disabled
			btnOk.Enabled = false;

			// Contains is checked first so the bool cast only runs when the key exists. The help
			// button stays visible when the key is absent or false.
			if (vp.ValueList.Contains("HideImportPhoneBookHelpButton") &&
				(bool)vp.ValueList["HideImportPhoneBookHelpButton"])
				btnHelp.Hide();
		}

		/// <summary>
		/// Title, header label and window name share one key. Radio buttons and Back take their
		/// AccessibleName from separate "res_508_" keys, so the spoken text can differ from the
		/// shown text.
		/// </summary>
		private void WriteStrings(StringFactory resourceMgr)
		{
			Text = resourceMgr.GetString("res_fax_pb_import_from");
			AccessibleName = resourceMgr.GetString("res_fax_pb_import_from"); 

			lblMainLabel.Text = resourceMgr.GetString("res_fax_pb_import_from");
			lblMainLabel.AccessibleName = resourceMgr.GetString("res_fax_pb_import_from");
			btnBrowse.Text = resourceMgr.GetString("res_browse_btn");
			btnBrowse.AccessibleName = resourceMgr.GetString("res_browse_btn"); 
			//for 508 compliance
			tbxBrowse.AccessibleName = resourceMgr.GetString("res_Browse"); 
			btnHelp.Text = resourceMgr.GetString("res_help_btn");
			btnHelp.AccessibleName = resourceMgr.GetString("res_help_btn"); 
			lblImportBrowse.Text = resourceMgr.GetString("res_select_import_file_msg");
			lblImportBrowse.AccessibleName = resourceMgr.GetString("res_select_import_file_msg");
			rdoOutlook.Text = resourceMgr.GetString("res_MSOutlook");
			rdoOutlook.AccessibleName = resourceMgr.GetString("res_508_MSOutlook");
			rdoOutlookExpress.Text = resourceMgr.GetString("res_MSOutlookEX");
			rdoOutlookExpress.AccessibleName = resourceMgr.GetString("res_508_MSOutlookEX");
			rdoLotusNotes.Text = resourceMgr.GetString("res_Lotus_Notes");
			rdoLotusNotes.AccessibleName = resourceMgr.GetString("res_508_Lotus_Notes"); 
			rdoExportedPB.Text = resourceMgr.GetString("res_device_phonebook");
			rdoExportedPB.AccessibleName = resourceMgr.GetString("res_508_device_phonebook"); 
			lblImportFromMsg.Text = resourceMgr.GetString("res_import_pb_msg");
			lblImportFromMsg.AccessibleName = resourceMgr.GetString("res_import_pb_msg"); 
			btnBack.Text = resourceMgr.GetString("res_fax_pb_select_import_export_back");
			btnBack.AccessibleName = resourceMgr.GetString("res_508_fax_pb_select_import_export_back"); 
			btnOk.Text = resourceMgr.GetString("res_Finish_HK_F");
			btnOk.AccessibleName = resourceMgr.GetString("res_Finish"); 
		}

		/// <summary>
		/// gets the mode of import
		/// </summary>
		public IPhoneBookImport PhoneBook
		{
			// Builds a new importer on every read, so callers should read it once. It returns null
			// only when no radio button is checked, which happens with the parameterless
			// constructor because the designer code checks none.
			get
			{
				if (rdoOutlook.Checked)
				{
					return new ImportOutlookPhoneBook();
				}
				else if (rdoOutlookExpress.Checked)
				{
					return new ImportOutlookExpressPhoneBook();
				}
				else if (rdoLotusNotes.Checked)
				{
					return new ImportLotusNotesPhoneBook();
				}
				else if (rdoExportedPB.Checked)
				{
					return new ImportDeviceExportedPhoneBook();
				}
				else
					return null;
			}
		}


		/// <summary>
		/// gets the file that is imported
		/// </summary>
		public string File
		{
			get
			{
				// Raw text of the path box, which the user can also type by hand. Nothing here
				// checks that the file exists.
				return tbxBrowse.Text;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container frees the designer components; the base call disposes the
			// child controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPhoneBook));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.grpBrowse = new System.Windows.Forms.GroupBox();
			this.lblImportBrowse = new System.Windows.Forms.Label();
			this.btnBrowse = new Com.HP.App.HPAppTools.OOVButton();
			this.tbxBrowse = new System.Windows.Forms.TextBox();
			this.grpSelectPB = new System.Windows.Forms.GroupBox();
			this.rdoExportedPB = new System.Windows.Forms.RadioButton();
			this.rdoOutlookExpress = new System.Windows.Forms.RadioButton();
			this.rdoOutlook = new System.Windows.Forms.RadioButton();
			this.lblImportFromMsg = new System.Windows.Forms.Label();
			this.rdoLotusNotes = new System.Windows.Forms.RadioButton();
			this.pnlLower = new System.Windows.Forms.Panel();
			this.btnHelp = new Com.HP.App.HPAppTools.OOVButton();
			this.pnlOkCancel = new System.Windows.Forms.Panel();
			this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
			this.btnBack = new Com.HP.App.HPAppTools.OOVButton();
			this.pnlTopSeparator = new System.Windows.Forms.Panel();
			this.lblMainLabel = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.grpBrowse.SuspendLayout();
			this.grpSelectPB.SuspendLayout();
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
			this.pnlInfo.Controls.Add(this.grpBrowse);
			this.pnlInfo.Controls.Add(this.grpSelectPB);
			this.pnlInfo.Controls.Add(this.pnlLower);
			resources.ApplyResources(this.pnlInfo, "pnlInfo");
			this.pnlInfo.Name = "pnlInfo";
			// 
			// grpBrowse
			// 
			this.grpBrowse.Controls.Add(this.lblImportBrowse);
			this.grpBrowse.Controls.Add(this.btnBrowse);
			this.grpBrowse.Controls.Add(this.tbxBrowse);
			resources.ApplyResources(this.grpBrowse, "grpBrowse");
			this.grpBrowse.Name = "grpBrowse";
			this.grpBrowse.TabStop = false;
			// 
			// lblImportBrowse
			// 
			this.lblImportBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblImportBrowse, "lblImportBrowse");
			this.lblImportBrowse.Name = "lblImportBrowse";
			// 
			// btnBrowse
			// 
			this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnBrowse.BackColor = System.Drawing.Color.White;
			this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.ForeColor = System.Drawing.Color.White;
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbxBrowse
			// 
			this.tbxBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.tbxBrowse, "tbxBrowse");
			this.tbxBrowse.Name = "tbxBrowse";
			this.tbxBrowse.TextChanged += new System.EventHandler(this.tbxBrowse_TextChanged);
			// 
			// grpSelectPB
			// 
			this.grpSelectPB.Controls.Add(this.rdoExportedPB);
			this.grpSelectPB.Controls.Add(this.rdoOutlookExpress);
			this.grpSelectPB.Controls.Add(this.rdoOutlook);
			this.grpSelectPB.Controls.Add(this.lblImportFromMsg);
			this.grpSelectPB.Controls.Add(this.rdoLotusNotes);
			resources.ApplyResources(this.grpSelectPB, "grpSelectPB");
			this.grpSelectPB.Name = "grpSelectPB";
			this.grpSelectPB.TabStop = false;
			// 
			// rdoExportedPB
			// 
			this.rdoExportedPB.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoExportedPB, "rdoExportedPB");
			this.rdoExportedPB.Name = "rdoExportedPB";
			// 
			// rdoOutlookExpress
			// 
			this.rdoOutlookExpress.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoOutlookExpress, "rdoOutlookExpress");
			this.rdoOutlookExpress.Name = "rdoOutlookExpress";
			// 
			// rdoOutlook
			// 
			this.rdoOutlook.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoOutlook, "rdoOutlook");
			this.rdoOutlook.Name = "rdoOutlook";
			// 
			// lblImportFromMsg
			// 
			this.lblImportFromMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblImportFromMsg, "lblImportFromMsg");
			this.lblImportFromMsg.Name = "lblImportFromMsg";
			// 
			// rdoLotusNotes
			// 
			this.rdoLotusNotes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoLotusNotes, "rdoLotusNotes");
			this.rdoLotusNotes.Name = "rdoLotusNotes";
			// 
			// pnlLower
			// 
			this.pnlLower.Controls.Add(this.btnHelp);
			this.pnlLower.Controls.Add(this.pnlOkCancel);
			resources.ApplyResources(this.pnlLower, "pnlLower");
			this.pnlLower.Name = "pnlLower";
			// 
			// btnHelp
			// 
			this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHelp.BackColor = System.Drawing.Color.White;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.ForeColor = System.Drawing.Color.White;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pnlOkCancel
			// 
			this.pnlOkCancel.Controls.Add(this.btnOk);
			this.pnlOkCancel.Controls.Add(this.btnBack);
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.BackColor = System.Drawing.Color.White;
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ForeColor = System.Drawing.Color.White;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// btnBack
			// 
			this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnBack.BackColor = System.Drawing.Color.White;
			this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.ForeColor = System.Drawing.Color.White;
			this.btnBack.Name = "btnBack";
			this.btnBack.UseVisualStyleBackColor = false;
			// 
			// pnlTopSeparator
			// 
			this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(72)), ((System.Byte)(72)), ((System.Byte)(72)));
			resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
			this.pnlTopSeparator.Name = "pnlTopSeparator";
			// 
			// lblMainLabel
			// 
			this.lblMainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			resources.ApplyResources(this.lblMainLabel, "lblMainLabel");
			this.lblMainLabel.ForeColor = System.Drawing.Color.White;
			this.lblMainLabel.Name = "lblMainLabel";
			// 
			// ImportPhoneBook
			// 
			this.AcceptButton = this.btnOk;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.CancelButton = this.btnBack;
			this.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportPhoneBook";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.mainPanel.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.grpBrowse.ResumeLayout(false);
			this.grpBrowse.PerformLayout();
			this.grpSelectPB.ResumeLayout(false);
			this.pnlLower.ResumeLayout(false);
			this.pnlOkCancel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region methods
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			// The first two sources are limited to CSV files. The other two accept any file.
			if (rdoOutlook.Checked || rdoOutlookExpress.Checked)
			{
				openFileDialog1.Filter = "CSV files (*.csv)|*.csv";
			}
			else
				openFileDialog1.Filter = "All files (*.*)|*.*";

			openFileDialog1.FilterIndex = 1 ;

			// Text changes only on OK. Setting it raises tbxBrowse_TextChanged, which enables Ok
			// when a file name was chosen.
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				tbxBrowse.Text = openFileDialog1.FileName;
			}
			tbxBrowse.Focus();			
		}
		
		/// <summary>
		/// insensitive if no valid data is in the location text box
		/// </summary>
		private void tbxBrowse_TextChanged(object sender, EventArgs e)
		{
			// Only the length is tested, so a path of spaces still enables Ok.
			if (tbxBrowse.Text.Length > 0)
				btnOk.Enabled = true;
			else
				btnOk.Enabled = false;
		}

		/// <summary>
		/// initiates the Help application by calling ShowHelp method on Help class.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			DocumentationList helpList = new DocumentationList(_theDevice);
			string helpFile = helpList.GetDocumentFileName();
			string topic = helpList.GetTopicLink("ImportFaxPhoneBook");
			// A help file and a topic are both required. If either is null, the click does
			// nothing.
			if ((helpFile != null) && (topic != null))
			{
				Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, topic);
			} 
		}

		#endregion
	}
}
