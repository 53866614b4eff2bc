/*
 * Shows a device's blocked-fax list as a two-column list view of name and fax number, lets the
 * user add, edit and remove rows locally, and sends the whole list back to the device on Apply.
 * The list is read through a fax block list mapper taken from the device's XmlObjectManager, both
 * at construction and in RefreshSettings, and is written through a fresh settable mapper on Apply.
 * The enabled state of the Apply button doubles as the unsaved-changes flag: list edits set it,
 * while loading, refreshing and a successful write clear it, and SwitchToNextPage reads it. The
 * page can also print the list across several pages and open a help topic.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML;
using TMGDevelopment.Windows.Forms;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.HPXML.Mapper;
using HPLaserJet;

namespace ZenvaRex
{
    #region Class: FaxBlockCSID
    /// <summary>
    /// A Control class for managing the Blocking fax number page.
    /// </summary>
    public class FaxBlockCSID : UserControl, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
    {
        #region Fields
        private StringFactory _resourceMgr;
        private ClientDevice _theDevice;
        /// <summary>
        /// Only the constructor stores a device error here; Apply clears it and otherwise reports
        /// failures directly through checkForError.
        /// </summary>
        private string _error = null;	// Stores error to pass to parent View
        /// <summary>
        /// Index of the next list row to print, carried from one printed page to the next; zero
        /// means printing starts from the first row.
        /// </summary>
        private int listViewRowCount;
        /// <summary>
        /// Vertical print position handed to the list printer; it is reset for each page and
        /// updated when the list finishes.
        /// </summary>
        private int currentPrinterLineLocation;
        /// <summary>
        /// Mapper the list view is filled from, replaced by RefreshSettings when the device is
        /// connected; Apply does not write through it but asks for a new settable mapper.
        /// </summary>
        private FaxBlockListElementMapper _faxBlockListElementMapper;
        private PrintDialog printDialog;
        private TMGDevelopment.Windows.Forms.PrintForm printForm;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlApplyButton;
        private System.Windows.Forms.Panel pnlBlockFax;
        private OOVButton btnAdd;
        private System.Windows.Forms.TextBox txtFaxID;
        private System.Windows.Forms.Label lblFaxID;
        private OOVButton btnRemove;
        private OOVButton btnApply;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel pnlNameFaxID;
        private System.Windows.Forms.Panel pnlAddBlockFaxHeader;
        private System.Windows.Forms.Label lblAddBlockFaxHeader;
        private System.Windows.Forms.Panel pnlBlockFaxListHeader;
        private System.Windows.Forms.Label lblBlockFaxListHeader;
        private System.Windows.Forms.Panel pnlBlockFaxList;
        private RTLListView lstBlockFaxes;
        private System.Windows.Forms.ColumnHeader blockFaxNameColumn;
        private System.Windows.Forms.ColumnHeader blockFaxIDColumn;
        private System.Windows.Forms.GroupBox grpLine;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Panel pnlDescription;
        private OOVButton btnUpdate;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.ColumnHeader clmFaxID;
        private System.ComponentModel.IContainer components;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public FaxBlockCSID()
        {
            // Builds the controls only; without the device constructor, _theDevice and
            // _resourceMgr stay unset and the data-driven methods cannot run.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the fax blocking page.
        /// </summary>
        /// <param name="device">The ClientDevice from which the configuration data should be read.</param>
        public FaxBlockCSID(ClientDevice device) : this()
        {
            // The device must supply "ViewProcessor" and "XmlObjectManager" entries, because both
            // are cast and used without checks.
            _theDevice = device;
            ViewProcessor viewProcessor = (ViewProcessor)_theDevice["ViewProcessor"];
            _resourceMgr = viewProcessor.StringFactory;
            XmlObjectManager xmlObjectManager = (XmlObjectManager)_theDevice["XmlObjectManager"];
            
            // When the device is disconnected or fax is disabled, the list is left empty and the
            // labels untranslated; the view manager learns why through RetrieveError.
            if (xmlObjectManager.IsDeviceConnected)
            {
                _faxBlockListElementMapper = (FaxBlockListElementMapper)xmlObjectManager.GetUiElementMapper("FaxBlockListElementMapper");

                if (_faxBlockListElementMapper.IsFaxEnabled)
                {
                    WriteStrings(_resourceMgr);
                    SetBlockFaxList();
                    // Nothing is selected and nothing is changed yet, so Update, Remove and Apply
                    // start disabled until a selection or edit enables them.
                    btnUpdate.Enabled = false;
                    btnRemove.Enabled = false;
                    btnApply.Enabled = false;
                    // The fax ID box accepts no more characters than the device allows for a
                    // blocked number.
                    txtFaxID.MaxLength = _faxBlockListElementMapper.BlockedFaxNumberStringLength;
                    // Must follow SetBlockFaxList, which guarantees the two columns that
                    // SetColumnWidths divides by.
                    SetColumnWidths();
                }
                else
                {
                    _error = "700";	// Fax Not Configured ... special code for our ViewManager to filter
                }
            }
            else
                _error = xmlObjectManager.CurrentResponseCode;
        }
        #endregion Constructors

        #region Write Language specific strings
        /// <summary>
        /// This method is intended to write language specific text on to
        /// various controls its the page.
        /// </summary>
        /// <param name="resourceMgr">the resource manager which returns the language specific strings</param>
        private void WriteStrings(StringFactory resourceMgr)
        {
            // field initialization
            lblAddBlockFaxHeader.Text = resourceMgr.GetString("res_Add_Block_Fax_Info");
            // Headers and the description reuse their visible text as the accessible name, while
            // the input labels and buttons take separate res_508 keys.
            lblAddBlockFaxHeader.AccessibleName = resourceMgr.GetString("res_Add_Block_Fax_Info");
            lblDescription.Text = resourceMgr.GetString("res_fax_block_fax_desc");
            lblDescription.AccessibleName = resourceMgr.GetString("res_fax_block_fax_desc");
            lblName.Text = resourceMgr.GetString("res_fax_update_block_fax_name");
            lblName.AccessibleName = resourceMgr.GetString("res_508_fax_update_block_fax_name");
            lblFaxID.Text = resourceMgr.GetString("res_fax_block_fax_faxid_csid");
            lblFaxID.AccessibleName = resourceMgr.GetString("res_508_fax_block_fax_faxid_csid");
            btnAdd.Text = resourceMgr.GetString("res_fax_pb_add_individual");
            btnAdd.AccessibleName = resourceMgr.GetString("res_508_fax_pb_add_individual");
            lblBlockFaxListHeader.Text = resourceMgr.GetString("res_fax_block_fax_list");
            lblBlockFaxListHeader.AccessibleName = resourceMgr.GetString("res_fax_block_fax_list");
            btnUpdate.Text = resourceMgr.GetString("res_fax_pb_update");
            btnUpdate.AccessibleName = resourceMgr.GetString("res_508_fax_pb_update");
            btnRemove.Text = resourceMgr.GetString("res_fax_block_fax_remove");
            btnRemove.AccessibleName = resourceMgr.GetString("res_508_fax_block_fax_remove");
            btnApply.Text = resourceMgr.GetString("res_Button_Apply");
            btnApply.AccessibleName = resourceMgr.GetString("res_508_Button_Apply");
        }
        #endregion Write Language specific strings

        #region Block Fax List Methods
        /// <summary>
        /// Rebuilds the list view from the current mapper's entries, one row per entry with the
        /// name as the first cell and the fax number as the sub-item, so any unapplied local edits
        /// are discarded.
        /// </summary>
        private void SetBlockFaxList()
        {
            //Capture the column widths
            int nameItemWidth = lstBlockFaxes.Columns[0].Width;
            int blockedFaxIDWidth = lstBlockFaxes.Columns[1].Width;

            // ListView.Clear removes columns as well as items, so the widths are captured
            // beforehand and the two columns are re-added with them.
            lstBlockFaxes.Clear();

            // Set the saved column widths
            lstBlockFaxes.Columns.Add("Item", nameItemWidth, HorizontalAlignment.Left);
            // The column titles are not shown, since the header style is None; column index 1
            // holds the fax number that Add, Update and Apply read.
            lstBlockFaxes.Columns.Add("Value", blockedFaxIDWidth, HorizontalAlignment.Left);

            foreach (BlockedFaxEntry blockedFaxEntry in _faxBlockListElementMapper.BlockedFaxEntries)
            {
                ListViewItem item = new ListViewItem(blockedFaxEntry.Name);
                item.SubItems.Add(blockedFaxEntry.FaxNumber);
                lstBlockFaxes.Items.Add(item);
            }
        }

        /// <summary>
        /// Splits the list width evenly across the columns using integer division; for example, a
        /// width of 401 with two columns gives each column 200, leaving one pixel unused.
        /// </summary>
        private void SetColumnWidths()
        {
            int columnWidth = lstBlockFaxes.Width / lstBlockFaxes.Columns.Count;
            foreach (ColumnHeader column in lstBlockFaxes.Columns)
            {
                column.Width = columnWidth;
            }
        }
        #endregion

        #region Event Handler Methods
        /// <summary>
        /// Adds one row from the name and fax ID boxes after three checks in order: the list must
        /// have fewer than 30 rows, the fax ID must not already be listed, and both boxes must be
        /// non-empty.
        /// </summary>
        private void OnAddButtonClick(object sender, System.EventArgs e)
        {
            if (lstBlockFaxes.Items.Count < 30)
            {
                bool faxEntryAlreadyExists = false;
                foreach (ListViewItem item in lstBlockFaxes.Items)
                {
                    // Duplicates are matched only on the fax number, as exact text: with "5551234"
                    // listed, "555 1234" is accepted as a new entry, while a different name with
                    // "5551234" is refused.
                    if (item.SubItems[1].Text.Equals(txtFaxID.Text))
                    {
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_add_block_fax_already_exists"),  OOVMessageBoxButtons.OK,  OOVMessageBoxImageType.Warning);
                        faxEntryAlreadyExists = true;
                        break;
                    }
                }
                // On success the boxes are cleared for the next entry and Apply is enabled to mark
                // the unsaved change.
                if (faxEntryAlreadyExists == false && txtName.Text != null && !txtName.Text.Equals(String.Empty) && txtFaxID.Text != null && !txtFaxID.Text.Equals(String.Empty))
                {
                    ListViewItem item = new ListViewItem(txtName.Text);
                    item.SubItems.Add(txtFaxID.Text);                    
                    lstBlockFaxes.Items.Add(item);
                    txtFaxID.Clear();
                    txtName.Clear();
                    txtName.Focus();
                    btnApply.Enabled = true;
                }
                else if (!faxEntryAlreadyExists)
                {
                    // When both boxes are empty only the name warning appears, since the name is
                    // checked first.
                    if (txtName.Text == null || txtName.Text.Equals(String.Empty))
                    {
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_update_block_fax_noname"),  OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                        txtName.Focus();
                    }
                    else if (txtFaxID.Text == null || txtFaxID.Text.Equals(String.Empty))
                    {
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_update_block_fax_nofaxid"),  OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
                        txtFaxID.Focus();
                    }
                }
            }
            else
            {
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_block_fax_limit_exceeded"),  OOVMessageBoxButtons.OK,  OOVMessageBoxImageType.Information);
            }
        }

        private void OnUpdateButtonClick(object sender, System.EventArgs e)
        {
            UpdateEntry();
            txtName.Focus();
        }

        /// <summary>
        /// Opens the edit dialog once for each selected row in turn, so a double-click or key press
        /// with several rows selected edits them one after another, and with no selection nothing
        /// happens. A row changes, and Apply is enabled, only when its dialog returns OK. The
        /// dialog also receives the list view itself.
        /// </summary>
        private void UpdateEntry()
        {
            foreach (ListViewItem item in lstBlockFaxes.SelectedItems)
            {
                string name = item.SubItems[0].Text;
                string faxID = item.SubItems[1].Text;
                UpdateBlockFaxEntry updateBlockFaxEntry = new UpdateBlockFaxEntry(_theDevice, lstBlockFaxes, name, faxID);
                try
                {
                    if (updateBlockFaxEntry.ShowDialog() == DialogResult.OK)
                    {
                        item.SubItems[0].Text = updateBlockFaxEntry.BlockFaxName;
                        item.SubItems[1].Text = updateBlockFaxEntry.BlockFaxID;
                        btnApply.Enabled = true;
                    }
                }
                finally
                {
                    if (updateBlockFaxEntry != null)
                    {
                        // Each dialog is disposed in the finally block even when showing it
                        // throws.
                        updateBlockFaxEntry.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Asks once for confirmation, with singular or plural wording, then removes every selected
        /// row; with nothing selected the result stays None and nothing is removed.
        /// </summary>
        private void OnRemoveButtonClick(object sender, System.EventArgs e)
        {
            int selectedCount = lstBlockFaxes.SelectedItems.Count;
            DialogResult dlgResult = DialogResult.None;
            if (selectedCount == 1)
            {
                dlgResult = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_pb_delete_item"),  OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
            }
            else if (selectedCount > 1)
            {
                dlgResult = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_fax_pb_delete_items"),  OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
            }
            if (dlgResult == DialogResult.Yes)
            {
                // Walks from the last selected position to the first so that removing a row does
                // not shift the positions still to be visited.
                for (int i = lstBlockFaxes.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    lstBlockFaxes.SelectedItems[i].Remove();
                }
                btnApply.Enabled = true;
            }
            txtName.Focus();
        }

        /// <summary>
        /// Writes the whole list view to the device as one collective set, so rows removed locally
        /// are simply absent from what is sent.
        /// </summary>
        private void OnApplyButtonClick(object sender, System.EventArgs e)
        {
            // reset our error
            _error = null;

            XmlObjectManager xmlObjectManager = (XmlObjectManager)_theDevice["XmlObjectManager"];
            if (xmlObjectManager.IsDeviceConnected)
            {
                // A new settable mapper is requested for the write instead of reusing the one the
                // list was loaded from.
                FaxBlockListElementMapper faxBlockListElementMapper = (FaxBlockListElementMapper) xmlObjectManager.GetNewSettableUiElementMapper("FaxBlockListElementMapper");
                if (faxBlockListElementMapper.IsFaxEnabled)
                {
                    foreach (ListViewItem item in lstBlockFaxes.Items)
                    {
                        string name = item.SubItems[0].Text;
                        string faxID = item.SubItems[1].Text;
                        faxBlockListElementMapper.SetBlockedFaxEntry(new BlockedFaxEntry(name, faxID));
                    }
                    faxBlockListElementMapper.WriteSettings(XmlObjectManager.SetType.COLLECTIVE);
                    bool errorHandled = false;
                    // A "401" response code after the write is handled as a rejected password: the
                    // user is prompted, with the box prefilled with the current password, and the
                    // write repeats with the new one until it stops returning 401 or the user
                    // cancels.
                    while(xmlObjectManager.CurrentResponseCode!=null && xmlObjectManager.CurrentResponseCode.Equals("401"))
                    {
                        using (PasswordForm pf = new PasswordForm(_theDevice))
                        {
                            pf.Password = xmlObjectManager.Password;
                            if (pf.ShowDialog() == DialogResult.OK)
                            {
                                xmlObjectManager.Password = pf.Password;
                                faxBlockListElementMapper.WriteSettings(XmlObjectManager.SetType.COLLECTIVE);
                            }
                            else
                            {
                                // Cancelling stops the retries and skips the final error check, so
                                // Apply stays enabled and the changes remain marked as unsaved.
                                errorHandled=true;
                                break;
                            }
                        }
                        if (xmlObjectManager.CurrentResponseCode!=null && xmlObjectManager.CurrentResponseCode.Equals("401"))
                        {
                            // Shown after each retry that still fails, before the loop prompts
                            // again.
                            OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_invalid_pw_entry"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                        }
                    }
                    // Apply is disabled only when no error code remains, which marks the list as
                    // saved for SwitchToNextPage.
                    if (!errorHandled && checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_Junk_Faxes")) == true)
                        btnApply.Enabled = false;
                }
                else
                {
                    checkForError("700" /* 700 is our error code for Fax Not Configured */,_theDevice.ModelName, _resourceMgr.GetString("res_Junk_Faxes"));
                }
            }
            else
            {
                checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_Junk_Faxes"));
            }
        }

        /// <summary>
        /// Update needs exactly one selected row and Remove needs at least one; with no selection
        /// both are disabled.
        /// </summary>
        private void lstBlockFaxes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstBlockFaxes.SelectedItems.Count > 0)
            {
                if (lstBlockFaxes.SelectedItems.Count == 1)
                    btnUpdate.Enabled = true;
                else
                    btnUpdate.Enabled = false;
                btnRemove.Enabled = true;
            }
            else
            {
                btnUpdate.Enabled = false;
                btnRemove.Enabled = false;
            }
        }

        private void lstBlockFaxes_DoubleClick(object sender, System.EventArgs e)
        {
            UpdateEntry();
        }

        private void lstBlockFaxes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter or space on the list opens the edit dialog, and the key is marked handled so
            // the list view does not process it too.
            if (e.KeyChar == '\r' || e.KeyChar == ' ')
            {
                UpdateEntry();
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method checks for errors from the device
        /// </summary>
        /// <param name="error"></param>
        /// <param name="modelName"></param>
        /// <param name="successMessage"></param>
        private bool checkForError(string error, string modelName, string successMessage)
        {
            // A null or empty code counts as success and returns true; any other code must parse
            // as an integer, is shown and logged through ErrorManager, and returns false. The
            // success message argument is not used here.
            if (error != null && !error.Equals(String.Empty))
            {
                ErrorManager.ShowAndLogError(Int32.Parse(error), modelName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method is used by the view manager to ask the control
        /// to refresh its settings.
        /// </summary>
        public void RefreshSettings()
        {
            // Reloads from the device and resets the buttons; unlike the constructor, it reports
            // problems immediately instead of storing them for RetrieveError.
            XmlObjectManager xmlObjectManager = (XmlObjectManager)_theDevice["XmlObjectManager"];
            if (xmlObjectManager.IsDeviceConnected)
            {
                _faxBlockListElementMapper = (FaxBlockListElementMapper)xmlObjectManager.GetUiElementMapper("FaxBlockListElementMapper");

                if (_faxBlockListElementMapper.IsFaxEnabled)
                {
                    SetBlockFaxList();
                    btnUpdate.Enabled = false;
                    btnRemove.Enabled = false;
                    btnApply.Enabled = false;
                }
                else
                {
                    checkForError("700"/* 700 is our error code for Fax Not Configured */,_theDevice.ModelName, _resourceMgr.GetString("res_Junk_Faxes"));
                }
            }
            else
            {
                checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_Junk_Faxes"));
            }
        }

        public bool SupportsHelp
        {
            get
            {
                ViewProcessor viewProcessor = (ViewProcessor)_theDevice["ViewProcessor"];
                // Help is reported as supported when the view processor has no "SupportsHelp"
                // value; otherwise its stored boolean decides.
                return !viewProcessor.ValueList.ContainsKey("SupportsHelp") || (bool)viewProcessor.ValueList["SupportsHelp"];
            }
        }

        /// <summary>
        /// DisplayHelp
        /// </summary>
        public void DisplayHelp()
        {
            // If the documentation file or the "FaxBlocking" topic cannot be found, the method
            // returns without showing anything.
            DocumentationList dl = new DocumentationList(_theDevice);
            string filename = dl.GetDocumentFileName();
            string topicID = dl.GetTopicLink("FaxBlocking");

            // bring up the help
            if (filename != null && topicID != null)
                Help.ShowHelp(this, filename, HelpNavigator.TopicId, topicID);
        }

        /// <summary>
        /// PrintPage
        /// </summary>
        public void PrintPage()
        {
            // Printing starts only when the user confirms the print dialog, and any exception from
            // Print is logged and reported instead of propagating.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // A StandardPrintController prints without the default progress dialog.
                printDocument.PrintController = new StandardPrintController();
                printDocument.PrinterSettings = printDialog.PrinterSettings;
                try
                {
                    printDocument.Print();
                }
                catch (Exception e)
                {
                    // A printing failure is logged and shown to the user.
                    DebugOutput.WriteLine("FaxBlockCSID.PrintPage(): {0}", DebugOutput.TraceLevel.Error, e.Message);
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_print_failed"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                }
            }
        }

        /// <summary>
        /// Each page draws the header first, then the list starting at a fixed vertical offset
        /// below it.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics graphics = e.Graphics;
            PrintHeader(graphics);
            // Reset on every page, so a continued list restarts at the same height under the
            // header.
            currentPrinterLineLocation = 85;
            PrintFaxBlockingControl(e);
        }

        private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// This method prints image, title for the CSID fax blocking page .
        /// </summary>
        /// <param name="g"></param>
        private void PrintHeader(Graphics g)
        {
            PrintHeader header = new PrintHeader(_resourceMgr.GetString("res_Junk_Faxes"));
            header.DrawHeader(g);
        }

        /// <summary>
        /// This method is used to print fax blocking list control.
        /// </summary>
        /// <param name="e"></param>
        private void PrintFaxBlockingControl(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The list printer starts at listViewRowCount; when it reports done, the count returns
            // to zero for the next print job, otherwise it records where the next page resumes.
            ListViewPrinter lvp = new ListViewPrinter(lstBlockFaxes, printDocument, listViewRowCount, _resourceMgr.GetString("res_fax_block_fax_list"), e, currentPrinterLineLocation);
            bool done = lvp.DrawListView();
            if (done)
            {
                listViewRowCount = 0;
                currentPrinterLineLocation = lvp.currentPrinterLineLocation;
            }
            else
            {
                listViewRowCount = lvp.rowCount;
            }

        }
        #endregion Event Handler Methods

        #region Get SwitchView State
        /// <summary>
        /// To avoid displaying unsaved changes page is allowed to switch.
        /// </summary>
        /// <returns>returns boolen.</returns>
        public bool SwitchToNextPage()
        {
            // An enabled Apply button means the list has edits not yet written, and answering No
            // keeps the user on the page.
            if (btnApply.Enabled)
            {
                DialogResult dr = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_page_changes_not_saved"),
                    OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);
                if (dr == DialogResult.No) return false;
            }
            return true;
        }
        #endregion Get SwitchView State

        #region Return Error
        /// <summary>
        /// This method returns the errors to the view manager. This is implemented as per 
        /// the interface IDeviceError.
        /// </summary>
        /// <returns>returns error as a string</returns>
        public string RetrieveError()
        {
            // Null once Apply has run or when the page loaded without a device error; "700" when
            // fax is disabled; otherwise the connection's response code from construction.
            return _error;
        }
        #endregion Return Error

        #region Windows Control Constructor
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container holds the image list and print form, which are created with
            // it.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxBlockCSID));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlApplyButton = new System.Windows.Forms.Panel();
            this.btnApply = new OOVButton();
            this.pnlBlockFax = new System.Windows.Forms.Panel();
            this.btnUpdate = new OOVButton();
            this.grpLine = new System.Windows.Forms.GroupBox();
            this.pnlBlockFaxList = new System.Windows.Forms.Panel();
            this.lstBlockFaxes = new Com.HP.App.HPAppTools.RTLListView();
            this.pnlBlockFaxListHeader = new System.Windows.Forms.Panel();
            this.lblBlockFaxListHeader = new System.Windows.Forms.Label();
            this.pnlNameFaxID = new System.Windows.Forms.Panel();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnAdd = new OOVButton();
            this.txtFaxID = new System.Windows.Forms.TextBox();
            this.lblFaxID = new System.Windows.Forms.Label();
            this.btnRemove = new OOVButton();
            this.pnlAddBlockFaxHeader = new System.Windows.Forms.Panel();
            this.lblAddBlockFaxHeader = new System.Windows.Forms.Label();
            this.blockFaxNameColumn = new System.Windows.Forms.ColumnHeader();
            this.blockFaxIDColumn = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmFaxID = new System.Windows.Forms.ColumnHeader();
            this.mainPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlApplyButton.SuspendLayout();
            this.pnlBlockFax.SuspendLayout();
            this.pnlBlockFaxList.SuspendLayout();
            this.pnlBlockFaxListHeader.SuspendLayout();
            this.pnlNameFaxID.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            this.pnlAddBlockFaxHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.pnlBlockFax);
            this.mainPanel.Controls.Add(this.pnlAddBlockFaxHeader);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlApplyButton);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlApplyButton
            // 
            this.pnlApplyButton.Controls.Add(this.btnApply);
            resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
            this.pnlApplyButton.Name = "pnlApplyButton";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.OnApplyButtonClick);
            // 
            // pnlBlockFax
            // 
            this.pnlBlockFax.Controls.Add(this.btnUpdate);
            this.pnlBlockFax.Controls.Add(this.grpLine);
            this.pnlBlockFax.Controls.Add(this.pnlBlockFaxList);
            this.pnlBlockFax.Controls.Add(this.pnlBlockFaxListHeader);
            this.pnlBlockFax.Controls.Add(this.pnlNameFaxID);
            this.pnlBlockFax.Controls.Add(this.btnRemove);
            resources.ApplyResources(this.pnlBlockFax, "pnlBlockFax");
            this.pnlBlockFax.Name = "pnlBlockFax";
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BackColor = System.Drawing.Color.White;
            this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdate.ForeColor = System.Drawing.Color.White;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.OnUpdateButtonClick);
            // 
            // grpLine
            // 
            resources.ApplyResources(this.grpLine, "grpLine");
            this.grpLine.Name = "grpLine";
            this.grpLine.TabStop = false;
            // 
            // pnlBlockFaxList
            // 
            this.pnlBlockFaxList.Controls.Add(this.lstBlockFaxes);
            resources.ApplyResources(this.pnlBlockFaxList, "pnlBlockFaxList");
            this.pnlBlockFaxList.Name = "pnlBlockFaxList";
            // 
            // lstBlockFaxes
            // 
            this.lstBlockFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lstBlockFaxes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstBlockFaxes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmName,
            this.clmFaxID});
            resources.ApplyResources(this.lstBlockFaxes, "lstBlockFaxes");
            this.lstBlockFaxes.FullRowSelect = true;
            this.lstBlockFaxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstBlockFaxes.HideSelection = false;
            this.lstBlockFaxes.Name = "lstBlockFaxes";
            this.lstBlockFaxes.UseCompatibleStateImageBehavior = false;
            this.lstBlockFaxes.View = System.Windows.Forms.View.Details;
            this.lstBlockFaxes.DoubleClick += new System.EventHandler(this.lstBlockFaxes_DoubleClick);
            this.lstBlockFaxes.SelectedIndexChanged += new System.EventHandler(this.lstBlockFaxes_SelectedIndexChanged);
            this.lstBlockFaxes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstBlockFaxes_KeyPress);
            // 
            // pnlBlockFaxListHeader
            // 
            this.pnlBlockFaxListHeader.Controls.Add(this.lblBlockFaxListHeader);
            resources.ApplyResources(this.pnlBlockFaxListHeader, "pnlBlockFaxListHeader");
            this.pnlBlockFaxListHeader.Name = "pnlBlockFaxListHeader";
            // 
            // lblBlockFaxListHeader
            // 
            this.lblBlockFaxListHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblBlockFaxListHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblBlockFaxListHeader, "lblBlockFaxListHeader");
            this.lblBlockFaxListHeader.ForeColor = System.Drawing.Color.White;
            this.lblBlockFaxListHeader.Name = "lblBlockFaxListHeader";
            // 
            // pnlNameFaxID
            // 
            this.pnlNameFaxID.Controls.Add(this.pnlDescription);
            this.pnlNameFaxID.Controls.Add(this.txtName);
            this.pnlNameFaxID.Controls.Add(this.lblName);
            this.pnlNameFaxID.Controls.Add(this.btnAdd);
            this.pnlNameFaxID.Controls.Add(this.txtFaxID);
            this.pnlNameFaxID.Controls.Add(this.lblFaxID);
            resources.ApplyResources(this.pnlNameFaxID, "pnlNameFaxID");
            this.pnlNameFaxID.Name = "pnlNameFaxID";
            // 
            // pnlDescription
            // 
            this.pnlDescription.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlDescription, "pnlDescription");
            this.pnlDescription.Name = "pnlDescription";
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtName
            // 
            this.txtName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            this.lblName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // txtFaxID
            // 
            this.txtFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtFaxID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtFaxID, "txtFaxID");
            this.txtFaxID.Name = "txtFaxID";
            // 
            // lblFaxID
            // 
            this.lblFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblFaxID, "lblFaxID");
            this.lblFaxID.Name = "lblFaxID";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BackColor = System.Drawing.Color.White;
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemove.ForeColor = System.Drawing.Color.White;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveButtonClick);
            // 
            // pnlAddBlockFaxHeader
            // 
            this.pnlAddBlockFaxHeader.Controls.Add(this.lblAddBlockFaxHeader);
            resources.ApplyResources(this.pnlAddBlockFaxHeader, "pnlAddBlockFaxHeader");
            this.pnlAddBlockFaxHeader.Name = "pnlAddBlockFaxHeader";
            // 
            // lblAddBlockFaxHeader
            // 
            this.lblAddBlockFaxHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblAddBlockFaxHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblAddBlockFaxHeader, "lblAddBlockFaxHeader");
            this.lblAddBlockFaxHeader.ForeColor = System.Drawing.Color.White;
            this.lblAddBlockFaxHeader.Name = "lblAddBlockFaxHeader";
            // 
            // blockFaxNameColumn
            // 
            resources.ApplyResources(this.blockFaxNameColumn, "blockFaxNameColumn");
            //
            // blockFaxIDColumn
            //
            resources.ApplyResources(this.blockFaxIDColumn, "blockFaxIDColumn");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            // 
            // FaxBlockCSID
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "FaxBlockCSID";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlApplyButton.ResumeLayout(false);
            this.pnlBlockFax.ResumeLayout(false);
            this.pnlBlockFaxList.ResumeLayout(false);
            this.pnlBlockFaxListHeader.ResumeLayout(false);
            this.pnlNameFaxID.ResumeLayout(false);
            this.pnlNameFaxID.PerformLayout();
            this.pnlDescription.ResumeLayout(false);
            this.pnlAddBlockFaxHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
        #endregion Windows Control Constructor

    } // Class-FaxBlockCSID
    #endregion Class: FaxBlockCSID
} // End of Namespace ZenvaRex
