using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit.HPDevice;

using Com.HP.App.HPAppTools; // for ViewProcessor, OOVMessageBox


namespace ZenvaRex {

	/// <summary>
	/// Holds an entry's dirty flag and the group data attached to it.
	/// </summary>
	public class TagEntryInfo {
		private bool _entryDirty;
		private GroupInfo _groupInfo;
		
		public TagEntryInfo (bool entryDirty, GroupInfo groupInfo) {
			_entryDirty = entryDirty;
			_groupInfo = groupInfo;
		}
		
		public bool EntryDirty {
			get { return _entryDirty; }
			set { _entryDirty = value; }
		}
		
		public GroupInfo GroupInfo {
			get { return _groupInfo; }
			set { _groupInfo = value; }
		}
	} // TagEntryInfo
	
	/// <summary>
	/// Holds the array reference as given; changes made through GroupEntryInfo show up in the
	/// caller's array.
	/// </summary>
	public class GroupInfo {
		private int[] _entryInfo;
		private bool _group;
		
		public GroupInfo (bool group, int[] entryInfo) {
			_group = group;
			_entryInfo = entryInfo;
		}
		
		public bool IsGroup {
			get { return _group; }
		}
		
		public int[] GroupEntryInfo {
			get { return _entryInfo; }
		}
	} // GroupInfo
	
	/// <summary>
	/// Sorts phone-book list rows by one column. Set Order to Ascending or Descending before
	/// sorting.
	/// </summary>
	internal class ListViewPhoneBookItemComparer : System.Collections.IComparer{ 
		private PhoneBookColumnNames ColumnToSort;
		private SortOrder OrderOfSort;
		private System.Collections.CaseInsensitiveComparer ObjectCompare;
	
		// Initializes a new instance of the ListViewPhoneBook item class.
		public ListViewPhoneBookItemComparer(){
			ColumnToSort = PhoneBookColumnNames.IdNumber;
			OrderOfSort = SortOrder.None;
			ObjectCompare = new System.Collections.CaseInsensitiveComparer();
		}
	
		// Initializes a new instance of the ListViewPhoneBook item class with sortSpecified column.
		public ListViewPhoneBookItemComparer(PhoneBookColumnNames sortColumn){
			ColumnToSort = sortColumn;
			OrderOfSort = SortOrder.None;
			ObjectCompare = new System.Collections.CaseInsensitiveComparer();
		}
	
		// Compares the two items in a list view.  
		public int Compare(Object x, Object y){
			int compareResult;
			ListViewItem listviewX, listviewY;
	
			// Cast the objects to be compared to ListViewItem objects.
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;
	 
			// Column naumbered 0 is the Speed Dial number column and requires 
			// an integer specific comparison.  Either of the other columns require
			// a string comparison.
			int columnNo = (int)ColumnToSort;

			if (ColumnToSort == PhoneBookColumnNames.IdNumber) { //speed dial fields
				// int.Parse throws FormatException if a speed dial cell is empty or not numeric,
				// so this column must always hold digits.
				int xSpeedDial = int.Parse(listviewX.SubItems[columnNo].Text);
				int ySpeedDial = int.Parse(listviewY.SubItems[columnNo].Text);

				compareResult = ObjectCompare.Compare(xSpeedDial, ySpeedDial);
			} //if - speed dial
			else { //string fields
				string columnStringX = listviewX.SubItems[columnNo].Text;
				string columnStringY = listviewY.SubItems[columnNo].Text;
				compareResult = ObjectCompare.Compare(columnStringX, columnStringY);

				// Empty strings sort after non-empty ones in both directions, because these
				// returns skip the sort-order step below. For example, with Descending, "" still
				// comes after "Ann".
				if (!columnStringX.Equals(string.Empty) && columnStringY.Equals(string.Empty)) {
						return -1;
				}
				else if (columnStringX.Equals(string.Empty) && !columnStringY.Equals(string.Empty)) {
					return 1;
				}
			} //else - string fields
			
			// Calculate correct return values based on object comparison.
			if (OrderOfSort == SortOrder.Ascending){
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending){
				return (-compareResult);
			}
			else{
				// With SortOrder.None every pair compares equal, so the rows are not reordered.
				return 0;
			}

		}
	
		//Gets the parameter indicating column to sort.
		public PhoneBookColumnNames SortColumn {
			get {
				return ColumnToSort;
			}
			set {
				ColumnToSort = value;
			}
		}

		//Gets the parameter indicating sort order.
		public SortOrder Order {
			get {
				return OrderOfSort;
			}
			set {
				OrderOfSort = value;
			}
		}
	} 



