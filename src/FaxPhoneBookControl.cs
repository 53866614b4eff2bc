/*
 * Shows a device's fax phone book as a fixed set of speed-dial rows in a list view, lets the user
 * edit it locally and writes it back to the device on Apply. Rows are loaded from the phone book
 * element mapper. Add, update, delete, move, group and merge operations then change only each
 * row's text and its Tag, a TagEntryInfo that holds a dirty flag and group membership. Editing
 * never removes a row: an empty slot has empty name and fax text, and groups refer to other rows
 * by speed-dial number, so every renumbering or deletion is carried into the groups. OnApplyButton
 * rebuilds the entry list from all rows, writes it through the mapper and repeats the write after
 * a password prompt while the device answers 401. The control also imports and exports CSV, prints
 * the list, reports load errors through RetrieveError and asks before a page switch while Apply is
 * enabled.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Globalization;

using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;
using Com.HP.App.HPFaxUtilities;
using Com.HP.HPXML;


namespace ZenvaRex
{
    /// <summary>
    /// Fax phone book control 
    /// </summary>
    public class FaxPhoneBookControl : System.Windows.Forms.UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
    {
        /// <summary>
        /// Device
        /// </summary>
        private ClientDevice _theDevice = null;   
                      
        /// <summary>
        /// Error message
        /// </summary>
        private string _error = null;

        /// <summary>
        /// Localized string source taken from the device's ViewProcessor in the device constructor.
        /// Every message box, label, column header and group placeholder reads from it, so the
        /// parameterless constructor on its own leaves it null.
        /// </summary>
        private Com.HP.App.HPToolkit.StringFactory _resourceMgr;

        /// <summary>
        /// list view row count for printing
        /// </summary>
        private int listViewRowCount = 0;

        /// <summary>
        /// The current printer's line location
        /// </summary>
        private int currentPrinterLineLocation = 85;

        /// <summary>
        /// Sort state shared with the list view: lstPhoneBook_ColumnClick changes its column and
        /// order and then calls Sort. It is created only when the device is connected and fax is
        /// enabled.
        /// </summary>
        private ListViewPhoneBookItemComparer _lvwColumnSorter;

        /// <summary>
        /// Mapper between the device's fax phone book settings and this view. It is set in the
        /// device constructor and replaced by RefreshSettings, and OnApplyButton writes the edited
        /// entries through this field.
        /// </summary>
        private FaxPhoneBookElementMapper _faxPhoneBookElementMapper = null;

        /// <summary>
        /// Container that lays out the registered sub-panels. Its AlignSubControls call comes at
        /// the end of the device constructor, after the localized texts are written.
        /// </summary>
        private MainPanel mainPanel;
        private System.Windows.Forms.Panel ContactInfoLabelPanel;
        private System.Windows.Forms.Label ContactInfoLabel;
        private System.Windows.Forms.Label ContactNameLabel;
        private System.Windows.Forms.Label FaxNumLabel;
        private System.Windows.Forms.TextBox txtContactName;
        private System.Windows.Forms.TextBox txtFaxNumber;
        private System.Windows.Forms.Panel ContactInfoPanel;
        private System.Windows.Forms.Panel PhoneBookEntryLabelPanel;
        private System.Windows.Forms.Label PhoneBookEntryLabel;
        private System.Windows.Forms.Panel PhoneBookButtonPanel;

        /// <summary>
        /// the container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Print dialog box
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;

        /// <summary>
        /// Printing forms
        /// </summary>
        private TMGDevelopment.Windows.Forms.PrintForm printForm;

        /// <summary>
        /// PrintDocument
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnAdd;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnDelete;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnNewEditGroup;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnMove;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnUpdate;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnApply;

        private Panel pnlBottom;

        private Panel pnlApplyButton;

        /// <summary>
        /// OOVButton
        /// </summary>
        private OOVButton btnImportExportPhoneBook;

        /// <summary>
        /// Phone book rows, one per speed-dial slot. Column 0 holds the speed-dial number, column 1
        /// the name, and column 2 the fax number or the group placeholder. Each item's Tag is a
        /// TagEntryInfo.
        /// </summary>
        private RTLListView lstPhoneBook;

        private System.Windows.Forms.ColumnHeader clmSpeedDialNum;

        private System.Windows.Forms.ColumnHeader clmName;

        private OOVButton btnDeleteAll;

        private System.Windows.Forms.ColumnHeader clmFaxNum;

	    public FaxPhoneBookControl()
	    {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Registers the contact label panel and the button panel with mainPanel, so that its
            // later AlignSubControls call lays them out as well.
            mainPanel.RegisterSubControl( ContactInfoLabelPanel );
            mainPanel.RegisterSubControl( PhoneBookButtonPanel );
	    }
               
	    /// <summary>
	    /// Loads the phone book from the device. When the device is not connected or fax is not
	    /// enabled, no rows are loaded and _error holds the code that RetrieveError reports.
	    /// Otherwise the rows are filled and the buttons are set from how many slots are in use.
	    /// </summary>
	    public FaxPhoneBookControl( ClientDevice device ) : this()
	    {
            this._theDevice = device;

            // The device works as a keyed lookup. The casts require that its ViewProcessor and
            // XmlObjectManager entries hold those types.
            ViewProcessor view = (ViewProcessor)device["ViewProcessor"];

            _resourceMgr = view.StringFactory;

            XmlObjectManager xOManager = (XmlObjectManager)device["XmlObjectManager"];

            if ( xOManager.IsDeviceConnected )
            {               
                // The mapper fetched here stays in the field and is reused later by OnApplyButton
                // for the write.
                _faxPhoneBookElementMapper = (FaxPhoneBookElementMapper)xOManager.GetUiElementMapper( "FaxPhoneBookElementMapper" );

                if ( _faxPhoneBookElementMapper.IsFaxEnabled )
                {
                    WriteStrings( _resourceMgr );

                    // Populate the contents of DeviceFaxPhoneBookElementMapper to the view
                    int numDialsInUse = PopulateListView( _faxPhoneBookElementMapper.FaxPhoneBookEntries );

                    // With no slot in use there is nothing for Delete All to clear.
                    if ( numDialsInUse == 0 )
                    {
                        btnDeleteAll.Enabled = false;
                    }

                    // Every slot is in use when the count equals the mapper's slot count. For
                    // example, 20 filled rows out of 20 leave no empty row, so neither a new
                    // individual entry nor a new group has a place to go.
                    if ( numDialsInUse == _faxPhoneBookElementMapper.NumFaxPhoneBookEntries )
                    {
                        btnAdd.Enabled = false;
                        btnNewEditGroup.Enabled = false;
                    }

                    // For Arabic and Hebrew user interface cultures the list is mirrored, so its
                    // columns run right to left.
                    CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    if ( currentCulture.TwoLetterISOLanguageName.Equals( "ar" ) || currentCulture.TwoLetterISOLanguageName.Equals( "he" ) )
                    {
                        lstPhoneBook.Mirrored = true;
                    }

                    // Buttons
                    btnUpdate.Enabled = false;      
                    // Nothing is selected and nothing has changed yet, so Update, Delete and Apply
                    // start disabled. The selection and edit handlers enable them later.
                    btnDelete.Enabled = false;
                    btnApply.Enabled = false;

                    // Initialize the ListView column sorter
                    _lvwColumnSorter = new ListViewPhoneBookItemComparer();

                    // Hook up the ListView column sorter to the ListView.
                    this.lstPhoneBook.ListViewItemSorter = _lvwColumnSorter;
                }
                else
                {
                    // Fax is not enabled on the device: the list stays empty and RetrieveError
                    // returns this code.
                    _error = "700";
                }
            }
            else
            {
                // The device is not connected: no mapper is fetched, so _faxPhoneBookElementMapper
                // stays null.
                _error = "904";
            }

            // AlignSubControls is later in the lifecycle than the controls' localization initialization,
            // which we're dependent upon here.
            mainPanel.AlignSubControls();
	    }

        /// <summary>
        /// Write localized strings into the controls
        /// </summary>
        /// <param name="resourceMgr"></param>
        private void WriteStrings( Com.HP.App.HPToolkit.StringFactory resourceMgr )
        {
            // Labels use one resource key for both their visible text and their accessible name.
            // Most buttons take a separate key for the accessible name.
            ContactInfoLabel.Text = resourceMgr.GetString("res_add_entry_info");
            ContactInfoLabel.AccessibleName = resourceMgr.GetString("res_add_entry_info");
            ContactNameLabel.Text = resourceMgr.GetString("res_Contact_Name");
            ContactNameLabel.AccessibleName = resourceMgr.GetString("res_Contact_Name");
            FaxNumLabel.Text = resourceMgr.GetString("res_Fax_Number");
            FaxNumLabel.AccessibleName = resourceMgr.GetString("res_Fax_Number");

            btnAdd.Text = resourceMgr.GetString("res_fax_pb_add_individual");
            btnAdd.AccessibleName = resourceMgr.GetString("res_508_fax_pb_add_individual");
            PhoneBookEntryLabel.Text = resourceMgr.GetString("res_phbk_entry_list");
            PhoneBookEntryLabel.AccessibleName = resourceMgr.GetString("res_phbk_entry_list");
            btnDelete.Text = resourceMgr.GetString("res_fax_pb_delete");
            btnDelete.AccessibleName = resourceMgr.GetString("res_508_fax_pb_delete");
            btnDeleteAll.Text = resourceMgr.GetString("res_Button_Delete_all");
            btnDeleteAll.AccessibleName = resourceMgr.GetString("res_508_Button_Delete_all");    

            btnNewEditGroup.Text = resourceMgr.GetString("res_fax_pb_add_group");
            btnNewEditGroup.AccessibleName = resourceMgr.GetString("res_508_fax_pb_add_group");

            btnMove.Text = resourceMgr.GetString("res_fax_pb_move_button");
            btnMove.AccessibleName = resourceMgr.GetString("res_508_fax_pb_move_button");

            btnUpdate.Text = resourceMgr.GetString("res_fax_pb_update");
            btnUpdate.AccessibleName = resourceMgr.GetString("res_508_fax_pb_update");
            // The list's accessible name uses the phone book page title key.
            lstPhoneBook.AccessibleName = resourceMgr.GetString("res_pos_fax_ph_bk_title");

            btnImportExportPhoneBook.Text = resourceMgr.GetString("res_fax_pb_import_export");
            btnImportExportPhoneBook.AccessibleName = resourceMgr.GetString("res_508_fax_pb_import_export");

            btnApply.Text = resourceMgr.GetString( "res_Button_Apply" );
            btnApply.AccessibleName = resourceMgr.GetString("res_Button_Apply");

            // The column headers are read by position, so this relies on the designer order of
            // speed-dial number, name and fax number.
            ColumnHeader header0 = this.lstPhoneBook.Columns[0];
            ColumnHeader header1 = this.lstPhoneBook.Columns[1];
            ColumnHeader header2 = this.lstPhoneBook.Columns[2];

            header0.Text = resourceMgr.GetString("res_fax_pb_group_entry_num");
            header1.Text = resourceMgr.GetString("res_508_Contact_Name");
            header2.Text = resourceMgr.GetString("res_508_Fax_Number");        
        }

        /// <summary>
        /// Populate listview with entries from the fax phone book mapper, return number of entries.
        /// </summary>
        /// <param name="speedDials"></param>
        /// <returns></returns>
        public int PopulateListView( System.Collections.ArrayList speedDials )
        {
            // Adds one row per mapper entry and counts only the slots whose name and fax column
            // are both non-empty. A named group counts, because its fax column holds the
            // placeholder text. Example: one named individual, one named group and one blank slot
            // add three rows and return 2.
            int numEntriesInUse = 0;
            string[] columnTexts;
            TagEntryInfo tagEntryInfo;

            foreach ( FaxPhoneBookMapperEntry faxPBMapperEntry in speedDials )
            {
                columnTexts = new string[3];
                // Blank slots become rows too, so the row count equals the number of entries the
                // device reports.
                columnTexts[(int)PhoneBookColumnNames.IdNumber] = faxPBMapperEntry.IDNumber.ToString();
                columnTexts[(int)PhoneBookColumnNames.ContactName] = faxPBMapperEntry.Name;

                // A non-null GroupEntries marks a group. Its member numbers go into the Tag, and
                // the fax column shows the localized group placeholder in braces.
                if ( faxPBMapperEntry.GroupEntries != null )
                {
                    GroupInfo groupInfo = new GroupInfo( true, faxPBMapperEntry.GroupEntries );
                    tagEntryInfo = new TagEntryInfo( false, groupInfo );

                    columnTexts[(int)PhoneBookColumnNames.FaxNumber] = "{ " + _resourceMgr.GetString("res_group_list") + " }";
                }
                else
                {
                    GroupInfo groupInfo = new GroupInfo( false, null );
                    tagEntryInfo = new TagEntryInfo( false, groupInfo );
                    columnTexts[(int)PhoneBookColumnNames.FaxNumber] = faxPBMapperEntry.PhoneNumber;
                }

                ListViewItem viewItem = new ListViewItem(columnTexts);
                // The Tag carries the group data and dirty flag that Apply, export and the group
                // updates read. The visible columns carry text only.
                viewItem.Tag = tagEntryInfo;
                this.lstPhoneBook.Items.Add( viewItem );

                if ( !columnTexts[(int)PhoneBookColumnNames.ContactName].Equals( String.Empty ) && !columnTexts[(int)PhoneBookColumnNames.FaxNumber].Equals( String.Empty ) )
                {
                    numEntriesInUse++;
                }
            }

            return numEntriesInUse;
        }

        /// <summary>
        /// Populate listview with entries from an import, return number of entries.
        /// </summary>
        /// <param name="importEntries"></param>
        /// <returns></returns>
        public int PopulateListView( ImportPhoneBookEntry[] importEntries )
        {
            // Same shape as the device overload, except that the speed-dial number is taken as
            // text straight from the file, group members arrive as a comma-separated string, and
            // the tags are built with true as their first argument.
            int numEntriesInUse = 0;
            string[] columnTexts;
            TagEntryInfo tagEntryInfo;
            int[] group;

            foreach ( ImportPhoneBookEntry importEntry in importEntries )
            {
                columnTexts = new string[3];
                columnTexts[(int)PhoneBookColumnNames.IdNumber] = importEntry.SpeedDialNumber;
                columnTexts[(int)PhoneBookColumnNames.ContactName] = importEntry.Name;

                if ( importEntry.IsGroup )
                {
                    // Parses the file's comma-separated member list. A member that is not an
                    // integer makes int.Parse throw, and the exception leaves this method.
                    group = GetGroupEntries( importEntry.GroupEntries );

                    GroupInfo groupInfo = new GroupInfo( true, group );
                    tagEntryInfo = new TagEntryInfo( true, groupInfo );

                    columnTexts[(int)PhoneBookColumnNames.FaxNumber] = "{ " + _resourceMgr.GetString("res_group_list") + " }";
                }
                else
                {
                    GroupInfo groupInfo = new GroupInfo( false, null );
                    tagEntryInfo = new TagEntryInfo( true, groupInfo );
                    columnTexts[(int)PhoneBookColumnNames.FaxNumber] = importEntry.FaxNumber;
                }

                ListViewItem viewItem = new ListViewItem(columnTexts);
                viewItem.Tag = tagEntryInfo;
                this.lstPhoneBook.Items.Add( viewItem );

                if ( !columnTexts[(int)PhoneBookColumnNames.ContactName].Equals( String.Empty ) && !columnTexts[(int)PhoneBookColumnNames.FaxNumber].Equals( String.Empty ) )
                {
                    numEntriesInUse++;
                }
            }

            return numEntriesInUse;
        }

        /// <summary>
        /// Get group entry from string
        /// </summary>
        /// <param name="individualEntries"></param>
        private int[] GetGroupEntries( string individualEntries )
        {
            // Splits on commas and trims each part, so " 3, 7 ,12" becomes {3, 7, 12}. An empty
            // input splits into one empty part, and int.Parse then throws FormatException.
            string[] groupEntries = individualEntries.Split( new char[] {','} );
            int[] entryNumbers = new int[groupEntries.Length];

            int i = 0;
            foreach ( string entry in groupEntries )
            {
                entryNumbers[i] = (int.Parse( entry.Trim() ));
                i++;
            }

            return entryNumbers;
        }

        /// <summary>
        /// Get string from int[]
        /// </summary>
        /// <param name="individualEntries"></param>
        /// <returns></returns>
        private string GetGroupEntries( int[] individualEntries )
        {
            // Inverse of the string overload: {3, 7, 12} becomes "3,7,12" with no spaces. A null
            // or empty array yields null, which the export then writes as an empty field.
            if ( individualEntries != null && individualEntries.Length > 0 )
            {
                string entries = string.Empty;
                for ( int i = 0; i < individualEntries.Length; i++ )
                {
                    entries += individualEntries[i].ToString();
                    if ( i < individualEntries.Length-1 )
                    {
                        entries += ",";
                    }
                }

                return entries;
            }

            return null;
        }

        #region FPB GUI event handlers

        /// <summary>
        /// List add button Click Eventhandler
        /// 
        /// Gets the listview index from the selected item, if there is one, else 
        /// the empty row item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddButton( object sender, System.EventArgs e )
        {
            // The target row is chosen in one of three ways. With a single selected empty row,
            // that row is used. With a single selected row that is in use, the first empty row is
            // used. With zero or several rows selected, EmptyRow is used. If validation fails, the
            // method returns at once and keeps the typed text so the user can correct it.
            bool entryAdded = false;

            if ( lstPhoneBook.SelectedItems.Count == 1 )
            {
                ListViewItem currentItem = lstPhoneBook.SelectedItems[0];

                if ( currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals( String.Empty ) && currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals( String.Empty ) )
                {
                    if ( IsValidEntry( txtContactName.Text, txtFaxNumber.Text ) )
                    {
                        currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text = txtContactName.Text;
                        currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = txtFaxNumber.Text;
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)currentItem.Tag;
                        tagEntryInfo.EntryDirty = true;
                        entryAdded = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // pick next open row, if there's room
                    foreach ( ListViewItem item in lstPhoneBook.Items )
                    {
                        // Rows are scanned in the list's current order, which a column sort
                        // changes.
                        if ( item.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals( String.Empty ) && item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals( String.Empty ) )
                        {
                            if ( IsValidEntry( txtContactName.Text, txtFaxNumber.Text ) )
                            {
                                item.SubItems[(int)PhoneBookColumnNames.ContactName].Text = txtContactName.Text;
                                item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = txtFaxNumber.Text;
                                TagEntryInfo tagEntryInfo = (TagEntryInfo)item.Tag;
                                tagEntryInfo.EntryDirty = true;
                                entryAdded = true;
                                break;
                            }
                            else
                            {
                                // A failed validation ends the whole add; the loop does not move
                                // on to another empty row.
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // EmptyRow is null when every slot is in use. Nothing is added then, but the text
                // boxes are still cleared below.
                ListViewItem emptyRow = EmptyRow;

                if ( emptyRow != null )
                {
                    if ( IsValidEntry( txtContactName.Text, txtFaxNumber.Text ) )
                    {
                        emptyRow.SubItems[(int)PhoneBookColumnNames.ContactName].Text = txtContactName.Text;
                        emptyRow.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = txtFaxNumber.Text;
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)emptyRow.Tag;
                        tagEntryInfo.EntryDirty = true;
                        entryAdded = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // Button states change only after a successful add. Delete and Update are enabled only
            // while a row is selected.
            if ( entryAdded )
            {
                btnDeleteAll.Enabled = true;
                btnNewEditGroup.Enabled = true;
                btnMove.Enabled = true;
                btnApply.Enabled = true;

                if ( lstPhoneBook.SelectedItems.Count > 0 )
                {
                    btnDelete.Enabled = true;
                    btnUpdate.Enabled = true;
                }

                // The add may have used the last free slot, which leaves no place for another
                // entry or a new group.
                if ( EmptyRow == null )
                {
                    btnAdd.Enabled = false;
                    btnNewEditGroup.Enabled = false;
                }
            }                                 
            
            // Reached after a successful add and also when no empty row was found, so in the full
            // case the typed text is discarded.
            txtContactName.Text = string.Empty;
            txtFaxNumber.Text = string.Empty;
            txtContactName.Focus();
        }

        /// <summary>
        /// Validates entered info
        /// </summary>
        /// <param name="contactName"></param>
        /// <param name="faxNumber"></param>
        /// <returns></returns>
        private bool IsValidEntry( string contactName, string faxNumber )
        {
            // The fax number is checked before the name, so when both are wrong only the fax
            // number warning appears. Each failure shows a warning, moves the caret to the
            // offending text and returns false.
            if ( AppUtilities.DoesStringHaveInvalidFaxNumChars( faxNumber ) )
            {
                string deviceName = _resourceMgr.GetString("res_HPToolboxFX");
                string msg = _resourceMgr.GetString("res_err_invFaxNum2");

                OOVMessageBox.Show( deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning ); 
                txtFaxNumber.SelectAll();
                txtFaxNumber.Focus();
                return false;
            }

            if ( !AppUtilities.IsValidGeckoCharString( contactName ) )
            {
                // The position of the first invalid name character is shown in the message and
                // used to select that one character. It indexes txtContactName.Text, which every
                // caller passes in as contactName.
                int textLocation = AppUtilities.FindInvalidGeckoChar( contactName );

                string deviceName = _resourceMgr.GetString("res_HPToolboxFX");
                string msg = _resourceMgr.GetString("res_err_invDialPrefix2") + "\r\n\r\n" + _resourceMgr.GetString("res_invalid_char") +" " + txtContactName.Text[textLocation];

                OOVMessageBox.Show( deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning ); 
                txtContactName.Select(textLocation,1);
                txtContactName.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// On delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteButton( object sender, System.EventArgs e )
        {
            // Asks for confirmation with a singular or plural message. With nothing selected,
            // state stays None and nothing is removed.
            int numItemsSelected = lstPhoneBook.SelectedItems.Count;
            DialogResult state = DialogResult.None;

            if ( numItemsSelected == 1 )
            {
                state = OOVMessageBox.Show( _resourceMgr.GetString("res_HP_ToolboxFX"),
                                _resourceMgr.GetString("res_fax_pb_delete_item"), 
                                OOVMessageBoxButtons.YesNo, 
                                OOVMessageBoxImageType.Question );
            }
            else if ( numItemsSelected > 1 )
            {
                state = OOVMessageBox.Show( _resourceMgr.GetString("res_HP_ToolboxFX"),
                                _resourceMgr.GetString("res_fax_pb_delete_items"), 
                                OOVMessageBoxButtons.YesNo, 
                                OOVMessageBoxImageType.Question );
            }
            
            if ( state == DialogResult.Yes )
            {
                // Each selected row is first taken out of any group that lists its number and then
                // blanked. Blanking changes only text and tags, so rows and selection stay in
                // place while the loop indexes SelectedItems.
                for ( int i = lstPhoneBook.SelectedIndices.Count - 1; i >= 0; i-- )
                {               
                    string entryID = lstPhoneBook.SelectedItems[i].SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                    // Groups are updated before the row is cleared. A group whose only member was
                    // this row is blanked as well.
                    UpdateGroupEntries( entryID, null );
                    RemoveEntry( lstPhoneBook.SelectedItems[i] );              
                    btnAdd.Enabled = true;
                    btnNewEditGroup.Enabled = true;
                    btnApply.Enabled = true;
                }
            }

            // IsListEmpty scans every row. Once the last in-use row is gone, the buttons that need
            // an entry are disabled.
            if ( IsListEmpty )
            {
                btnDelete.Enabled = false;
                btnDeleteAll.Enabled = false;
                btnUpdate.Enabled = false;
                btnNewEditGroup.Enabled = false;
                btnMove.Enabled = false;
            }

            txtContactName.Focus();
        }

        /// <summary>
        /// Delete All message button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteAllButton( object sender, System.EventArgs e )
        {                                                                                                       
            // Asks once, then blanks every in-use row, whatever the selection.
            DialogResult state = OOVMessageBox.Show( _resourceMgr.GetString("res_HP_ToolboxFX"),
                _resourceMgr.GetString("res_phbk_areyousure_del3"), 
                OOVMessageBoxButtons.YesNo, 
                OOVMessageBoxImageType.Question );
            
            if ( state == DialogResult.Yes )
            {
                string entryID;
                string contactName;
                string faxNumber;

                foreach ( ListViewItem viewItem in lstPhoneBook.Items )
                {
                    entryID = viewItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                    contactName = viewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                    faxNumber = viewItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                    // Empty rows are skipped. A group row that was blanked earlier in this loop,
                    // when its last member was removed, is skipped too.
                    if ( !contactName.Equals( String.Empty ) && !faxNumber.Equals( String.Empty ) )
                    {
                        UpdateGroupEntries( entryID, null );
                        RemoveEntry( viewItem );
                    }
                }

                // Every slot is now free, so Add is enabled. The list has changed, so Apply is
                // enabled.
                btnApply.Enabled = true;
                btnAdd.Enabled = true;
                btnDelete.Enabled = false;
                btnDeleteAll.Enabled = false;
                btnUpdate.Enabled = false;
                btnNewEditGroup.Enabled = false;
                btnMove.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the entry from the view
        /// </summary>
        /// <param name="item"></param>
        private void RemoveEntry( ListViewItem item )
        {
            // The row stays in the list so slot numbers keep matching row positions. Its group
            // info is dropped too, so Apply does not send a deleted group.
            item.SubItems[(int)PhoneBookColumnNames.ContactName].Text = String.Empty;
            item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = String.Empty;
            TagEntryInfo tagEntryInfo = (TagEntryInfo)item.Tag;
            tagEntryInfo.GroupInfo = new GroupInfo( false, null );
            tagEntryInfo.EntryDirty = true;
        }

        /// <summary>
        /// Updates PB listview entries
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateButton( object sender, System.EventArgs e )
        {
            UpdateEntries();
            txtContactName.Focus();
        }

        /// <summary>
        /// Updates selected entry
        /// </summary>
        /// <param name="currentItem"></param>
        private void UpdateEntry( ListViewItem currentItem )
        {
            // Used by double-click and Enter on an individual row. A null row does nothing, and
            // Cancel in the dialog leaves both the row and its dirty flag unchanged.
            if ( currentItem != null )
            {
                string speedDialNum, contactName, faxNumber;

                speedDialNum = currentItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                contactName = currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                faxNumber = currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                // The dialog receives the device and the row's current values, and returns the
                // edited name and number through PBName and FaxNumber.
                using ( UpdatePhoneBookEntry updatePBEntryForm = 
                            new UpdatePhoneBookEntry( _theDevice, speedDialNum, contactName, faxNumber ) )
                {
                    if ( updatePBEntryForm.ShowDialog() == DialogResult.OK )
                    {
                        currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text = updatePBEntryForm.PBName;
                        currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = updatePBEntryForm.FaxNumber;
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)currentItem.Tag;
                        tagEntryInfo.EntryDirty = true;
                        btnApply.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Updates contact name and fax number
        /// </summary>
        private void UpdateEntries()
        {
            // Opens one dialog per selected row, in the order of the selection: group rows get the
            // group editor and the others get the individual entry dialog. Apply is enabled only
            // when at least one dialog ends with OK.
            TagEntryInfo tagEntryInfo;

            foreach ( ListViewItem item in lstPhoneBook.SelectedItems )
            {
                tagEntryInfo = (TagEntryInfo)item.Tag;

                if ( tagEntryInfo.GroupInfo.IsGroup )
                {
                    AddUpdateGroupEntry( item, false );
                }
                else
                {
                    string speedDialNum, contactName, faxNumber;

                    speedDialNum = item.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                    contactName = item.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                    faxNumber = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                    using ( UpdatePhoneBookEntry updatePBEntryForm =
                        new UpdatePhoneBookEntry( _theDevice, speedDialNum, contactName, faxNumber ) )
                    {
                        if ( updatePBEntryForm.ShowDialog() == DialogResult.OK )
                        {
                            item.SubItems[(int)PhoneBookColumnNames.ContactName].Text = updatePBEntryForm.PBName;
                            item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = updatePBEntryForm.FaxNumber;
                            tagEntryInfo.EntryDirty = true;
                            btnApply.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new group from the selected items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewGroupButton( object sender, System.EventArgs e )
        {
            // Decides where the group goes. With no selection it goes into the first empty row.
            // With one selected empty row it goes into that row. Otherwise a new group is built in
            // the first empty row from the selected rows.
            if ( lstPhoneBook.SelectedItems.Count == 0 )
            {
                AddUpdateGroupEntry( EmptyRow, true );
            }
            else if ( lstPhoneBook.SelectedItems.Count == 1 && IsRowEmpty( lstPhoneBook.SelectedItems[0] ) )
            {
                ListViewItem currentItem = lstPhoneBook.SelectedItems[0];

                AddUpdateGroupEntry( currentItem, true );

                if ( lstPhoneBook.SelectedItems.Count > 0 )
                {
                    btnDelete.Enabled = true;
                    btnUpdate.Enabled = true;
                }
            }
            else
            {
              AddGroupWithEntries( lstPhoneBook.SelectedItems, true );
            }

            // Any of the three paths may have used the last empty row.
            if ( EmptyRow == null )
            {
                btnAdd.Enabled = false;
                btnNewEditGroup.Enabled = false;
            }
        }

        /// <summary>
        /// Adds entries to the group from selected items
        /// </summary>
        /// <param name="items"></param>
        private void AddGroupWithEntries( ListView.SelectedListViewItemCollection items, bool newGroup )
        {
            // The new group always goes into the first empty row. If there is no empty row,
            // nothing happens and no dialog opens. The selected rows are passed to
            // GroupConfigurationForm along with the target row.
            ListViewItem emptyRow = EmptyRow;

            if ( emptyRow != null )
            {
                using ( GroupConfigurationForm config = new GroupConfigurationForm( lstPhoneBook, emptyRow, items, _resourceMgr ) )
                {
                    if ( config.ShowDialog() == DialogResult.OK )
                    {
                        // On OK, the row takes the group name, the localized placeholder in its
                        // fax column and a new GroupInfo built from the dialog's member numbers,
                        // and it is marked dirty.
                        emptyRow.SubItems[(int)PhoneBookColumnNames.ContactName].Text = config.GroupName;
                        emptyRow.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = "{ " + _resourceMgr.GetString("res_group_list") + " }";
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)emptyRow.Tag;
                        GroupInfo groupTag = new GroupInfo( true, config.GroupEntries );
                        tagEntryInfo.GroupInfo = groupTag;
                        tagEntryInfo.EntryDirty = true;
                        btnDeleteAll.Enabled = true;
                        btnApply.Enabled = true;

                        // Clear selections
                        foreach ( ListViewItem item in items )
                        {
                            // The source rows are deselected and the new group row is selected, so
                            // the selection moves to the group that was just created.
                            item.Selected = false;
                        }

                        // select the row being added to
                        emptyRow.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Add/edit group entry
        /// </summary>
        /// <param name="currentItem">ListViewItem</param>
        /// <param name="newGroup">Whether or not this is a new group</param>
        private void AddUpdateGroupEntry( ListViewItem currentItem, bool newGroup )
        {
            // Serves both new and existing groups: the dialog starts from currentItem and, on OK,
            // replaces its name, placeholder and member list. currentItem must not be null,
            // because its SubItems are written after OK.
            using ( GroupConfigurationForm config = new GroupConfigurationForm( lstPhoneBook, currentItem, null, _resourceMgr ) )
            {
                if ( config.ShowDialog() == DialogResult.OK )
                {                                                          
                    currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text = config.GroupName;
                    currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = "{ " + _resourceMgr.GetString("res_group_list") + " }";
                    TagEntryInfo tagEntryInfo = (TagEntryInfo)currentItem.Tag;
                    GroupInfo groupTag = new GroupInfo( true, config.GroupEntries );
                    tagEntryInfo.GroupInfo = groupTag;
                    tagEntryInfo.EntryDirty = true;
                    btnDeleteAll.Enabled = true;
                    btnApply.Enabled = true;
                    currentItem.Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves Entry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoveEntryButton( object sender, System.EventArgs e )
        {                 
            // A single selected row that is in use is offered to the dialog as the source;
            // otherwise null is passed.
            ListViewItem selectedRow = null;
            if ( lstPhoneBook.SelectedItems.Count == 1 
                && !IsRowEmpty( lstPhoneBook.SelectedItems[0] ) )
            {
                selectedRow = lstPhoneBook.SelectedItems[0];
            }

            using ( FaxPhoneBookMoveEntry moveEntry = new FaxPhoneBookMoveEntry( selectedRow, lstPhoneBook, _resourceMgr ) )
            {
                if ( moveEntry.ShowDialog() == DialogResult.OK )
                {
                    // The dialog returns speed-dial numbers, and the rows are found by that number,
                    // not by position, so a sorted list moves the right entries.
                    ListViewItem item = FaxPhoneBookMoveEntry.FindRow( lstPhoneBook, moveEntry._moveFromID );
                    int moveToIndex = FaxPhoneBookMoveEntry.FindRow( lstPhoneBook, moveEntry._moveToID ).Index;

                    // Both rows are located before the move, because MoveRowTo takes a row and a
                    // list index.
                    MoveRowTo( item, moveToIndex );

                    btnApply.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Moves a row from one location to the next
        /// </summary>
        /// <param name="fromRow"></param>
        private void MoveRowTo( ListViewItem fromRow, int moveToIndex )
        {
            // Copies the source row's name, fax text and group data into the row at moveToIndex,
            // blanks the source, then renumbers group memberships. Whatever the destination held
            // is overwritten. Example: moving slot 3, a member of a group that lists 3 and 5, to
            // slot 8 leaves slot 3 empty and the group listing 5 and 8.
            TagEntryInfo fromTagEntryInfo = (TagEntryInfo)fromRow.Tag;
            
            string fromID = fromRow.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
            string fromContactName = fromRow.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
            string fromFaxNumber = fromRow.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

            ListViewItem destinationListViewItem = lstPhoneBook.Items[moveToIndex];

            // The destination gets its own new TagEntryInfo and GroupInfo, so replacing the
            // source's GroupInfo below does not affect it.
            TagEntryInfo destinationTag = new TagEntryInfo( true, new GroupInfo( fromTagEntryInfo.GroupInfo.IsGroup, fromTagEntryInfo.GroupInfo.GroupEntryInfo ) );
            destinationListViewItem.Tag = destinationTag;
            destinationListViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text = fromContactName;
            destinationListViewItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = fromFaxNumber;
            fromTagEntryInfo.EntryDirty = true;

            // empty old row
            fromTagEntryInfo.GroupInfo = new GroupInfo( false, null );
            fromRow.Tag = fromTagEntryInfo;
            fromRow.SubItems[(int)PhoneBookColumnNames.ContactName].Text = string.Empty;
            fromRow.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = string.Empty;
            txtContactName.Text = string.Empty;
            txtFaxNumber.Text = string.Empty;

            // Runs last, after both rows hold their new contents. If the moved row is the only
            // member of a group, the group keeps one member under the new number instead of being
            // blanked.
            UpdateGroupEntries( fromID, destinationListViewItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text );
        }

        /// <summary>
        /// Update group entry
        /// </summary>
        /// <param name="fromEntryID">From id</param>
        /// <param name="toEntryID">To id</param>
        private void UpdateGroupEntries( string fromEntryID, string toEntryID )
        {
            // Both IDs are speed-dial numbers taken from the list text and must parse as integers.
            // A null toEntryID means a deletion rather than a move. Each group row that lists
            // fromEntryID is rewritten and marked dirty. Example: deleting 5 from a group of {5,
            // 9} leaves {9}. Deleting 9 next leaves no members, so RemoveEntry blanks the group
            // row.
            TagEntryInfo tagEntryInfo;
            bool isGroup = false;

            // go through every entry to see whether the fromEntryID is referenced
            // as an entry in a group
            foreach ( ListViewItem listViewItem in lstPhoneBook.Items )
            {
                tagEntryInfo = (TagEntryInfo)listViewItem.Tag;
                isGroup = tagEntryInfo.GroupInfo.IsGroup;

                // if the entry is a group, see if it references our original fromEntryID
                // if it references an entry, delete the entry, and add the new entry to #toEntryID if it
                // exists
                if ( isGroup )
                {
                    // The group's int array is wrapped here so its membership can be edited. The
                    // result is stored back as a new GroupInfo.
                    FaxPhoneBookGroup group = new FaxPhoneBookGroup( tagEntryInfo.GroupInfo.GroupEntryInfo );
                    if ( group.IsEntryInGroup( int.Parse( fromEntryID ) ) )
                    {
                        group.RemoveEntryFromGroup( int.Parse( fromEntryID ) );
                        if ( toEntryID != null )
                        {
                            group.AddEntryToGroup( int.Parse( toEntryID ) );
                        }

                        // A group whose last member was removed becomes an empty row: its name
                        // and placeholder text are cleared with its group info.
                        if ( !group.IsGroupEmpty() )
                        {                     
                            tagEntryInfo.GroupInfo = new GroupInfo( isGroup, group.GetGroupEntriesIntArray() );
                        }
                        else
                        {
                            RemoveEntry( listViewItem );
                        }
                        tagEntryInfo.EntryDirty = true;
                    }
                }
            } // end went through the entire phone book
        }

        /// <summary>
        /// Apply button Click EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyButton( object sender, System.EventArgs e )
        {
            // fpb is only able to write up to the number of entries in the fpb, so there's no
            // need to cap the number of entries we can add to data structure
            System.Collections.ArrayList newPhoneBookEntries = new System.Collections.ArrayList( lstPhoneBook.Items.Count );

            // Rebuilds the full list from every row rather than sending only dirty rows. Group
            // rows are sent with their member array even when unnamed. Individual rows are sent
            // only when the fax column is non-empty, so blank slots are left out of the list.
            TagEntryInfo tagEntryInfo;
            bool isGroup;
            string id, name, faxNumber;

            foreach ( ListViewItem listViewItem in lstPhoneBook.Items )
            {
                tagEntryInfo = (TagEntryInfo)listViewItem.Tag;
                // A row counts as a group by its tag, not by the text in its fax column.
                isGroup = tagEntryInfo.GroupInfo.IsGroup;

                if ( isGroup ) // is group type
                {
                    // The ID column must parse as an integer; int.Parse throws on any other text.
                    id = listViewItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                    name = string.Empty;

                    if ( listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text != null )
                    {
                        if (!listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals(string.Empty))
                        {
                            name = listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                        }
                    }

                    if ( tagEntryInfo.GroupInfo != null && tagEntryInfo.GroupInfo.GroupEntryInfo != null )
                    {
                        newPhoneBookEntries.Add( new FaxPhoneBookMapperEntry( int.Parse( id ), name, tagEntryInfo.GroupInfo.GroupEntryInfo ) );
                    }
                }
                else // is individual type
                {
                    id = listViewItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                    name = string.Empty;
                    faxNumber = string.Empty;

                    if ( listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text != null )
                    {
                        if ( !listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals(string.Empty) )
                        {
                            name = listViewItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                        }
                    }

                    if ( listViewItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text != null )
                    {
                        if ( !listViewItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals(string.Empty) )
                        {
                            faxNumber = listViewItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                        }
                    }

                    // Don't add empty entries
                    if ( !faxNumber.Equals(string.Empty) )
                    {
                        newPhoneBookEntries.Add( new FaxPhoneBookMapperEntry( int.Parse( id ), name, faxNumber ) );
                    }
                }
            }
        
            // Save changes to the device         
            {
                // The connection and fax checks use a mapper fetched now, but the entries are
                // written through the _faxPhoneBookElementMapper field. That field must therefore
                // already be set, by the device constructor or by RefreshSettings.
                XmlObjectManager xOManager = (XmlObjectManager)_theDevice["XmlObjectManager"];
                // When the device is not connected, nothing is written or shown and Apply stays
                // enabled.
                if ( xOManager.IsDeviceConnected )
                {
                    FaxPhoneBookElementMapper faxPhoneBookElementMapper = (FaxPhoneBookElementMapper)xOManager.GetUiElementMapper( "FaxPhoneBookElementMapper" );

                    if ( faxPhoneBookElementMapper.IsFaxEnabled )
                    {
                        this._faxPhoneBookElementMapper.FaxPhoneBookEntries = newPhoneBookEntries;
                        // After the write, CurrentResponseCode holds the device's answer, which
                        // the loop below and checkForError both read.
                        this._faxPhoneBookElementMapper.WriteSettings( XmlObjectManager.SetType.ApplyLocal );

                        // deal with http authentication
                        bool cancelPasswordForm = false;
                        // An HTTP 401 means the device wants a password. Each pass asks for one,
                        // stores it on the manager and repeats the same write. The loop ends when
                        // the answer is no longer 401 or the user cancels.
                        while ( xOManager.CurrentResponseCode != null
                            && xOManager.CurrentResponseCode.Equals( "401" ) )
                        {
                            using ( HPLaserJet.PasswordForm passwordForm = new HPLaserJet.PasswordForm( _theDevice ) )
                            {
                                passwordForm.Password = xOManager.Password;
                                if ( passwordForm.ShowDialog() == DialogResult.OK )
                                {
                                    xOManager.Password = passwordForm.Password;
                                    this._faxPhoneBookElementMapper.WriteSettings( XmlObjectManager.SetType.ApplyLocal );
                                }
                                else
                                {
                                    cancelPasswordForm = true;
                                    break;
                                }
                            }

                            // A retry that still gets 401 shows the invalid password warning
                            // before the next prompt.
                            if ( xOManager.CurrentResponseCode != null
                                && xOManager.CurrentResponseCode.Equals( "401" ) )
                            {
                                OOVMessageBox.Show( this._resourceMgr.GetString( "res_HPToolboxFX" ),
                                    this._resourceMgr.GetString("res_invalid_pw_entry"),
                                    OOVMessageBoxButtons.OK,
                                    OOVMessageBoxImageType.Warning );
                            }
                        }

                        // Apply is disabled only when the write was not cancelled and the response
                        // code is null or empty. Any other code is shown through ErrorManager, and
                        // Apply stays enabled for another try.
                        if ( ( !cancelPasswordForm
                            && checkForError( xOManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_pos_fax_ph_bk_title") ) ) )
                        {
                            btnApply.Enabled = false;
                            // Don't repopulate the list with the results of this save, as it will usually
                            // cause a flash.
                        }
                    }
                    else
                    {
                        // Fax is not enabled on the device. This is reported with the same code
                        // that the constructor stores in _error.
                        checkForError( "700", _theDevice.ModelName, _resourceMgr.GetString( "res_pos_fax_ph_bk_title" ) );
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether or not the list is empty
        /// </summary>
        private bool IsListEmpty
        {
            // True when no row has both a name and a fax column. A list with no rows at all also
            // counts as empty.
            get
            {
                string contactName, faxNumber;
                foreach ( ListViewItem item in lstPhoneBook.Items )
                {
                    contactName = item.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                    faxNumber = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                    if ( !contactName.Equals( string.Empty ) && !faxNumber.Equals( string.Empty ) )
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Empty ListViewItem
        /// </summary>
        private ListViewItem EmptyRow
        {
            // Returns the first row, in the list's current order, whose name and fax are both null
            // or empty, and null when every slot is in use. Most adds, group creations and merges
            // place their data through this.
            get
            {
                string contactName, faxNumber;

                foreach ( ListViewItem item in lstPhoneBook.Items )
                {
                    contactName = item.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                    faxNumber = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                    if ( contactName == null || contactName.Equals( String.Empty ) )
                    {
                        if ( faxNumber == null || faxNumber.Equals( String.Empty ) )
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
            // Blanks the given row and gives it a fresh tag with no group. A null value throws
            // NullReferenceException.
            set
            {
                value.SubItems[(int)PhoneBookColumnNames.ContactName].Text = string.Empty;
                value.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = string.Empty;
                value.Tag = new TagEntryInfo( true, new GroupInfo( false, null ) );
            }
        }

        /// <summary>
        /// Requires at least one selected row, because SelectedItems[0] throws
        /// ArgumentOutOfRangeException when nothing is selected.
        /// </summary>
        private bool IsSelectedRowGroup()
        {
            ListViewItem selectedItem = lstPhoneBook.SelectedItems[0];
            TagEntryInfo tagEntryInfo = (TagEntryInfo)selectedItem.Tag;

            return tagEntryInfo.GroupInfo.IsGroup;
        }

        /// <summary>
        /// Applies the same empty-row test as IsRowEmpty to the first selected row, with the same
        /// selection precondition as above.
        /// </summary>
        private bool IsSelectedRowEmpty()
        {
            ListViewItem selectedItem = lstPhoneBook.SelectedItems[0];
            string contactName = selectedItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
            string faxNumber = selectedItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

            if ( contactName == null || contactName.Equals( String.Empty ) )
            {
                if ( faxNumber == null || faxNumber.Equals( String.Empty ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The index counts within SelectedItems, not within all rows.
        /// </summary>
        private bool IsRowEmpty( int index )
        {
            ListViewItem selectedItem = lstPhoneBook.SelectedItems[index];
            string contactName = selectedItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
            string faxNumber = selectedItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

            if ( contactName == null || contactName.Equals( String.Empty ) )
            {
                if ( faxNumber == null || faxNumber.Equals( String.Empty ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A row is empty when both its name and its fax text are null or empty. A group row is
        /// never empty by this test while it keeps a name, because its fax column holds the
        /// placeholder.
        /// </summary>
        private bool IsRowEmpty( ListViewItem item )
        {
            string contactName = item.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
            string faxNumber = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

            if ( contactName == null || contactName.Equals( String.Empty ) )
            {
                if ( faxNumber == null || faxNumber.Equals( String.Empty ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// List Selected Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPhoneBook_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Update and Delete need a row that is in use. A single selected row must be
            // non-empty, and with several selected rows at least one must be non-empty. With no
            // selection, both are disabled.
            if ( lstPhoneBook.SelectedItems.Count > 0 )
            {
                if ( lstPhoneBook.SelectedItems.Count == 1 )
                {
                    if ( IsSelectedRowEmpty() )
                    {
                        btnUpdate.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                    else
                    {
                        btnDelete.Enabled = true;
                        btnUpdate.Enabled = true;
                    }
                }
                else
                {
                    // if there is at least one item in the list that isn't empty, 
                    // enable updates
                    bool anyRowInUse = false;
                    foreach ( ListViewItem item in lstPhoneBook.SelectedItems )
                    {
                        if ( !IsRowEmpty( item ) )
                        {
                            anyRowInUse = true;
                            break;
                        }
                    }

                    btnUpdate.Enabled = anyRowInUse;
                    btnDelete.Enabled = btnUpdate.Enabled;
                }
            }
            else
            {
                btnUpdate.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Double clicking in the list gives the dialog 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPhoneBook_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click edits a single row that is in use: a group opens the group editor and
            // any other row opens the individual entry dialog. Empty rows and multiple selections
            // do nothing.
            if ( lstPhoneBook.SelectedItems.Count == 1 )
            {
                ListViewItem selectedItem = lstPhoneBook.SelectedItems[0];

                if ( !IsRowEmpty( selectedItem ) )
                {
                    TagEntryInfo tagEntryInfo = (TagEntryInfo)selectedItem.Tag;
                    if ( tagEntryInfo.GroupInfo.IsGroup )
                    {
                        AddUpdateGroupEntry( selectedItem, false );
                    }
                    else
                    {
                        UpdateEntry( selectedItem );
                    }
                }
            }
        }

        /// <summary>
        /// Return key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPhoneBook_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
        {
            // Enter and space act like a double-click. They are marked handled even when nothing
            // opens, so the list view does not process them further.
            if ( e.KeyChar == '\r' || e.KeyChar == ' ' )
            {
                if ( lstPhoneBook.SelectedItems.Count == 1 )
                {
                    ListViewItem selectedItem = lstPhoneBook.SelectedItems[0];
                    if ( !IsRowEmpty( selectedItem ) )
                    {
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)selectedItem.Tag;
                        if ( tagEntryInfo.GroupInfo.IsGroup )
                        {
                            AddUpdateGroupEntry( selectedItem, false );
                        }
                        else
                        {
                            UpdateEntry( selectedItem );
                        }
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Sort list view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPhoneBook_ColumnClick( object sender, System.Windows.Forms.ColumnClickEventArgs e )
        {
            // The column index is cast straight to PhoneBookColumnNames, so the enum values must
            // stay 0, 1 and 2 in the same order as the columns. Export also reads columns 0 to 2
            // through these values. Clicking the fax number column does nothing.
            PhoneBookColumnNames newSortColumn = (PhoneBookColumnNames)e.Column;
            // special case for FaxNumber column, since no one needs to sort
            // a list of fax numbers, and it complicates the sorting flipping between
            // ascending and descending orders
            if ( newSortColumn != PhoneBookColumnNames.FaxNumber )
            {
                // if clicking on the same column, just flip the order
                if ( newSortColumn == _lvwColumnSorter.SortColumn )
                {
                    // Example: a first click on the name column sorts by name ascending, a second
                    // click on it sorts descending, and a later click on the number column
                    // switches back to ascending by number.
                    if ( _lvwColumnSorter.Order == SortOrder.Ascending )
                    {
                        _lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        _lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the new column and the boolean flag
                    _lvwColumnSorter.SortColumn = newSortColumn;
                    _lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Explicitly tell the ListView control to resort itself
                this.lstPhoneBook.Sort();
            }
        }
        #endregion FPB GUI event handlers

        /// <summary>
        /// A null or empty code means success and returns true. Any other code is parsed as an
        /// integer, shown and logged for this model through ErrorManager, and returns false.
        /// Non-numeric text makes int.Parse throw FormatException.
        /// </summary>
        private bool checkForError( string error, 
                                    string modelName,
                                    string successMessage )
        {
            if( error != null && !error.Equals( string.Empty ) )
            {
                ErrorManager.ShowAndLogError( int.Parse(error), modelName );
                return false;
            }
            return true;
        }

        private void OnSaveRestorePhoneBookButton(object sender, System.EventArgs e)
        {
            // The button opens the wizard with import preselected.
            StartImportExportWizard( TransferPhoneBookMethod.Import );                        
        }

        /// <summary>
        /// Start import export methods
        /// </summary>
        /// <param name="initialTransferMethod"></param>
        public void StartImportExportWizard( TransferPhoneBookMethod initialTransferMethod )
        {
            // Shows the chooser dialog, then runs the import or export step picked there. When
            // that step returns Retry, the wizard opens again, recursively, with the same method
            // preselected. Any other result ends it.
            using ( ImportExportPhoneBook method = new ImportExportPhoneBook( _theDevice ) )
            {
                method.InitialTransferMethod = initialTransferMethod;
                DialogResult result = method.ShowDialog();
                if ( result == DialogResult.OK )
                {
                    if ( method.Choice == TransferPhoneBookMethod.Import )
                    {
                        result = ImportPhoneBook();
                        initialTransferMethod = TransferPhoneBookMethod.Import;
                    }
                    else
                    {
                        result = ExportPhoneBook();
                        initialTransferMethod = TransferPhoneBookMethod.Export;
                    }

                    // at the end of the transfer method, pass in what method to go back to
                    if ( result == DialogResult.Retry )
                    {
                        StartImportExportWizard( initialTransferMethod );
                    }
                }
            }
        }

        #region Import Phone Book Helpers

        /// <summary>
        /// Loads import phone book from file
        /// </summary>
        private DialogResult ImportPhoneBook()
        {
            // Returns the import dialog's own result, not whether parsing succeeded, so only a
            // Retry from that dialog restarts the wizard.
            DialogResult dialogResult = DialogResult.None;

            using (ImportPhoneBook importPB = new ImportPhoneBook(this._theDevice))
            {
                dialogResult = importPB.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    IPhoneBookImport phoneBook = importPB.PhoneBook;
                    if (phoneBook != null)
                    {
                        // Parsing reads importPB.File. On success, the import either replaces all
                        // rows or fills empty rows, depending on the parsed phone book's
                        // OverwriteEntries.
                        if (phoneBook.ParsePhoneBook(importPB.File))
                        {
                            if (phoneBook.OverwriteEntries)
                            {
                                ImportOverwrite(phoneBook);
                            }
                            else
                            {
                                ImportMerge(phoneBook);
                            }
                        }
                        else
                        {
                            Exception ex = phoneBook.LastException;

                            FileNotFoundException fnfEx = ex as FileNotFoundException;

                            ImportPhoneBookFormatException ppbFormatEx = ex as ImportPhoneBookFormatException;

                            // A missing file inserts importPB.File into the localized format
                            // string.
                            if (fnfEx != null)
                            {
                                string deviceName = _resourceMgr.GetString("res_import_failure");
                                string msg = _resourceMgr.GetString("res_import_file_not_found");
                                OOVMessageBox.Show(deviceName, string.Format(msg, importPB.File), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning); 
                            }
                            else if (ppbFormatEx != null)
                            {
                                string exError = ppbFormatEx.Message;

                                // Only the NoEntrySet format error gets a message. Other
                                // ImportPhoneBookFormatException messages end the import without
                                // one.
                                if (exError.Equals("NoEntrySet"))
                                {
                                    string deviceName = _resourceMgr.GetString("res_import_failure");
                                    string msg = _resourceMgr.GetString("res_err_no_import_entries");
                                    OOVMessageBox.Show(deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning); 
                                }
                            }
                            else
                            {
                                // Any other exception, including a null LastException, gets the
                                // generic read warning.
                                string deviceName = _resourceMgr.GetString("res_import_failure");
                                string msg = _resourceMgr.GetString("res_err_read_import_file");
                                OOVMessageBox.Show(deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning); 
                            }
                        }
                    }
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Overwrite method
        /// </summary>
        /// <param name="importPhoneBook"></param>
        protected void ImportOverwrite( IPhoneBookImport importPhoneBook )
        {
            // Rows are cleared before the entry count is checked, so an import with no entries
            // leaves the list without any rows and leaves Apply as it was.
            this.lstPhoneBook.Items.Clear();

            if ( importPhoneBook.PhoneBookEntries.Length > 0 )
            {
                // Rebuilds the list from the file alone, one row per imported entry, using the
                // file's speed-dial numbers.
                int numEntries = PopulateListView( importPhoneBook.PhoneBookEntries );

                if ( numEntries == 0 )
                {
                    this.btnDelete.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnUpdate.Enabled = false;
                    this.btnNewEditGroup.Enabled = false;
                    this.btnMove.Enabled = false;
                }
                else
                {
                    this.btnDeleteAll.Enabled = true;
                    this.btnMove.Enabled = true;
                    // A file that fills every slot leaves no row for a new group.
                    this.btnNewEditGroup.Enabled = ( EmptyRow != null );
                }

                // Apply is enabled even when no imported entry is in use, because the list has
                // been replaced.
                this.btnApply.Enabled = true;
            }
            else
            {
                string deviceName = _resourceMgr.GetString("res_import_failure");
                string msg = _resourceMgr.GetString("res_err_no_import_entries");
                OOVMessageBox.Show(deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning); 
            }
        }

        /// <summary>
        /// Merge method
        /// </summary>
        /// <param name="importPhoneBook"></param>
        protected void ImportMerge( IPhoneBookImport importPhoneBook )
        {
            // Places each imported entry's name and fax number into the next empty row, in file
            // order. The entry's speed-dial number and group data are not used, so it takes the
            // empty row's number. Entries beyond the free slots are dropped without a message.
            ImportPhoneBookEntry[] importEntries = importPhoneBook.PhoneBookEntries;
            if ( importEntries.Length > 0 )
            {
                foreach ( ImportPhoneBookEntry entry in importEntries )
                {
                    ListViewItem emptyRow = EmptyRow;
                    if ( emptyRow != null )
                    {
                        TagEntryInfo tagEntryInfo = (TagEntryInfo)emptyRow.Tag;
                    
                        emptyRow.SubItems[(int)PhoneBookColumnNames.ContactName].Text = entry.Name;
                        emptyRow.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text = entry.FaxNumber;
                        // The row keeps its existing tag and is only marked dirty.
                        tagEntryInfo.EntryDirty = true;
                    }
                }

                this.btnDeleteAll.Enabled = true;
                // Entries that fill every free slot leave no row for a new group.
                this.btnNewEditGroup.Enabled = ( EmptyRow != null );
                this.btnMove.Enabled = true;
                this.btnApply.Enabled = true;
            }
            else
            {
                string deviceName = _resourceMgr.GetString("res_import_failure");
                string msg = _resourceMgr.GetString("res_err_no_import_entries");
                OOVMessageBox.Show(deviceName, msg, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning); 
            }
        }
        #endregion Import Phone Book Helpers

        #region Export Phone Book Helpers

        /// <summary>
        /// Returns the export dialog's result. Only OK writes the file, using the stream that the
        /// dialog opened.
        /// </summary>
        protected DialogResult ExportPhoneBook()
        {
            DialogResult dialogResult = DialogResult.None;

            using ( ExportPhoneBook exportPB = new ExportPhoneBook( this._theDevice ) )
            {
                dialogResult = exportPB.ShowDialog();

                if ( dialogResult == DialogResult.OK )
                {
                    System.IO.FileStream stream = exportPB.ExportFileStream;

                    WritePhoneBookEntriesToFile( stream );
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Writes phone book entries to a CSV file using the FileStream
        /// </summary>
        /// <param name="fileStream"></param>
        private void WritePhoneBookEntriesToFile( System.IO.FileStream fileStream )
        {
            // Writes a header and then one quoted line per row, blank slots included. A group row
            // writes its member numbers joined by commas in the third field. For example, slot 4
            // named Sales with members 1 and 2 gives "4","Sales","1,2","True".
            System.IO.StreamWriter writer = new System.IO.StreamWriter( fileStream );

            // write out the entire list in the view in the file
            writer.WriteLine( @"""SpeedDialNum"",""Name"",""FaxNumberOrGroupInfo"",""IsGroup""" );
            string speedDialNum;
            string name;
            string faxNumberOrGroupInfo;
            TagEntryInfo entryTag;

            foreach ( ListViewItem item in lstPhoneBook.Items )
            {
                speedDialNum = item.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                name = item.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                entryTag = (TagEntryInfo)item.Tag;

                if ( entryTag.GroupInfo.IsGroup )
                {
                    faxNumberOrGroupInfo = GetGroupEntries( entryTag.GroupInfo.GroupEntryInfo );
                }
                else
                {
                    faxNumberOrGroupInfo = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                }

                writer.WriteLine( @"""{0}"",""{1}"",""{2}"",""{3}""", speedDialNum, name, faxNumberOrGroupInfo, entryTag.GroupInfo.IsGroup );
            }

            // Closing the writer flushes it and also closes the FileStream from the export dialog.
            writer.Close();
        }

        #endregion Export Phone Book Helpers

        #region IRefreshable Members

        /// <summary>
        /// When the device is connected and fax is enabled, reloads the rows from a freshly fetched
        /// mapper and discards local edits, which is why Apply is disabled afterwards.
        /// </summary>
        public void RefreshSettings()
        {
            XmlObjectManager xmlManager = (XmlObjectManager)_theDevice["XmlObjectManager"];

            if ( xmlManager.IsDeviceConnected )
            {
                _faxPhoneBookElementMapper = (FaxPhoneBookElementMapper)xmlManager.GetUiElementMapper( "FaxPhoneBookElementMapper" );

                if ( _faxPhoneBookElementMapper.IsFaxEnabled )
                {
                    // Clear current list of entries
                    this.lstPhoneBook.Items.Clear();

                    // Populate the contents to the view
                    int numDialsInUse = PopulateListView( _faxPhoneBookElementMapper.FaxPhoneBookEntries );

                    if ( numDialsInUse == 0 )
                    {
                        btnDeleteAll.Enabled = false;
                    }

                    btnDelete.Enabled = false;

                    // no need to click apply button after refresh.
                    btnApply.Enabled = false;
                }
                else
                {
                    checkForError( "700", _theDevice.ModelName, _resourceMgr.GetString( "res_pos_fax_ph_bk_title" ) );
                }
            }
            else
            {
                // When the device is not connected, the manager's response code is reported; a
                // null or empty code shows nothing.
                checkForError( xmlManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_pos_fax_ph_bk_title") );
            }
        }        

        #endregion

        #region INeedsHelp Members

        public bool SupportsHelp
        {
            get
            {                       
                // Defaults to true. A SupportsHelp entry in the view's value list overrides it and
                // must hold a boxed bool.
                bool supportsHelpOnline = true;

                ViewProcessor view = (ViewProcessor)_theDevice["ViewProcessor"];

                //see if this legacy device supports the HelpOnline
                if ( view.ValueList.ContainsKey( "SupportsHelp" ) )
                {
                    supportsHelpOnline = (bool)view.ValueList[ "SupportsHelp"];
                }

                return supportsHelpOnline;
            }
        }

        public void DisplayHelp()
        {                    
            // Help opens only when both the document file and the FaxPhonebook topic link are
            // found.
            DocumentationList docHelp = new DocumentationList( _theDevice ); 
            
            string fileName = docHelp.GetDocumentFileName( );
            string topicLink = docHelp.GetTopicLink( "FaxPhonebook" );

            if ( (fileName != null) && (topicLink != null) )
            {
                Help.ShowHelp( this, fileName, HelpNavigator.TopicId, topicLink ); 
            }
        }

        #endregion

        #region IPrintablePage Members

        public void PrintPage()
        {
            // StandardPrintController prints without a progress dialog, and the chosen printer
            // settings are copied into the document. Print failures are logged, not shown.
            if ( printDialog.ShowDialog() == DialogResult.OK )
            {
                printDocument.PrintController = new StandardPrintController();
                printDocument.PrinterSettings = printDialog.PrinterSettings;

                try
                {
                    printDocument.Print();
                }
                catch ( Exception ex )
                {
                    Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine( "FaxPhoneBookControl.PrintPage(): {0}",
                        Com.HP.App.HPTools.HPDebug.DebugOutput.ErrorLevel.Critical, ex.Message );
                }
            }
        }

        /// <summary>
        /// This event handler is raised by printDocument as it is printing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Called once per page. It draws the header, resets the line position to 85 below it,
            // and continues the list from listViewRowCount.
            Graphics g = e.Graphics;
            PrintHeader(g);
            currentPrinterLineLocation = 85;

            PrintFaxPhoneBookControl(e);
       }
        
       private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
       {

       }

        /// <summary>
        /// Draws the localized phone book title as each page's header.
        /// </summary>
        private void PrintHeader(Graphics g)
        {
            Com.HP.App.HPAppTools.PrintHeader header = new Com.HP.App.HPAppTools.PrintHeader(this._resourceMgr.GetString("res_pos_fax_ph_bk_title"));
            header.DrawHeader(g);
        }

        private void PrintFaxPhoneBookControl(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // ListViewPrinter starts at row listViewRowCount and the current line. When it reports
            // done, the row counter returns to 0, so the next print job starts at the first row.
            // Otherwise the counter keeps the next row for the following page.
            Com.HP.App.HPAppTools.ListViewPrinter printer = new Com.HP.App.HPAppTools.ListViewPrinter( lstPhoneBook, this.printDocument,
                this.listViewRowCount, "", e, this.currentPrinterLineLocation );

            bool done = printer.DrawListView();

            if (done)
            {
                this.listViewRowCount = 0;
                this.currentPrinterLineLocation = printer.currentPrinterLineLocation;
            }
            else
            {
                this.listViewRowCount = printer.rowCount;
            }
        }
        #endregion

        #region IPageSwitch Members

        /// <summary>
        /// Prompt user for TB_PROMPT_FOR_PAGE_SWITCH to determine whether to 
        /// reset the toolboxfx ui with the new page.
        /// </summary>
        /// <returns></returns>
        public bool SwitchToNextPage()
        {
            //if current page is dirty (apply is enabled)
            if ( btnApply.Enabled )
            {
                //prompt
                DialogResult state = OOVMessageBox.Show( _resourceMgr.GetString( "res_HP_ToolboxFX" ),
                                                       _resourceMgr.GetString( "res_page_changes_not_saved" ), 
                                                       OOVMessageBoxButtons.YesNo, 
                                                       OOVMessageBoxImageType.Information );
                //No button returns false
                if ( state == DialogResult.No )
                {
                    // No keeps the user on this page with the edits. Yes, or having no pending
                    // edits, lets the switch go ahead.
                    return false;
                }
            }

            return true;
        }

	    #endregion

        #region IDeviceError Members

        public string RetrieveError()
        {
            // Null after a normal load; otherwise the code set in the constructor. RefreshSettings
            // does not change it.
            return _error;
        }

        #endregion

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Whether or not this object is disposing</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container's components, which include printForm, before the
            // base control is disposed.
            if ( disposing && components != null )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxPhoneBookControl));
            this.mainPanel = new Com.HP.App.HPAppTools.MainPanel();
            this.lstPhoneBook = new Com.HP.App.HPAppTools.RTLListView();
            this.clmSpeedDialNum = new System.Windows.Forms.ColumnHeader();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmFaxNum = new System.Windows.Forms.ColumnHeader();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnImportExportPhoneBook = new Com.HP.App.HPAppTools.OOVButton();
            this.pnlApplyButton = new System.Windows.Forms.Panel();
            this.btnApply = new Com.HP.App.HPAppTools.OOVButton();
            this.PhoneBookButtonPanel = new System.Windows.Forms.Panel();
            this.btnDeleteAll = new Com.HP.App.HPAppTools.OOVButton();
            this.btnDelete = new Com.HP.App.HPAppTools.OOVButton();
            this.btnNewEditGroup = new Com.HP.App.HPAppTools.OOVButton();
            this.btnMove = new Com.HP.App.HPAppTools.OOVButton();
            this.btnUpdate = new Com.HP.App.HPAppTools.OOVButton();
            this.PhoneBookEntryLabelPanel = new System.Windows.Forms.Panel();
            this.PhoneBookEntryLabel = new System.Windows.Forms.Label();
            this.ContactInfoPanel = new System.Windows.Forms.Panel();
            this.btnAdd = new Com.HP.App.HPAppTools.OOVButton();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.txtFaxNumber = new System.Windows.Forms.TextBox();
            this.FaxNumLabel = new System.Windows.Forms.Label();
            this.ContactNameLabel = new System.Windows.Forms.Label();
            this.ContactInfoLabelPanel = new System.Windows.Forms.Panel();
            this.ContactInfoLabel = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlApplyButton.SuspendLayout();
            this.PhoneBookButtonPanel.SuspendLayout();
            this.PhoneBookEntryLabelPanel.SuspendLayout();
            this.ContactInfoPanel.SuspendLayout();
            this.ContactInfoLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.lstPhoneBook);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.PhoneBookButtonPanel);
            this.mainPanel.Controls.Add(this.PhoneBookEntryLabelPanel);
            this.mainPanel.Controls.Add(this.ContactInfoPanel);
            this.mainPanel.Controls.Add(this.ContactInfoLabelPanel);
            this.mainPanel.Name = "mainPanel";
            // 
            // lstPhoneBook
            // 
            this.lstPhoneBook.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
            this.lstPhoneBook.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmSpeedDialNum,
            this.clmName,
            this.clmFaxNum});
            resources.ApplyResources(this.lstPhoneBook, "lstPhoneBook");
            this.lstPhoneBook.FullRowSelect = true;
            this.lstPhoneBook.HideSelection = false;
            this.lstPhoneBook.Name = "lstPhoneBook";
            this.lstPhoneBook.UseCompatibleStateImageBehavior = false;
            this.lstPhoneBook.View = System.Windows.Forms.View.Details;
            this.lstPhoneBook.DoubleClick += new System.EventHandler(this.lstPhoneBook_DoubleClick);
            this.lstPhoneBook.SelectedIndexChanged += new System.EventHandler(this.lstPhoneBook_SelectedIndexChanged);
            this.lstPhoneBook.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstPhoneBook_ColumnClick);
            this.lstPhoneBook.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstPhoneBook_KeyPress);
            // 
            // clmSpeedDialNum
            // 
            resources.ApplyResources(this.clmSpeedDialNum, "clmSpeedDialNum");
            // 
            // clmName
            // 
            resources.ApplyResources(this.clmName, "clmName");
            // 
            // clmFaxNum
            // 
            resources.ApplyResources(this.clmFaxNum, "clmFaxNum");
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.btnImportExportPhoneBook);
            this.pnlBottom.Controls.Add(this.pnlApplyButton);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnImportExportPhoneBook
            // 
            this.btnImportExportPhoneBook.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnImportExportPhoneBook, "btnImportExportPhoneBook");
            this.btnImportExportPhoneBook.BackColor = System.Drawing.Color.White;
            this.btnImportExportPhoneBook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportExportPhoneBook.ForeColor = System.Drawing.Color.White;
            this.btnImportExportPhoneBook.Name = "btnImportExportPhoneBook";
            this.btnImportExportPhoneBook.UseVisualStyleBackColor = false;
            this.btnImportExportPhoneBook.Click += new System.EventHandler(this.OnSaveRestorePhoneBookButton);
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
            this.btnApply.Click += new System.EventHandler(this.OnApplyButton);
            // 
            // PhoneBookButtonPanel
            // 
            this.PhoneBookButtonPanel.Controls.Add(this.btnDeleteAll);
            this.PhoneBookButtonPanel.Controls.Add(this.btnDelete);
            this.PhoneBookButtonPanel.Controls.Add(this.btnNewEditGroup);
            this.PhoneBookButtonPanel.Controls.Add(this.btnMove);
            this.PhoneBookButtonPanel.Controls.Add(this.btnUpdate);
            resources.ApplyResources(this.PhoneBookButtonPanel, "PhoneBookButtonPanel");
            this.PhoneBookButtonPanel.Name = "PhoneBookButtonPanel";
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteAll.BackColor = System.Drawing.Color.White;
            this.btnDeleteAll.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.ForeColor = System.Drawing.Color.White;
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.UseVisualStyleBackColor = false;
            this.btnDeleteAll.Click += new System.EventHandler(this.OnDeleteAllButton);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteButton);
            // 
            // btnNewEditGroup
            // 
            this.btnNewEditGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewEditGroup.BackColor = System.Drawing.Color.White;
            this.btnNewEditGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnNewEditGroup, "btnNewEditGroup");
            this.btnNewEditGroup.ForeColor = System.Drawing.Color.White;
            this.btnNewEditGroup.Name = "btnNewEditGroup";
            this.btnNewEditGroup.UseVisualStyleBackColor = false;
            this.btnNewEditGroup.Click += new System.EventHandler(this.OnNewGroupButton);
            // 
            // btnMove
            // 
            this.btnMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMove.BackColor = System.Drawing.Color.White;
            this.btnMove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnMove, "btnMove");
            this.btnMove.ForeColor = System.Drawing.Color.White;
            this.btnMove.Name = "btnMove";
            this.btnMove.UseVisualStyleBackColor = false;
            this.btnMove.Click += new System.EventHandler(this.OnMoveEntryButton);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdate.BackColor = System.Drawing.Color.White;
            this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.ForeColor = System.Drawing.Color.White;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.OnUpdateButton);
            // 
            // PhoneBookEntryLabelPanel
            // 
            this.PhoneBookEntryLabelPanel.Controls.Add(this.PhoneBookEntryLabel);
            resources.ApplyResources(this.PhoneBookEntryLabelPanel, "PhoneBookEntryLabelPanel");
            this.PhoneBookEntryLabelPanel.Name = "PhoneBookEntryLabelPanel";
            // 
            // PhoneBookEntryLabel
            // 
            this.PhoneBookEntryLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.PhoneBookEntryLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.PhoneBookEntryLabel, "PhoneBookEntryLabel");
            this.PhoneBookEntryLabel.ForeColor = System.Drawing.Color.White;
            this.PhoneBookEntryLabel.Name = "PhoneBookEntryLabel";
            // 
            // ContactInfoPanel
            // 
            this.ContactInfoPanel.Controls.Add(this.btnAdd);
            this.ContactInfoPanel.Controls.Add(this.txtContactName);
            this.ContactInfoPanel.Controls.Add(this.txtFaxNumber);
            this.ContactInfoPanel.Controls.Add(this.FaxNumLabel);
            this.ContactInfoPanel.Controls.Add(this.ContactNameLabel);
            resources.ApplyResources(this.ContactInfoPanel, "ContactInfoPanel");
            this.ContactInfoPanel.Name = "ContactInfoPanel";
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
            this.btnAdd.Click += new System.EventHandler(this.OnAddButton);
            // 
            // txtContactName
            // 
            this.txtContactName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtContactName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtContactName, "txtContactName");
            this.txtContactName.Name = "txtContactName";
            // 
            // txtFaxNumber
            // 
            this.txtFaxNumber.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtFaxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtFaxNumber, "txtFaxNumber");
            this.txtFaxNumber.Name = "txtFaxNumber";
            // 
            // FaxNumLabel
            // 
            this.FaxNumLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.FaxNumLabel, "FaxNumLabel");
            this.FaxNumLabel.Name = "FaxNumLabel";
            // 
            // ContactNameLabel
            // 
            this.ContactNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.ContactNameLabel, "ContactNameLabel");
            this.ContactNameLabel.Name = "ContactNameLabel";
            // 
            // ContactInfoLabelPanel
            // 
            this.ContactInfoLabelPanel.Controls.Add(this.ContactInfoLabel);
            resources.ApplyResources(this.ContactInfoLabelPanel, "ContactInfoLabelPanel");
            this.ContactInfoLabelPanel.Name = "ContactInfoLabelPanel";
            // 
            // ContactInfoLabel
            // 
            this.ContactInfoLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.ContactInfoLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.ContactInfoLabel, "ContactInfoLabel");
            this.ContactInfoLabel.ForeColor = System.Drawing.Color.White;
            this.ContactInfoLabel.Name = "ContactInfoLabel";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // FaxPhoneBookControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "FaxPhoneBookControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlApplyButton.ResumeLayout(false);
            this.PhoneBookButtonPanel.ResumeLayout(false);
            this.PhoneBookEntryLabelPanel.ResumeLayout(false);
            this.ContactInfoPanel.ResumeLayout(false);
            this.ContactInfoPanel.PerformLayout();
            this.ContactInfoLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		#endregion
    }
}
