/*
 * Loads the device's email-contact table on a background thread, lets the user add, edit and clear
 * entries, and sends only the changed entries back when Apply is pressed. The fetched list is
 * expanded to one entry per slot up to MaxContacts, and each list-view row holds the entry number,
 * name, address and two hidden "true"/"false" text flags: in use, and changed. Every button
 * handler reads and writes these flags, so the list view itself is the working copy. Init starts
 * the fetch and a 12-second watchdog, and whichever ends first closes the please-wait box on the
 * UI thread and fills the list. An enabled Apply button marks unsaved edits, which
 * SwitchToNextPage asks about.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;
using System.Net.Mail;
using System.Threading;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPAppTools;
using Com.HP.HPXML;
using Com.HP.HPXML.PLSXML;
using Com.HP.App.HPTools.HPDebug;
using HPDebug = Com.HP.App.HPTools.HPDebug;
using TMGDevelopment.Windows.Forms;

namespace ZenvaRex
{
  //# UserControl for email contacts
  public class EmailContactsControl : UserControl, IToolBarItems, Com.HP.App.HPAppTools.IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch
  {
    /// <summary>
    /// Owns the print form; it is disposed with this control in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private OOVButton btnAdd;
    private System.Windows.Forms.TextBox txtContactName;
    private System.Windows.Forms.TextBox txtEmailAddress;
    private System.Windows.Forms.Label lblEmailAddress;
    private System.Windows.Forms.Label lblContactName;
    private OOVButton btnUpdate;
    private System.Windows.Forms.PrintDialog printDialog;
    private System.Drawing.Printing.PrintDocument printDocument;
    private TMGDevelopment.Windows.Forms.PrintForm printForm;
    private OOVButton btnApply;
    private OOVButton btnDeleteAll;
    private OOVButton btnDelete;
    private System.Windows.Forms.TableLayoutPanel tblPanelMain;
    private System.Windows.Forms.Label lblAddEmailContact;
    private System.Windows.Forms.Label lblEmailContactsList;
    /// <summary>
    /// Five columns: entry number, name, address, then the hidden in-use flag (index 3) and changed
    /// flag (index 4).
    /// </summary>
    private RTLListView lstEmailContacts;

    ClientDevice _theDevice;
    string _error;
    StringFactory _resourceMgr;
    /// <summary>
    /// After a fetch this holds one entry per slot; Apply replaces it with only the changed
    /// entries, and the watchdog sets it to null on timeout.
    /// </summary>
    EmailContacts _contactList;
    /// <summary>
    /// Slot count taken from the device on fetch and sent back as MaxContacts with every post.
    /// </summary>
    uint _maxNrOfContacts;
    DfAPleaseWait _plsWaitUI;
    ListViewColumnSorter _lvwColumnSorter;
    /// <summary>
    /// Row at which the next printed page resumes; 0 once the whole list has been printed.
    /// </summary>
    int listViewRowCount = 0; // additional rows that might have not been printed previously
    /// <summary>
    /// Vertical print position; the page handler sets it to 85, below the header, before drawing
    /// rows.
    /// </summary>
    int currentPrinterLineLocation = 0; // additional lines that might have not been printed previously

    //# Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      // Components are released only on an explicit Dispose, not from a finalizer pass.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Lays out a table: row 0 title, row 1 field labels, row 2 name box, address box and Add, row
    /// 3 list title, row 4 Delete, Delete All and Update, row 5 the list across five columns, row 6
    /// Apply in column 4.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailContactsControl));
      this.txtContactName = new System.Windows.Forms.TextBox();
      this.txtEmailAddress = new System.Windows.Forms.TextBox();
      this.lblEmailAddress = new System.Windows.Forms.Label();
      this.lblContactName = new System.Windows.Forms.Label();
      this.printDialog = new System.Windows.Forms.PrintDialog();
      this.printDocument = new System.Drawing.Printing.PrintDocument();
      this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
      this.tblPanelMain = new System.Windows.Forms.TableLayoutPanel();
      this.lstEmailContacts = new RTLListView();
      this.btnDeleteAll = new OOVButton();
      this.btnDelete = new OOVButton();
      this.lblAddEmailContact = new System.Windows.Forms.Label();
      this.lblEmailContactsList = new System.Windows.Forms.Label();
      this.btnAdd = new OOVButton();
      this.btnUpdate = new OOVButton();
      this.btnApply = new OOVButton();
      this.tblPanelMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtContactName
      // 
      this.txtContactName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
      this.txtContactName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tblPanelMain.SetColumnSpan(this.txtContactName, 2);
      resources.ApplyResources(this.txtContactName, "txtContactName");
      this.txtContactName.Name = "txtContactName";
      this.txtContactName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContactName_EmailAddress_KeyPress);
      this.txtContactName.TextChanged += new System.EventHandler(this.txtContactName_EmailAddress_TextChanged);
      // 
      // txtEmailAddress
      // 
      this.txtEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
      this.txtEmailAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
      this.txtEmailAddress.Name = "txtEmailAddress";
      this.txtEmailAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContactName_EmailAddress_KeyPress);
      this.txtEmailAddress.TextChanged += new System.EventHandler(this.txtContactName_EmailAddress_TextChanged);
      // 
      // lblEmailAddress
      // 
      this.lblEmailAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
      this.tblPanelMain.SetColumnSpan(this.lblEmailAddress, 2);
      this.lblEmailAddress.Name = "lblEmailAddress";
      // 
      // lblContactName
      // 
      this.lblContactName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      resources.ApplyResources(this.lblContactName, "lblContactName");
      this.tblPanelMain.SetColumnSpan(this.lblContactName, 2);
      this.lblContactName.Name = "lblContactName";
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
      // tblPanelMain
      // 
      resources.ApplyResources(this.tblPanelMain, "tblPanelMain");
      this.tblPanelMain.BackColor = System.Drawing.SystemColors.Window;
      this.tblPanelMain.Controls.Add(this.lstEmailContacts, 0, 5);
      this.tblPanelMain.Controls.Add(this.btnDeleteAll, 1, 4);
      this.tblPanelMain.Controls.Add(this.btnDelete, 0, 4);
      this.tblPanelMain.Controls.Add(this.lblAddEmailContact, 0, 0);
      this.tblPanelMain.Controls.Add(this.txtContactName, 0, 2);
      this.tblPanelMain.Controls.Add(this.lblContactName, 0, 1);
      this.tblPanelMain.Controls.Add(this.lblEmailContactsList, 0, 3);
      this.tblPanelMain.Controls.Add(this.btnAdd, 3, 2);
      this.tblPanelMain.Controls.Add(this.txtEmailAddress, 2, 2);
      this.tblPanelMain.Controls.Add(this.lblEmailAddress, 2, 1);
      this.tblPanelMain.Controls.Add(this.btnUpdate, 2, 4);
      this.tblPanelMain.Controls.Add(this.btnApply, 4, 6);
      this.tblPanelMain.Name = "tblPanelMain";
      // 
      // lstEmailContacts
      // 
      this.lstEmailContacts.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
      this.tblPanelMain.SetColumnSpan(this.lstEmailContacts, 5);
      resources.ApplyResources(this.lstEmailContacts, "lstEmailContacts");
      this.lstEmailContacts.FullRowSelect = true;
      this.lstEmailContacts.HideSelection = false;
      this.lstEmailContacts.Name = "lstEmailContacts";
      this.lstEmailContacts.UseCompatibleStateImageBehavior = false;
      this.lstEmailContacts.View = System.Windows.Forms.View.Details;
      this.lstEmailContacts.DoubleClick += new System.EventHandler(this.lstEmailContacts_DoubleClick);
      this.lstEmailContacts.SelectedIndexChanged += new System.EventHandler(this.lstEmailContacts_SelectedIndexChanged);
      this.lstEmailContacts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstEmailContacts_ColumnClick);
      this.lstEmailContacts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstEmailContacts_KeyPress);
      // 
      // btnDeleteAll
      // 
      this.btnDeleteAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
      this.btnDeleteAll.BackColor = System.Drawing.Color.White;
      this.btnDeleteAll.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnDeleteAll.ForeColor = System.Drawing.Color.White;
      this.btnDeleteAll.MaximumSize = new System.Drawing.Size(0, 21);
      this.btnDeleteAll.MinimumSize = new System.Drawing.Size(86, 21);
      this.btnDeleteAll.Name = "btnDeleteAll";
      this.btnDeleteAll.UseVisualStyleBackColor = false;
      this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.BackColor = System.Drawing.Color.White;
      this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnDelete.ForeColor = System.Drawing.Color.White;
      this.btnDelete.MaximumSize = new System.Drawing.Size(0, 21);
      this.btnDelete.MinimumSize = new System.Drawing.Size(86, 21);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.UseVisualStyleBackColor = false;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // lblAddEmailContact
      // 
      this.lblAddEmailContact.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
      resources.ApplyResources(this.lblAddEmailContact, "lblAddEmailContact");
      this.lblAddEmailContact.BackColor = System.Drawing.Color.FromArgb(150, 143, 137);
      this.tblPanelMain.SetColumnSpan(this.lblAddEmailContact, 5);
      this.lblAddEmailContact.ForeColor = System.Drawing.Color.White;
      this.lblAddEmailContact.Name = "lblAddEmailContact";
      // 
      // lblEmailContactsList
      // 
      this.lblEmailContactsList.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
      resources.ApplyResources(this.lblEmailContactsList, "lblEmailContactsList");
      this.lblEmailContactsList.BackColor = System.Drawing.Color.FromArgb(150, 143, 137);
      this.tblPanelMain.SetColumnSpan(this.lblEmailContactsList, 5);
      this.lblEmailContactsList.ForeColor = System.Drawing.Color.White;
      this.lblEmailContactsList.Name = "lblEmailContactsList";
      // 
      // btnAdd
      // 
      this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnAdd, "btnAdd");
      this.btnAdd.BackColor = System.Drawing.Color.White;
      this.tblPanelMain.SetColumnSpan(this.btnAdd, 2);
      this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnAdd.ForeColor = System.Drawing.Color.White;
      this.btnAdd.MaximumSize = new System.Drawing.Size(0, 21);
      this.btnAdd.MinimumSize = new System.Drawing.Size(74, 21);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.UseVisualStyleBackColor = false;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnUpdate
      // 
      this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnUpdate, "btnUpdate");
      this.btnUpdate.BackColor = System.Drawing.Color.White;
      this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnUpdate.ForeColor = System.Drawing.Color.White;
      this.btnUpdate.MaximumSize = new System.Drawing.Size(0, 21);
      this.btnUpdate.MinimumSize = new System.Drawing.Size(80, 21);
      this.btnUpdate.Name = "btnUpdate";
      this.btnUpdate.UseVisualStyleBackColor = false;
      this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
      // 
      // btnApply
      // 
      this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnApply, "btnApply");
      this.btnApply.BackColor = System.Drawing.Color.White;
      this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnApply.ForeColor = System.Drawing.Color.White;
      this.btnApply.MaximumSize = new System.Drawing.Size(0, 21);
      this.btnApply.MinimumSize = new System.Drawing.Size(86, 21);
      this.btnApply.Name = "btnApply";
      this.btnApply.UseVisualStyleBackColor = false;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // EmailContactsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tblPanelMain);
      this.Name = "EmailContactsControl";
      this.tblPanelMain.ResumeLayout(false);
      this.tblPanelMain.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    //# Constructor
    public EmailContactsControl()
    {
      InitializeComponent();
      // For Arabic or Hebrew UI cultures, only the list view is mirrored.
      CultureInfo curCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
      if (curCulture.TwoLetterISOLanguageName.Equals("ar") || curCulture.TwoLetterISOLanguageName.Equals("he"))
      {
        lstEmailContacts.Mirrored = true;
      }
      // Created once so the fetch and watchdog threads can marshal ClosePleaseWaitUI onto the UI
      // thread through Invoke.
      closePleaseWaitUI = new GetEmailContactsCallback(ClosePleaseWaitUI);
    }

    //# Constructor with params
    public EmailContactsControl(ClientDevice device) : this()
    {
      _theDevice = device;
      // The device's "ViewProcessor" entry supplies the localized string factory used by all
      // message boxes and labels.
      ViewProcessor viewProcessor = (ViewProcessor)device["ViewProcessor"];
      
      _resourceMgr = viewProcessor.StringFactory;
      // Must run before Init, because it adds the five columns that the rows built in
      // PopulateListView fill.
      WriteLocalizedStrings();
      Init();
      _lvwColumnSorter = new ListViewColumnSorter();
      this.lstEmailContacts.ListViewItemSorter = this._lvwColumnSorter;
    }

    //#Initialize form: get email contact list from MFP and populate ListView.
    void Init()
    {
      _error = null;
      // Only when this call leaves _error null is the contact load started; otherwise no rows are
      // shown and the buttons keep their designer state.
      AppUtilities.GetStaticTreeObject(_theDevice, -1, ref _error);

      if (_error == null)
      { 
        // These stay off until data or input arrives: Add is turned on by TextChanged, Update and
        // Delete by selection, Apply by an edit.
        btnApply.Enabled = false;
        btnAdd.Enabled = false;
        btnUpdate.Enabled = false;
        btnDelete.Enabled = false;

        _plsWaitUI = new DfAPleaseWait();
        _plsWaitUI.Message = _resourceMgr.GetString("res_email_contacts_please_wait");
        _plsWaitUI.Show();

        // The field is overwritten by each later Init, so the watchdog below is handed this thread
        // directly.
        GetEmailContactsThread = new Thread(new ParameterizedThreadStart(GetEmailContacts));
        GetEmailContactsThread.Start();

        Thread watchDogThread = new Thread(new ParameterizedThreadStart(WatchDog));
        // The watchdog watches this particular fetch, not whatever the field holds when it wakes
        // up.
        watchDogThread.Start(GetEmailContactsThread);
      }
    }

    //# Set the localized texts of the labels, buttons and ListView columns.
    public void WriteLocalizedStrings()
    {
      lblAddEmailContact.Text = _resourceMgr.GetString("res_add_email_contacts");
      lblEmailContactsList.Text = _resourceMgr.GetString("res_email_contacts_list");
      lblEmailAddress.Text = _resourceMgr.GetString("res_email_address");
      btnDelete.Text = _resourceMgr.GetString("res_fax_pb_delete");
      btnDelete.AccessibleName = _resourceMgr.GetString("res_508_fax_pb_delete");
      btnDeleteAll.Text = _resourceMgr.GetString("res_Button_Delete_all");
      btnDeleteAll.AccessibleName = _resourceMgr.GetString("res_508_Button_Delete_all");
      btnUpdate.Text = _resourceMgr.GetString("res_fax_pb_update");
      btnUpdate.AccessibleName = _resourceMgr.GetString("res_508_fax_pb_update");
      lblContactName.Text = _resourceMgr.GetString("res_Contacts_Name");
      lblContactName.AccessibleName = _resourceMgr.GetString("res_508_Contacts_Name");
      btnAdd.Text = _resourceMgr.GetString("res_fax_pb_add_individual");
      btnAdd.AccessibleName = _resourceMgr.GetString("res_508_fax_pb_add_individual");
      btnApply.Text = _resourceMgr.GetString("res_Button_Apply");
      btnApply.AccessibleName = _resourceMgr.GetString("res_508_Button_Apply");

      ColumnHeader entryColumn = new ColumnHeader();
      entryColumn.Text = _resourceMgr.GetString("res_Entry_num");
      lstEmailContacts.Columns.Add(entryColumn);
      // The entry-number, name and address columns get fixed widths of 100, 200 and 400.
      lstEmailContacts.Columns[0].Width = 100;

      ColumnHeader nameColumn = new ColumnHeader();
      nameColumn.Text = _resourceMgr.GetString("res_508_Contacts_Name");
      lstEmailContacts.Columns.Add(nameColumn);
      lstEmailContacts.Columns[1].Width = 200;

      ColumnHeader emailColumn = new ColumnHeader();
      emailColumn.Text = _resourceMgr.GetString("res_508_email_address");
      lstEmailContacts.Columns.Add(emailColumn);
      lstEmailContacts.Columns[2].Width = 400;

      //# Hidden columns: IsUsed and HasChanged
      lstEmailContacts.Columns.Add("");
      // Width 0 hides these columns, but their subitem texts remain readable by the handlers as
      // the in-use and changed flags.
      lstEmailContacts.Columns[3].Width = 0;
      lstEmailContacts.Columns.Add("");
      lstEmailContacts.Columns[4].Width = 0;
    }

    //# Populate the ListView with data from the MFP.
    public void PopulateListView()
    {
      // Iterates the expanded table, so every slot becomes a row, empty ones included.
      foreach (EmailContactsListEntry entry in _contactList.ContactList)
      {
        // For example, slot 3 named "Sales" gives {"3","Sales",address,"true","false"}; no row
        // starts out as changed.
        string[] row = {entry.EntryID.ToString(),
                        entry.Name,
                        entry.EmailAddress,
                        "false",
                        "false"};

        // In use is decided by the name alone, so a slot with an address but an empty name is
        // treated as free.
        if (!entry.Name.Equals(String.Empty))
        {
          row[3]="true";
        }

        lstEmailContacts.Items.Add(new ListViewItem(row));

      }
      //# Enable Delete All
      if (lstEmailContacts.Items.Count != 0)
      {
        // Rows exist for every slot, so any nonzero slot count enables Delete All.
        btnDeleteAll.Enabled = true;      
      }
      PrintListView();
    }

    //# Post email contact data to the MFP
    public void PostEmailContacts()
    {
      // 30000 ms for the device call; the outcome comes back only through _error, which callers
      // reset first.
      const int serviceTimeout = 30000; //# ServiceTimeout value 30 sec
      AppUtilities.SetDynamicXMLElements(_theDevice, _contactList, serviceTimeout, ref _error);
    }


    //# GetEmailContacts from the MFP (Requires "GET" access)
    private void GetEmailContacts(object state)
    {
      // Runs on the fetch thread; a null result skips the expansion, and ClosePleaseWaitUI then
      // reports _error if it is set.
      _contactList = (EmailContacts)AppUtilities.GetDynamicObject(_theDevice, "EmailContacts", -1, ref _error);

      if (_contactList != null)
      {
        _maxNrOfContacts = _contactList.MaxContacts;
        // the list sent is only for the contacts that are in use.
        // Expand to all entries to keep track
        EmailContacts ec = new EmailContacts();
        // Slot i gets entry ID i+1, so a MaxContacts of 20 gives IDs 1 to 20 at indexes 0 to 19.
        EmailContactsListEntry [] entries = new EmailContactsListEntry[_maxNrOfContacts];
        for (uint i = 0; i < _maxNrOfContacts; i++)
        {
          EmailContactsListEntry newContact = new EmailContactsListEntry();
          newContact.EntryID = i+1;
          newContact.EmailAddress ="";
          newContact.Name = "";
          entries[i] = newContact;
        }

        // Go through the given list and fill in that data.
        // Data is keyed by the ID. No real need to do anything about the order.
        foreach (EmailContactsListEntry entry in _contactList.ContactList)
        {
          // A received entry with ID 5 lands at index 4; this relies on every received ID being
          // between 1 and MaxContacts.
          entries[entry.EntryID-1].EmailAddress = entry.EmailAddress;
          entries[entry.EntryID-1].Name = entry.Name;
        }

        ec.ContactList = entries;
        // The expanded object replaces the received one; its MaxContacts is not set here, which is
        // why the count is kept in _maxNrOfContacts.
        _contactList = ec;

        foreach (EmailContactsListEntry entry in _contactList.ContactList)
        {
          HPDebug.DebugOutput.WriteLine("Entry: "+entry.EntryID.ToString()+" Name: "+entry.Name+" Email: "+entry.EmailAddress,1);
        }
      }
      Thread.Sleep(1000); // Making sure the user sees the please wait box for at least a short while.

      // The please-wait box and the list view are UI controls, so the close and fill must run on
      // the UI thread.
      if (InvokeRequired)
        Invoke(closePleaseWaitUI);
      else
        ClosePleaseWaitUI();
    }

    //#Close PleaseWaitUI
    delegate void GetEmailContactsCallback();

    GetEmailContactsCallback closePleaseWaitUI = null;

    void ClosePleaseWaitUI()
    {
      // The fetch and the watchdog may both call this; once the box reports disposed after Close,
      // a second call does nothing.
      if (!_plsWaitUI.IsDisposed)
      {
        // Next, a non-null list fills the view; otherwise a set _error is parsed as an integer
        // code and shown with the device model name.
        _plsWaitUI.Close();
        
        //# Populate the ListView.
        if (_contactList != null && _contactList.ContactList != null)
          PopulateListView();        
        else if (_error != null)
          ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.ModelName);
      }
    }


    /// <summary>
    /// Holds the most recently started fetch thread.
    /// </summary>
    Thread GetEmailContactsThread;

    //# Watchdog timer to handle the delay. In this case it is 12 secs.
    private void WatchDog(object state)
    {
      // The fetch of this load; a refresh puts a later load's fetch in GetEmailContactsThread.
      Thread getEmailContactsThread = (Thread)state;

      // The event is never signalled, so WaitOne simply waits the full 12 seconds.
      using (AutoResetEvent resetEvent = new AutoResetEvent(false))
      {
        const int watchdogTimeout = 12000; // Number of milliseconds to wait. In this case 12 secs

        resetEvent.Reset();
        resetEvent.WaitOne(watchdogTimeout, false);

        // After the wait, a fetch that is still running has its result discarded and is aborted,
        // so ClosePleaseWaitUI finds no list.
        if( getEmailContactsThread.IsAlive )
        {
          _contactList = null;
          getEmailContactsThread.Abort();
        }
        // A fetch that ended has closed its own box; the box shown now may be a later load's.
        else
          return;
        if (InvokeRequired)
          Invoke(closePleaseWaitUI);
        else
          ClosePleaseWaitUI();
      }
    }


    //# Doubleclick on a ListView row: Update email contacts
    private void lstEmailContacts_DoubleClick(object sender, EventArgs e)
    {
      // Opens one update dialog after another, once for each selected row.
      foreach (ListViewItem item in lstEmailContacts.SelectedItems)
      {
        UpdateContact(item.Index);
      }
    }

    //# Selected ListView row changed: Manage buttons
    private void lstEmailContacts_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool anySelected = false;
      bool activeSelected = false;
      foreach (ListViewItem item in lstEmailContacts.SelectedItems)
      {
        anySelected=true;
        // Update is enabled for any selection, including free slots, while Delete needs at least
        // one selected row that is in use.
        if( item.SubItems[3].Text.Equals("true") )
        {
          activeSelected=true;
          break; //# enough to know that one is true
        }
      }

      btnUpdate.Enabled = anySelected;  
      btnDelete.Enabled = activeSelected;
    }

    //# Sort Listview by Column header
    void lstEmailContacts_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Determine if clicked column is already the column that is being sorted.
      if (e.Column == _lvwColumnSorter.SortColumn)
      {
        // Reverse the current sort direction for this column.
        if (_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
        {
          // Clicking the current sort column flips its direction; a different column starts
          // ascending.
          _lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
        }
        else
        {
          _lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
        }
      }

      else
      {
        _lvwColumnSorter.SortColumn = e.Column;
        _lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
      }

      // Sorting reorders rows, so handlers read entry IDs from column 0 and never from the row
      // index.
      lstEmailContacts.Sort();
    }

    //# Key pressed in Listview: Retun or Space: Update contact
    private void lstEmailContacts_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter or Space opens the update dialog for each selected row, and the key is marked
      // handled.
      if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Space)
      {
        foreach (ListViewItem item in lstEmailContacts.SelectedItems)
        {
          UpdateContact(item.Index);
        }
        e.Handled = true;
      }
    }

    void UpdateContact(int index)
    {
      HPDebug.DebugOutput.WriteLine("UpdateContact " + index, 1);
      // The dialog gets the list view and row index, so row edits and flags are left to it; this
      // method only enables Apply when it returns OK.
      using (UpdateEmailContact updateDialog = new UpdateEmailContact(_theDevice, lstEmailContacts, index))
      {
        if (updateDialog.ShowDialog() == DialogResult.OK)
        {
          btnApply.Enabled = true;
        }
      }
    }

    void PrintListView()
    {
      HPDebug.DebugOutput.WriteLine("Printing ListView:", 1);
      // Debug dump of every row, both flags included.
      foreach (ListViewItem item in lstEmailContacts.Items)
      {
        HPDebug.DebugOutput.WriteLine("Entry: " + item.SubItems[0].Text + " Name: " + item.SubItems[1].Text + " Email:" + item.SubItems[2].Text + " IsUsed: " + item.SubItems[3].Text + " HasChanged: " + item.SubItems[4].Text, 1); 
      }
    }

    void PrintContactList()
    {
      HPDebug.DebugOutput.WriteLine("Printing _contactList:", 1);

      foreach (EmailContactsListEntry entry in _contactList.ContactList)
      {
        HPDebug.DebugOutput.WriteLine("Entry: " + entry.EntryID.ToString() + " Name: " + entry.Name + " Email: " + entry.EmailAddress, 1);
      }
    }

    //# Apply listview changed contacts made to the MFP.
    private void btnApply_Click(object sender, EventArgs e)
    {
      // First pass counts flagged rows to size the array, and the second pass fills it.
      int nrOfChanged = 0;
      foreach (ListViewItem item in lstEmailContacts.Items)
      {
        if (item.SubItems[4].Text.Equals("true"))
        {
          nrOfChanged++;
        }
      }

      if (nrOfChanged != 0)
      {
        // Only changed rows are posted; for example, flagged rows with IDs 2 and 7 send two
        // entries, and cleared slots go out with empty name and address.
        _contactList = new EmailContacts();
        EmailContactsListEntry[] changedEntries = new EmailContactsListEntry[nrOfChanged];
        
        //Reset count and get the changed items
        nrOfChanged = 0;

        foreach (ListViewItem item in lstEmailContacts.Items)
        {
          if (item.SubItems[4].Text.Equals("true"))
          {
            string name = item.SubItems[1].Text;
            string emailAddress = item.SubItems[2].Text;
            string entryID = item.SubItems[0].Text;

            EmailContactsListEntry updatedEntry = new EmailContactsListEntry();

            // The ID comes from column 0 text, which stays correct however the list is sorted.
            updatedEntry.EntryID=Convert.ToUInt32(entryID);  
            updatedEntry.Name = name;
            updatedEntry.EmailAddress = emailAddress;

            changedEntries[nrOfChanged] = updatedEntry;
            nrOfChanged++;
          }
        }
        _contactList.ContactList=changedEntries;
        _contactList.MaxContacts = _maxNrOfContacts;

        PrintContactList();
        // Reset so that only this post's outcome is checked.
        _error = null;
        PostEmailContacts();
        // A failed post keeps the rows flagged and Apply enabled, so the edits can be applied again.
        if (_error != null)
        {
          ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.ModelName);
          return;
        }
        // The flags are cleared once the device took the rows, so the next Apply sends only edits
        // made after this one.
        foreach (ListViewItem item in lstEmailContacts.Items)
          item.SubItems[4].Text = "false";
      }
      // Also turned off when nothing was flagged, as there is nothing left to send.
      btnApply.Enabled = false;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      //# Find free entry
      int freeIndex = -1;
      // Takes the first free row in the current display order, which after sorting may not be the
      // lowest entry number.
      foreach (ListViewItem item in lstEmailContacts.Items)
      {
        if (item.SubItems[3].Text.Equals("false")) //# Find first free contact
        {
          freeIndex = item.Index;
          break;
        }        
      }

      if (freeIndex == -1)// No free entries available so show a message
      {
        string title = _resourceMgr.GetString("res_HPToolboxFX");
        string message = _resourceMgr.GetString("res_email_contacts_full");
        OOVMessageBox.Show(title, message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
      }
      else
      {
        foreach (ListViewItem item in lstEmailContacts.Items)
        {
          string name = item.SubItems[1].Text;
          
          // Exact, case-sensitive match of each row's name against the trimmed input; empty names
          // never count as duplicates.
          if (name.Equals(txtContactName.Text.Trim()) && !name.Equals(""))
          {
            OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_update_email_contact_already_exists"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
            txtContactName.SelectAll();
            txtContactName.Focus();
            return;
          }
        }

        // A nonzero result from the address validator rejects the input and puts focus back on the
        // address box.
        if (!IsValidEmailAddress(txtEmailAddress.Text.Trim()))
        {
          OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_contact_invalid_address"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Warning);
          txtEmailAddress.SelectAll();
          txtEmailAddress.Focus();
          return;
        }

        if (!AppUtilities.IsValidGeckoCharString(txtContactName.Text.Trim()))
        {
          // The index is found in the trimmed text, so the leading spaces are added to it.
          int CharIndex = AppUtilities.FindInvalidGeckoChar(txtContactName.Text.Trim()) + txtContactName.Text.Length - txtContactName.Text.TrimStart().Length;
          string title = _resourceMgr.GetString("res_HPToolboxFX");
          string message = _resourceMgr.GetString("res_SD_DevStatusInvalidChar") + "\r\n\r\n" + _resourceMgr.GetString("res_invalid_char") +" "+ txtContactName.Text[CharIndex];
          OOVMessageBox.Show(title, message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
          // Highlights the offending character; for example, two leading spaces and trimmed index
          // 3 give CharIndex 5.
          txtContactName.Select(CharIndex, 1);
          txtContactName.Focus();
          return;
        }

        lstEmailContacts.Items[freeIndex].SubItems[1].Text = txtContactName.Text.Trim();
        lstEmailContacts.Items[freeIndex].SubItems[2].Text = txtEmailAddress.Text.Trim();
        // Both flags are set: the slot is now in use and will be sent on the next Apply.
        lstEmailContacts.Items[freeIndex].SubItems[3].Text = "true";
        lstEmailContacts.Items[freeIndex].SubItems[4].Text = "true";
        // Clearing the boxes fires TextChanged, which turns Add off again.
        txtContactName.Text = String.Empty;
        txtContactName.Focus();
        txtEmailAddress.Text = String.Empty;
        btnApply.Enabled = true;
        btnDeleteAll.Enabled = true;
      }
    }

    //# Delete selected contacts in ListView
    private void btnDelete_Click(object sender, EventArgs e)
    {
      // With no selection yesNo stays None, so nothing is cleared, but the button states below are
      // still recomputed.
      int selectCount = lstEmailContacts.SelectedItems.Count;
      DialogResult yesNo = DialogResult.None;

      if (selectCount == 1)
      {
        yesNo = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_contacts_areyousure_del"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
      }
      else if (selectCount > 1)
      {
        yesNo = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_contacts_areyousure_del2"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
      }

      if (yesNo == DialogResult.Yes)
      {
        foreach (ListViewItem item in lstEmailContacts.SelectedItems)
        {
          // The row is kept and flagged as changed so Apply sends an empty name and address for
          // that ID, clearing the slot on the device.
          item.SubItems[1].Text = string.Empty;
          item.SubItems[2].Text = string.Empty;
          item.SubItems[3].Text = "false";
          item.SubItems[4].Text = "true";
        }
      }
      
      //Find out if the list is all empty
      bool isEmpty = true;
      // Once no row is in use, the buttons that act on entries are switched off.
      foreach (ListViewItem item in lstEmailContacts.Items)
      {
        //check if any entry is true
        if (item.SubItems[3].Text.Equals("true"))
        {
          isEmpty = false;
          break;
        }        
      }

      //If it is, disable buttons
      if (isEmpty == true)
      {
          btnDelete.Enabled = false;          
          btnDeleteAll.Enabled = false;
          btnUpdate.Enabled = false;
      }

      if (yesNo == DialogResult.Yes)
        btnApply.Enabled=true;
      txtContactName.Focus();
      PrintListView();
    }

    //# Delete all entries in the email contacts ListView
    private void btnDeleteAll_Click(object sender, EventArgs e)
    {
      // Only rows that held data are flagged as changed, so Apply posts just those slots; rows
      // already flagged stay flagged.
      DialogResult yesNo = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_email_contacts_areyousure_del3"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
      
      if (yesNo==DialogResult.Yes)
      {
        foreach (ListViewItem item in lstEmailContacts.Items)
        {
          item.SubItems[1].Text = string.Empty;
          item.SubItems[2].Text = string.Empty;
          if ( item.SubItems[3].Text == "true"){
            item.SubItems[4].Text = "true";
          }
          item.SubItems[3].Text = "false";
        }
        btnApply.Enabled = true;
        btnDelete.Enabled = false;
        btnUpdate.Enabled = false;
        btnDeleteAll.Enabled = false;
      }

    }


    //# Update selected contact in ListView
    private void btnUpdate_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in lstEmailContacts.SelectedItems)
      {
        UpdateContact(item.Index);
      }
    }


    //# Enable Add button if Contact and Email Address is set
    private void txtContactName_EmailAddress_TextChanged(object sender, EventArgs e)
    {
      // Add requires both fields to be non-empty after trimming.
      if (txtContactName.Text.Trim().Length != 0 && txtEmailAddress.Text.Trim().Length != 0)
      {
        btnAdd.Enabled = true;
      }
      else
      {
        btnAdd.Enabled = false;
      }
    }

    //# Add if Return is pushed in Contact Name or Email Address
    private void txtContactName_EmailAddress_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter in either box acts like Add only while Add is enabled.
      if (e.KeyChar == (char)Keys.Enter && btnAdd.Enabled == true)
      {
        btnAdd_Click(sender,new EventArgs());
        e.Handled = true;
      }
    }

    //# Check if Email address has a valid format
    public static bool IsValidEmailAddress(string emailAddress)
    {
      // The validator returns 0 for a valid address; any other value means invalid.
      if(Com.HP.App.HPAppTools.NetArgValidate.Instance().ValidateEmailAddress(emailAddress) == 0)
        return true;
      else
        return false;
    }

    #region Print
    //# Handle printing.
    public void PrintPage()
    {

      if (printDialog.ShowDialog() == DialogResult.OK)
      {
        // StandardPrintController prints without the progress dialog, using the printer chosen in
        // the dialog.
        printDocument.PrintController = new StandardPrintController();
        printDocument.PrinterSettings = printDialog.PrinterSettings;

        try
        {
          printDocument.Print();
        }
        catch (Exception exc)
        {
          // A print failure is logged and shown to the user, not rethrown.
          HPDebug.DebugOutput.WriteLine("EmailContactsControl.PrintPage(): {0}", 3, exc.Message);
          OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_print_failed"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
        }
      }
    }

    private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
    {
      Graphics g = e.Graphics;

      PrintHeader(g);

      // Rows start at y 85, below the header drawn just before.
      currentPrinterLineLocation = 85;
      PrintEmailContactsControl(e);
    }

    private void printDocument_BeginPrint(object sender, PrintEventArgs e)
    {

    }

    void PrintHeader(Graphics g)
    {
      PrintHeader printHeader = new PrintHeader(_resourceMgr.GetString("res_email_contacts"));
      printHeader.DrawHeader(g);
    }

    void PrintEmailContactsControl(PrintPageEventArgs e)
    {
      // Passes the row to resume from and the current position, so a list longer than one page
      // continues where the last page stopped.
      ListViewPrinter listViewPrinter = new ListViewPrinter(lstEmailContacts, printDocument, listViewRowCount, _resourceMgr.GetString("res_email_contacts_list"), e, currentPrinterLineLocation);

      // this page only prints the first three columns
      listViewPrinter.printColumnCount = 3;

      // DrawListView reports whether all remaining rows fitted on this page.
      bool done = listViewPrinter.DrawListView();

      if (done)
      {
        // Finishing resets the start row so the next print job begins at the first row.
        listViewRowCount = 0;
        currentPrinterLineLocation = listViewPrinter.currentPrinterLineLocation;
      }
      else
      {
        // Otherwise the next page event resumes from this row.
        listViewRowCount = listViewPrinter.rowCount;
      }

    }

    #endregion Print

    #region IRefreshable Members

    public void RefreshSettings()
    {
      // Rows and their flags are dropped, discarding unsaved edits; columns remain because
      // WriteLocalizedStrings is not run again.
      lstEmailContacts.Items.Clear();
      Init();
    }

    #endregion

    #region INeedsHelp Members

    public bool SupportsHelp
    {
      get
      {
        ViewProcessor viewProcessor = (ViewProcessor)_theDevice["ViewProcessor"];

        // Help is supported unless the view processor's value list holds an explicit false.
        if (viewProcessor.ValueList.ContainsKey("SupportsHelp"))
        {
          if ((bool)viewProcessor.ValueList["SupportsHelp"] == false)
          {
            return false;
          }
        }
        return true;
      }
    }

    public void DisplayHelp()
    {
      DocumentationList docList = new DocumentationList(_theDevice);

      string fileName = docList.GetDocumentFileName();
      string topicName = docList.GetTopicLink("EmailContacts");

      // Help opens only when both the document file and the topic are found.
      if (fileName != null && topicName != null)
      {
        System.Windows.Forms.Help.ShowHelp(this, fileName, HelpNavigator.TopicId, topicName);
      }
    }

    #endregion

      #region IPageSwitch Members

    public bool SwitchToNextPage()
    {
      // An enabled Apply means unsaved edits; answering No keeps the user on this page.
      if (btnApply.Enabled == true)
      {
          DialogResult result = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);
          if (result == DialogResult.No)
            return false;
      }
      return true;
    }

    #endregion

  }
}