	/// <summary>
	/// Dialog that asks for a CSV path and opens the file. The caller gets the open stream through
	/// ExportFileStream.
	/// </summary>
	public class ExportPhoneBook : Form {
		private ClientDevice _theDevice;
		private StringFactory _resourceMgr;
		private FileStream _fileStream;

		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Panel pnlLower;
		private System.Windows.Forms.Panel pnlOkCancel;
		private System.Windows.Forms.Panel pnlTopSeparator;
		private System.Windows.Forms.Label lblMainLabel;
		private System.Windows.Forms.Label lblWhatToDo;
		private OOVButton btnBack;
		private OOVButton btnOk;
		private OOVButton btnBrowse;
		private System.Windows.Forms.TextBox tbxBrowse;
		private GroupBox grpExportFile;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ExportPhoneBook() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// The only way we should have this dialog instantiated is:
		//	- we're vewing an existing PhoneBook
		//	- we're looking at the list device (need the device as a parameter)
		// thus the parameter
		public ExportPhoneBook(ClientDevice device) : this() {
			// The device must hold a ViewProcessor under this key. Only this constructor sets
			// _resourceMgr, which the Finish handler needs for its messages.
			_theDevice = device;
			ViewProcessor vp = (ViewProcessor)_theDevice["ViewProcessor"];
			_resourceMgr = vp.StringFactory;

			WriteStrings(vp.StringFactory);
			// Stays disabled until tbxBrowse gets text.
			btnOk.Enabled = false;
		}

		/// <summary> Paints pretty language-neutral strings for this Users device.</summary>
		private void WriteStrings(StringFactory resourceMgr) {
			// tag pane
			#region tag strings
			Text = resourceMgr.GetString("res_fax_pb_export_to");
			this.AccessibleName = resourceMgr.GetString("res_fax_pb_export_to");
			lblMainLabel.Text = resourceMgr.GetString("res_fax_pb_export_to");
			lblMainLabel.AccessibleName = resourceMgr.GetString("res_fax_pb_export_to");
			lblWhatToDo.Text = resourceMgr.GetString("res_fax_pb_export_to_desc");
			lblWhatToDo.AccessibleName = resourceMgr.GetString ("res_508_fax_pb_export_to_desc");
			btnBrowse.Text = resourceMgr.GetString("res_browse_btn");
			btnBrowse.AccessibleName = resourceMgr.GetString("res_Browse");
			btnBack.Text = resourceMgr.GetString("res_fax_pb_select_import_export_back");
			btnBack.AccessibleName = resourceMgr.GetString("res_508_fax_pb_select_import_export_back");
			btnOk.Text = resourceMgr.GetString("res_Finish_HK_F");
			btnOk.AccessibleName = resourceMgr.GetString("res_Finish");
			#endregion // tag strings
		}

		// Open property for getting the opened export file stream outside of this instance.
	    public FileStream ExportFileStream{
	        // Null until Finish opens the file. Dispose does not close this stream, so it stays
	        // usable after the form closes.
	        get{
	            return _fileStream;
	        }
	    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportPhoneBook));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.grpExportFile = new System.Windows.Forms.GroupBox();
			this.btnBrowse = new Com.HP.App.HPAppTools.OOVButton();
			this.lblWhatToDo = new System.Windows.Forms.Label();
			this.tbxBrowse = new System.Windows.Forms.TextBox();
			this.pnlLower = new System.Windows.Forms.Panel();
			this.pnlOkCancel = new System.Windows.Forms.Panel();
			this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
			this.btnBack = new Com.HP.App.HPAppTools.OOVButton();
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
			this.grpExportFile.Controls.Add(this.btnBrowse);
			this.grpExportFile.Controls.Add(this.lblWhatToDo);
			this.grpExportFile.Controls.Add(this.tbxBrowse);
			resources.ApplyResources(this.grpExportFile, "grpExportFile");
			this.grpExportFile.Name = "grpExportFile";
			this.grpExportFile.TabStop = false;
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
			this.btnBrowse.Click += new System.EventHandler(this.OnBrowseButtonClick);
			// 
			// lblWhatToDo
			// 
			this.lblWhatToDo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblWhatToDo, "lblWhatToDo");
			this.lblWhatToDo.Name = "lblWhatToDo";
			// 
			// tbxBrowse
			// 
			this.tbxBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.tbxBrowse, "tbxBrowse");
			this.tbxBrowse.Name = "tbxBrowse";
			this.tbxBrowse.TextChanged += new System.EventHandler(this.tbxBrowse_TextChanged);
			// 
			// pnlLower
			// 
			this.pnlLower.Controls.Add(this.pnlOkCancel);
			resources.ApplyResources(this.pnlLower, "pnlLower");
			this.pnlLower.Name = "pnlLower";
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
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ForeColor = System.Drawing.Color.White;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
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
			// ExportPhoneBook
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
			this.Name = "ExportPhoneBook";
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

