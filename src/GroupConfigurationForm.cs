/*
 * Runs a modal dialog for editing a phone book group, showing the entries that can be added beside
 * the entries already in the group. The constructor fills the member id array either from the
 * caller's multi-selection or from the existing group's data, then builds both lists from the full
 * phone book using that array. Add and Remove, by button or by double-click, move items between
 * the two lists and keep the shared id array in step. OK checks the name and the member count
 * before setting the dialog result; the caller then reads GroupName and GroupEntries.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;

namespace ZenvaRex
{
    public class GroupConfigurationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept for OKButton_Click, which looks up its error texts after construction; the
        /// parameterless constructor leaves it null.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// Speed-dial ids of the group's members, parsed from the IdNumber column; null means no
        /// members yet, and after the last member is removed it becomes an empty array, not null.
        /// </summary>
        private int[] _groupEntries = null;

        /// <summary>
        /// Created in the parameterized constructor before WriteStrings runs, because WriteStrings
        /// attaches the Add and Remove tooltips to it.
        /// </summary>
        private ToolTip _addRemoveToolTip;

        /// <summary>
        /// The caller's full phone book list; it is only read, as the source for both lists here.
        /// </summary>
        private ListView _phoneBookList;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.Label lblAddNote;
        private System.Windows.Forms.Label lblAvailableEntries;
        private System.Windows.Forms.Label lblGroupEntries;
        private OOVButton btnOK;
        private OOVButton btnCancel;
        private System.Windows.Forms.TextBox txtBoxGroupName;
        private RTLListView lstViewSpeedDial;
        private RTLListView lstViewEntriesInGroup;
        private System.Windows.Forms.GroupBox grpBoxSeparator1;
        private System.Windows.Forms.GroupBox grpBoxSeparator2;
        private System.Windows.Forms.Label lblPhoneBookGroup;
        private OOVButton btnAdd;
        private OOVButton btnRemove;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlTopSeparator;
        private System.ComponentModel.IContainer components = null;

        public GroupConfigurationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires destinationEntry.Tag to be a TagEntryInfo and its ContactName and IdNumber
        /// subitems to be set; selectedItems may be null, and then the group's current members are
        /// loaded instead.
        /// </summary>
        public GroupConfigurationForm(ListView table,
                                        ListViewItem destinationEntry,
                                        ListView.SelectedListViewItemCollection selectedItems,
                                        StringFactory resourceMgr) : this()
        {
            _phoneBookList = table;
            _resourceMgr = resourceMgr;
            txtBoxGroupName.Text = destinationEntry.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
            // The group name is limited to 16 characters at input time; OK checks only that it is
            // non-empty and uses allowed characters.
            txtBoxGroupName.MaxLength = 16;

            _addRemoveToolTip = new ToolTip();

            WriteStrings(resourceMgr, destinationEntry);
			
			//If we're coming in here after selecting multiple entries, convert the selected entries to group entries
			//Otherwise, we're coming in here after selecting a single group entry, so convert the existing entries to 
			//group entries
            if (selectedItems != null)
            {
                _groupEntries = GetGroupEntries(selectedItems);
            }
            else
            {
                // If the destination entry is not already a group, _groupEntries stays null and
                // the dialog opens with an empty member list.
                TagEntryInfo currentEntry = (TagEntryInfo)destinationEntry.Tag;
                if (currentEntry.GroupInfo.IsGroup)
                {
                    _groupEntries = currentEntry.GroupInfo.GroupEntryInfo;
                }
            }

            // Both lists are built from the same _groupEntries, so an id is shown on only one
            // side: the available list skips members and the member list shows only them.
            PopulateSpeedDialList(table, _groupEntries, resourceMgr);
            PopulateEntriesInGroupList(table, _groupEntries, resourceMgr);

            // Both buttons start disabled and are enabled only by the MouseUp handlers once
            // something is selected.
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
        }

        private void WriteStrings(StringFactory resourceMgr, ListViewItem currentItem)
        {
            this.Text = resourceMgr.GetString("res_fax_pb_group_window_title");
            this.AccessibleName = resourceMgr.GetString("res_fax_pb_group_window_title");

            // The resource text is a format string whose placeholder receives the destination
            // entry's speed-dial number, so the title names the slot being edited.
            string phoneBookGroupLabel = string.Format(resourceMgr.GetString("res_fax_pb_group_title_for_sd_num"), currentItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text);
			
            lblPhoneBookGroup.Text = phoneBookGroupLabel;
            lblPhoneBookGroup.AccessibleName = phoneBookGroupLabel;
            lblGroupName.Text = resourceMgr.GetString("res_fax_pb_group_name");
            lblGroupName.AccessibleName = resourceMgr.GetString("res_fax_pb_group_name");
            
            // Separators show no text, but screen readers still get a name for them.
            grpBoxSeparator1.AccessibleName = resourceMgr.GetString("res_Separator");
            grpBoxSeparator2.AccessibleName = resourceMgr.GetString("res_Separator");
            
            lblAddNote.Text = resourceMgr.GetString("res_fax_pb_group_note");
            lblAddNote.AccessibleName = resourceMgr.GetString("res_fax_pb_group_note");
            lblAvailableEntries.Text = resourceMgr.GetString("res_fax_pb_group_available_entries");
            lblAvailableEntries.AccessibleName = resourceMgr.GetString("res_fax_pb_group_available_entries");
            lblGroupEntries.Text = resourceMgr.GetString("res_fax_pb_group_group_entries");
            lblGroupEntries.AccessibleName = resourceMgr.GetString("res_fax_pb_group_group_entries");

            lstViewSpeedDial.AccessibleName = resourceMgr.GetString("res_fax_pb_group_available_entries");
            lstViewEntriesInGroup.AccessibleName = resourceMgr.GetString("res_fax_pb_group_group_entries");
            btnAdd.AccessibleName = resourceMgr.GetString("res_Button_Add");
            _addRemoveToolTip.SetToolTip(btnAdd, resourceMgr.GetString("res_add_individuals"));
            btnRemove.AccessibleName = resourceMgr.GetString("res_Button_Remove");
            _addRemoveToolTip.SetToolTip(btnRemove, resourceMgr.GetString("res_remove_individuals"));
            btnOK.Text = resourceMgr.GetString("res_OK");
            btnOK.AccessibleName = resourceMgr.GetString("res_OK");
            btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            btnCancel.AccessibleName = resourceMgr.GetString("res_Button_Cancel");
        }

        /// <summary>
        /// Collects the speed-dial ids of the selected entries that can be group members: they must
        /// not be groups themselves and must have both a name and a fax number. Returns null, not
        /// an empty array, when none qualify, e.g. when all selected items are groups.
        /// </summary>
        private int[] GetGroupEntries(ListView.SelectedListViewItemCollection entries)
        {
            if (entries != null)
            {
                int groupEntriesIndex = 0;
                int[] groupEntries = null;
                for (int i = 0; i < entries.Count; i++)
                {
                    ListViewItem currentItem = entries[i];
                    TagEntryInfo entryInfo = (TagEntryInfo)currentItem.Tag;
                    string entryName = currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                    string entryNumber = currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;

                    if (!entryInfo.GroupInfo.IsGroup && !entryName.Equals(string.Empty) && !entryNumber.Equals(string.Empty))
                    {
                        // The array grows by one slot for each accepted entry; a new slot starts
                        // at zero and is then overwritten with the parsed id.
                        groupEntries = GrowGroupEntryArrayByOne(groupEntries);
                        // Throws FormatException if an accepted entry's IdNumber text is not an
                        // integer.
                        groupEntries[groupEntriesIndex] = int.Parse(currentItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text);
                        groupEntriesIndex++;
                    }
                }
                return groupEntries;
            }
            return null;
        }

        /// <summary>
        /// Fills the available-entries list with every phone book entry that could be added.
        /// Because of the rule below, groups, current members and entries with no name or no fax
        /// number are all left out.
        /// </summary>
        private void PopulateSpeedDialList(ListView lstPhoneBook,
                                            int[] groupEntries,
                                            StringFactory resourceMgr)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The list is mirrored only for Arabic and Hebrew UI cultures; other right-to-left
            // languages keep the default layout.
            if (cultureInfo.TwoLetterISOLanguageName.Equals("ar") || cultureInfo.TwoLetterISOLanguageName.Equals("he"))
                lstViewSpeedDial.Mirrored = true;

            ColumnHeader speedDialColumn = new ColumnHeader();

            speedDialColumn.Text = resourceMgr.GetString("res_fax_pb_group_entry_num");
            speedDialColumn.Width = 40;
            lstViewSpeedDial.Columns.Add(speedDialColumn);
            ColumnHeader entryNameColumn = new ColumnHeader();
            entryNameColumn.Text = resourceMgr.GetString("res_Name");
            // The name column takes all the width the 40-pixel number column leaves, so the two
            // columns fill the list.
            entryNameColumn.Width = lstViewSpeedDial.Width - speedDialColumn.Width;
            lstViewSpeedDial.Columns.Add(entryNameColumn);
            // Sorts rows by the numeric value of their speed-dial text, so 9 comes before 10,
            // where a text sort would put 10 first.
            lstViewSpeedDial.ListViewItemSorter = new ZenvaRex.ListViewItemComparer();

            ArrayList entriesInGroup = null;
            if (groupEntries != null)
            {
                // Copied into an ArrayList so Contains can check membership against boxed ints;
                // the int.Parse result below is boxed the same way, so the values compare equal.
                entriesInGroup = new ArrayList(groupEntries);
            }
            else
            {
                entriesInGroup = new ArrayList();
            }

            foreach (ListViewItem currentItem in lstPhoneBook.Items)
            {
                TagEntryInfo entryInfo = (TagEntryInfo)currentItem.Tag;
                bool isGroup = entryInfo.GroupInfo.IsGroup;
                string speedDial = currentItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                string name = string.Empty;
                if (currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text != null && !currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals(string.Empty))
                {
                    name = currentItem.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                }
                string number = string.Empty;
                if (currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text != null && !currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals(string.Empty))
                {
                    number = currentItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                }
                
                //If the item is not a group, is not in the current groupEntry list, and has a name
                //and a phone number, display it; otherwise, do not
                if (!isGroup && !entriesInGroup.Contains(int.Parse(speedDial)) 
                    && !name.Equals(string.Empty) && !number.Equals(string.Empty))
                {
                    ListViewItem item = new ListViewItem(speedDial);
                    item.SubItems.Add(name);
                    lstViewSpeedDial.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Fills the member list in the order of groupEntries; the comparer set below then re-sorts
        /// it by number. Ids with no matching phone book entry are skipped here but remain in
        /// _groupEntries.
        /// </summary>
        private void PopulateEntriesInGroupList(ListView lstPhoneBook,
                                                int[] groupEntries,
                                                StringFactory resourceMgr)
        {
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            if (cultureInfo.TwoLetterISOLanguageName.Equals("ar") || cultureInfo.TwoLetterISOLanguageName.Equals("he"))
                lstViewEntriesInGroup.Mirrored = true;

            ColumnHeader speedDialColumn = new ColumnHeader();

            speedDialColumn.Text = resourceMgr.GetString("res_fax_pb_group_entry_num");
            speedDialColumn.Width = 40;
            lstViewEntriesInGroup.Columns.Add(speedDialColumn);
            ColumnHeader entryNameColumn = new ColumnHeader();

            entryNameColumn.Text = resourceMgr.GetString("res_Name");
            entryNameColumn.Width = lstViewEntriesInGroup.Width - speedDialColumn.Width;
            lstViewEntriesInGroup.Columns.Add(entryNameColumn);
            lstViewEntriesInGroup.ListViewItemSorter = new ZenvaRex.ListViewItemComparer();

            if (groupEntries != null)
            {
                foreach (int entryNum in groupEntries)
                {
                    ListViewItem entry = GetPhoneBookEntry(entryNum, lstPhoneBook);
                    
                    if (entry != null)
                    {
                        ListViewItem item = new ListViewItem(entry.SubItems[(int)PhoneBookColumnNames.IdNumber].Text);
                        string name = string.Empty;
                        // An empty name is still added, unlike in the available list, so a member
                        // whose name was cleared still appears in the group.
                        if (entry.SubItems[(int)PhoneBookColumnNames.ContactName].Text != null && !entry.SubItems[(int)PhoneBookColumnNames.ContactName].Text.Equals(string.Empty))
                        {
                            name = entry.SubItems[(int)PhoneBookColumnNames.ContactName].Text;
                        }
                        item.SubItems.Add(name);
                        lstViewEntriesInGroup.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first phone book item whose IdNumber text equals the id written in decimal,
        /// or null. The match is textual, so an entry stored as 07 would not match id 7.
        /// </summary>
        private ListViewItem GetPhoneBookEntry(int entryNum,
                                                ListView lstPhoneBook)
        {
            string entrySpeedDialNum = entryNum.ToString();
            foreach (ListViewItem currentItem in lstPhoneBook.Items)
            {
                string speedDial = currentItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                if (speedDial.Equals(entrySpeedDialNum))
                {
                    return currentItem;
                }
            }
            return null;
        }

        public string GroupName
        {
            get { return txtBoxGroupName.Text; }
        }

        /// <summary>
        /// Returns the field itself, not a copy, and may be null when the group has no members.
        /// </summary>
        public int[] GroupEntries
        {
            get { return _groupEntries; }
        }

        /// <summary>
        /// Linear search of _groupEntries; false when the array is null or empty.
        /// </summary>
        private bool IsEntryInGroup(int entry)
        {
            if (_groupEntries != null)
            {
                foreach (int currentEntry in _groupEntries)
                {
                    if (currentEntry == entry)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new array one slot longer holding ary's values in the same order, with the new
        /// last slot left at zero; a null input gives a one-slot array.
        /// </summary>
        private int[] GrowGroupEntryArrayByOne(int[] ary)
        {
            int[] newArray = null;

            if (ary == null)
            {
                newArray = new int[1];
            }
            else
            {
                newArray = new int[ary.Length + 1];
                Array.Copy(ary, newArray, ary.Length);
            }
            return newArray;
        }

        /// <summary>
        /// Moves each selected available item to the member list, reusing the same ListViewItem
        /// object. The id is appended to _groupEntries only if it is not already there, so repeated
        /// adds do not create duplicates.
        /// </summary>
        private void AddToGroup()
        {
            foreach (ListViewItem currentItem in lstViewSpeedDial.SelectedItems)
            {
                int itemVal = int.Parse(currentItem.Text);
                if (!IsEntryInGroup(itemVal))
                {
                    AddEntryToGroup(itemVal);
                }
                lstViewSpeedDial.Items.Remove(currentItem);
                lstViewEntriesInGroup.Items.Add(currentItem);
            }
        }

        /// <summary>
        /// Appends item as the last element, e.g. [3, 7] becomes [3, 7, 9] when 9 is added.
        /// </summary>
        private void AddEntryToGroup(int item)
        {
            _groupEntries = GrowGroupEntryArrayByOne(_groupEntries);
            _groupEntries[_groupEntries.Length - 1] = item;
        }

        /// <summary>
        /// Mirror of AddToGroup: moves the selected member items back to the available list and
        /// drops their ids from _groupEntries.
        /// </summary>
        private void RemoveFromGroup()
        {
            foreach (ListViewItem currentItem in lstViewEntriesInGroup.SelectedItems)
            {
                int itemVal = int.Parse(currentItem.Text);
                // This check also ensures _groupEntries is non-null before RemoveEntryFromGroup
                // clones it.
                if (IsEntryInGroup(itemVal))
                {
                    RemoveEntryFromGroup(itemVal);
                }
                lstViewEntriesInGroup.Items.Remove(currentItem);
                lstViewSpeedDial.Items.Add(currentItem);
            }
        }

        /// <summary>
        /// Removes only the first occurrence of item. It marks that slot with -1 in a clone and
        /// then copies every other slot into an array one shorter, e.g. [3, 7, 9] with 7 removed
        /// becomes [3, -1, 9] and then [3, 9]. If the id is absent, _groupEntries is left
        /// unchanged.
        /// </summary>
        private void RemoveEntryFromGroup(int item)
        {
            int[] copyGroupEntries = (int[])_groupEntries.Clone();
            bool found = false;

            for (int i = 0; i < copyGroupEntries.Length; i++)
            {
                int currentEntry = copyGroupEntries[i];
                if (currentEntry == item)
                {
                    copyGroupEntries[i] = -1;
                    found = true;
                    break;
                }
            }

            if (found)
            {
                // The new length is one less than before, which fits exactly because only one slot
                // was marked.
                _groupEntries = new int[copyGroupEntries.Length - 1];

                int counter = 0;
                foreach (int currentEntry in copyGroupEntries)
                {
                    if (currentEntry != -1)
                    {
                        _groupEntries[counter] = currentEntry;
                        counter++;
                    }
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AddToGroup();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            RemoveFromGroup();
        }

        private void speedDialListView_DoubleClick(object sender, EventArgs e)
        {
            AddToGroup();
        }

        private void entriesInGroupListView_DoubleClick(object sender, EventArgs e)
        {
            RemoveFromGroup();
        }

        /// <summary>
        /// Also runs on Enter, because btnOK is the form's AcceptButton. Each failed check shows a
        /// message and returns before DialogResult is set to OK, so the dialog stays open. The
        /// checks run in order: empty name, invalid character, then no members.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            string errStr;

            if (txtBoxGroupName.Text.Equals(string.Empty))
            {               
                errStr = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");

                OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"),
                                    errStr,
                                    OOVMessageBoxButtons.OK,
                                    OOVMessageBoxImageType.Information);
                txtBoxGroupName.Focus();
                // Sets DialogResult back to None so the form does not close when this check fails.
                this.DialogResult = DialogResult.None;
                return;
            }
            else
            {
                int invalidCharIndex = 0;
                if (!AppUtilities.IsValidGeckoCharString(txtBoxGroupName.Text))
                {
                    // The index is used both to show the offending character in the message and to
                    // select just that character in the text box.
                    invalidCharIndex = AppUtilities.FindInvalidGeckoChar(txtBoxGroupName.Text);
                    string errTitle = _resourceMgr.GetString("res_HPToolboxFX");
                    errStr = _resourceMgr.GetString("res_err_invDialPrefix2") + "\r\n\r\n" +
                            _resourceMgr.GetString("res_invalid_char") + " " + txtBoxGroupName.Text[invalidCharIndex];
                    OOVMessageBox.Show(errTitle,
                                        errStr,
                                        OOVMessageBoxButtons.OK,
                                        OOVMessageBoxImageType.Information);
                    txtBoxGroupName.Focus();
                    txtBoxGroupName.Select(invalidCharIndex, 1);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The member list's item count is checked, not _groupEntries, so a group whose only
            // ids had no matching phone book entry is rejected here.
            if (lstViewEntriesInGroup.Items.Count == 0)
            {
                errStr = _resourceMgr.GetString("res_fax_pb_group_select_group_entry");
                OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"),
                                    errStr,
                                    OOVMessageBoxButtons.OK,
                                    OOVMessageBoxImageType.Information);
                txtBoxGroupName.Focus();
                txtBoxGroupName.SelectAll();
                return;
            }

            // Setting OK closes the modal dialog; GroupName and GroupEntries then hold the result
            // for the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Add is enabled only while the available list has a selection; this runs after each mouse
        /// release, not on keyboard selection changes.
        /// </summary>
        private void lstViewSpeedDial_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstViewSpeedDial.SelectedItems.Count != 0)
            {
                btnAdd.Enabled = true;
                return;
            }
            btnAdd.Enabled = false;
        }

        /// <summary>
        /// Same rule as the handler above, for the Remove button and the member list.
        /// </summary>
        private void lstViewEntriesInGroup_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstViewEntriesInGroup.SelectedItems.Count != 0)
            {
                btnRemove.Enabled = true;
                return;
            }
            btnRemove.Enabled = false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when called from Dispose; the base class is
            // always called last.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupConfigurationForm));
            this.lstViewSpeedDial = new Com.HP.App.HPAppTools.RTLListView();
            this.txtBoxGroupName = new System.Windows.Forms.TextBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnRemove = new Com.HP.App.HPAppTools.OOVButton();
            this.btnAdd = new Com.HP.App.HPAppTools.OOVButton();
            this.btnOK = new Com.HP.App.HPAppTools.OOVButton();
            this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
            this.grpBoxSeparator1 = new System.Windows.Forms.GroupBox();
            this.lblAddNote = new System.Windows.Forms.Label();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.lblAvailableEntries = new System.Windows.Forms.Label();
            this.lblGroupEntries = new System.Windows.Forms.Label();
            this.lstViewEntriesInGroup = new Com.HP.App.HPAppTools.RTLListView();
            this.pnlTopSeparator = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblPhoneBookGroup = new System.Windows.Forms.Label();
            this.grpBoxSeparator2 = new System.Windows.Forms.GroupBox();
            this.mainPanel.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstViewSpeedDial
            // 
            this.lstViewSpeedDial.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lstViewSpeedDial.FullRowSelect = true;
            this.lstViewSpeedDial.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstViewSpeedDial, "lstViewSpeedDial");
            this.lstViewSpeedDial.Name = "lstViewSpeedDial";
            this.lstViewSpeedDial.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstViewSpeedDial.UseCompatibleStateImageBehavior = false;
            this.lstViewSpeedDial.View = System.Windows.Forms.View.Details;
            this.lstViewSpeedDial.DoubleClick += new System.EventHandler(this.speedDialListView_DoubleClick);
            this.lstViewSpeedDial.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewSpeedDial_MouseUp);
            // 
            // txtBoxGroupName
            // 
            this.txtBoxGroupName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.txtBoxGroupName, "txtBoxGroupName");
            this.txtBoxGroupName.Name = "txtBoxGroupName";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlContent);
            this.mainPanel.Controls.Add(this.pnlTopSeparator);
            this.mainPanel.Controls.Add(this.pnlTitle);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.btnRemove);
            this.pnlContent.Controls.Add(this.btnAdd);
            this.pnlContent.Controls.Add(this.btnOK);
            this.pnlContent.Controls.Add(this.btnCancel);
            this.pnlContent.Controls.Add(this.grpBoxSeparator1);
            this.pnlContent.Controls.Add(this.lblAddNote);
            this.pnlContent.Controls.Add(this.lblGroupName);
            this.pnlContent.Controls.Add(this.lblAvailableEntries);
            this.pnlContent.Controls.Add(this.lblGroupEntries);
            this.pnlContent.Controls.Add(this.txtBoxGroupName);
            this.pnlContent.Controls.Add(this.lstViewEntriesInGroup);
            this.pnlContent.Controls.Add(this.lstViewSpeedDial);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.BackColor = System.Drawing.Color.White;
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.ForeColor = System.Drawing.Color.White;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.removeButton_Click);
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
            this.btnAdd.Click += new System.EventHandler(this.addButton_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.OKButton_Click);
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
            // grpBoxSeparator1
            // 
            this.grpBoxSeparator1.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            this.grpBoxSeparator1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.grpBoxSeparator1, "grpBoxSeparator1");
            this.grpBoxSeparator1.Name = "grpBoxSeparator1";
            this.grpBoxSeparator1.TabStop = false;
            // 
            // lblAddNote
            // 
            this.lblAddNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAddNote, "lblAddNote");
            this.lblAddNote.Name = "lblAddNote";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.Name = "lblGroupName";
            // 
            // lblAvailableEntries
            // 
            this.lblAvailableEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAvailableEntries, "lblAvailableEntries");
            this.lblAvailableEntries.Name = "lblAvailableEntries";
            // 
            // lblGroupEntries
            // 
            this.lblGroupEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblGroupEntries, "lblGroupEntries");
            this.lblGroupEntries.Name = "lblGroupEntries";
            // 
            // lstViewEntriesInGroup
            // 
            this.lstViewEntriesInGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lstViewEntriesInGroup.FullRowSelect = true;
            this.lstViewEntriesInGroup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstViewEntriesInGroup, "lstViewEntriesInGroup");
            this.lstViewEntriesInGroup.Name = "lstViewEntriesInGroup";
            this.lstViewEntriesInGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstViewEntriesInGroup.UseCompatibleStateImageBehavior = false;
            this.lstViewEntriesInGroup.View = System.Windows.Forms.View.Details;
            this.lstViewEntriesInGroup.DoubleClick += new System.EventHandler(this.entriesInGroupListView_DoubleClick);
            this.lstViewEntriesInGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewEntriesInGroup_MouseUp);
            // 
            // pnlTopSeparator
            // 
            this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
            this.pnlTopSeparator.Name = "pnlTopSeparator";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblPhoneBookGroup);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // lblPhoneBookGroup
            // 
            this.lblPhoneBookGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblPhoneBookGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            resources.ApplyResources(this.lblPhoneBookGroup, "lblPhoneBookGroup");
            this.lblPhoneBookGroup.ForeColor = System.Drawing.Color.White;
            this.lblPhoneBookGroup.Name = "lblPhoneBookGroup";
            // 
            // grpBoxSeparator2
            // 
            resources.ApplyResources(this.grpBoxSeparator2, "grpBoxSeparator2");
            this.grpBoxSeparator2.Name = "grpBoxSeparator2";
            this.grpBoxSeparator2.TabStop = false;
            // 
            // GroupConfigurationForm
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupConfigurationForm";
            this.ShowInTaskbar = false;
            this.mainPanel.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>
    /// Orders ListViewItems by their Text parsed as a 32-bit integer; both lists here use it with
    /// the default constructor.
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }

        /// <summary>
        /// Throws FormatException if either item's Text is not an integer. For example, with 12 and
        /// 5 it returns 1, so 5 sorts first.
        /// </summary>
        public int Compare(object x, object y)
        {
            int intX = Int32.Parse(((ListViewItem)x).Text);
            int intY = Int32.Parse(((ListViewItem)y).Text);
            if (intX < intY)
            {
                return -1;
            }
            else if (intX > intY)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