// event handlers
		private void OnBrowseButtonClick(object sender, System.EventArgs e) {
			using (SaveFileDialog saveFileDialog1 = new SaveFileDialog()) {
 
				saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
				saveFileDialog1.FilterIndex = 1;
 
				// If the user cancels, the typed path is kept.
				if(saveFileDialog1.ShowDialog() == DialogResult.OK) {
					tbxBrowse.Text = saveFileDialog1.FileName;
				}
			}
			
			tbxBrowse.Focus();
		}

        // Try to open the file for writing.
        // If success, generate .csv file & write thenew file to it.  Exit this form.
        // If not, give alert and stay in this dialogs
		private void OnOkButtonClick(object sender, System.EventArgs e) {

			/* --- for valid Open File Name --- */
            // If file name is empty, exit immediately.
			if (tbxBrowse.Text == null || tbxBrowse.Text.Equals(String.Empty)){
				string caption = _resourceMgr.GetString("res_HPToolboxFX");
				string message = _resourceMgr.GetString("res_fax_pb_export_enter_filename");
				OOVMessageBox.Show(caption, message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Hand);
    			tbxBrowse.Focus(); // set focus back to the tbxBrowse box		
				this.DialogResult = DialogResult.None;	// stay in this dialog
				return;
			}
			/* --- END: for valid Open File Name --- */

			/* --- try to open the file --- */
			if (_fileStream == null) {
				// A stream that is already open is kept, so this block opens the file at most once
				// per dialog.
				string filename = tbxBrowse.Text;
				// The folder is made inside the try, so a folder that cannot be made is reported too.
				try {
					// 1. create the directory if it didnt exist
					if(filename.Contains(@"\")){
						// For example, "C:\exports\book" gives "C:\exports". Only backslashes are
						// looked for, so a path using only "/" creates no folder.
						string dirName = filename.Substring(0,filename.LastIndexOf(@"\"));
						Directory.CreateDirectory(dirName);		// create directory if it doesnt already exist; throws exception if fileName has funky invalid chars in it (ex."@")
					}
					// 2. Make sure .csv is in the file name
					if (!filename.EndsWith(".csv")){
					// The extension is added after the folder is made. The check is case-sensitive, so
					// "book.CSV" becomes "book.CSV.csv".
					filename = filename + ".csv";
					}

					// 3. try to open the file, throw an exception if it can't be done
					// Create is a factory method that returns a new file or error
					_fileStream = File.Create(filename);
				}
				catch (UnauthorizedAccessException exc) {
                    // Note! this exception can be thrown if the filepath isnt valid too!
					DebugOutput.WriteLine("ExportPhoneBook.OnOkButtonClick(): unauthorized file access: {0}", 1, new object[] { exc.Message });
					string caption = _resourceMgr.GetString("res_HPToolboxFX");
					string message = _resourceMgr.GetString("res_err_no_file_permission");
					OOVMessageBox.Show(caption,message,OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Hand);
    				tbxBrowse.Focus(); // set focus back to the tbxBrowse box		
					// btnOk carries no DialogResult, so the dialog stays open after the warning.
					this.DialogResult = DialogResult.None;	// stay in this dialog
				} // UnauthorizedAccessException
				catch (Exception exc) {
					// Any other failure gets the same permission message.
					DebugOutput.WriteLine("ExportPhoneBook.OnOkButtonClick(): problem with FileStream: {0}", 5, new object[] { exc.Message });
					string caption = _resourceMgr.GetString("res_HPToolboxFX");
					string message = _resourceMgr.GetString("res_err_no_file_permission");
					OOVMessageBox.Show(caption,message,OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Hand);
    				tbxBrowse.Focus(); // set focus back to the tbxBrowse box		
					this.DialogResult = DialogResult.None;	// stay in this dialog
				} // Exception
			} // if: _fileStream dictry
			/* --- END: try to open the file --- */
			if (_fileStream != null)
				this.DialogResult = DialogResult.OK;
		}

		private void tbxBrowse_TextChanged(object sender, System.EventArgs e) {
			// ok button should be disabled until the user puts something in the filename box
			if ( tbxBrowse.Text.Length > 0 ) {
				btnOk.Enabled = true;
			} else {
				btnOk.Enabled = false;
			}

		}	// tbxBrowse_TextChanged
		
	}	// ExportPhoneBook
}
