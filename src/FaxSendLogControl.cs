/*
 * Shows the fax send log of one device in a sortable, read-only grid, and can print it and open
 * help for it. The device constructor reads the log through the fax log processor and fills the
 * grid's table with only the sent entries. It then binds a sorted view of that table. The sort
 * expression is stored per device port in the persistence manager: header clicks, list changes and
 * the first load all write it back, so the chosen order is reused the next time the control is
 * built. The error code stored at load time is returned through the device error interface, while
 * a manual refresh shows its own errors at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPFaxUtilities;
using TMGDevelopment.Windows.Forms;

namespace ZenvaRex
{
        public class FaxSendLogControl : UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IDeviceError
    {
        private ClientDevice _theDevice;
        /// <summary>
        /// Null when the log loaded without error; otherwise a numeric code string ("700" when fax
        /// is disabled, as RefreshSettings also uses), returned unchanged by RetrieveError.
        /// </summary>
        private string _error;
        private StringFactory _resourceMgr;
        private FaxLogProcessor _faxLogProcessor;
        private DeviceStringMap _dsm;
        private DataGridPrinter _dataGridPrinter;
        /// <summary>
        /// The table's DefaultView, which MouseUp also re-sorts, so ListChanged here sees its sort
        /// changes too.
        /// </summary>
        private DataView _faxLogView;
        /// <summary>
        /// Set from the processor after the first load; it drives both the column widths and
        /// whether printing drops the job number column.
        /// </summary>
        private bool _hideJobNumber = false;
        
        #region Form Declarations
        private Com.HP.App.HPAppTools.MainPanel mainPanel;
        private Label lblSendDescription;
        private Panel FaxSendLogButtonPanel;
        private System.Data.DataSet FaxSendData;
        private FXDataGrid dataFaxSendLog;
        private System.Data.DataTable faxSendLogTable;
        private DataGridTableStyle dataGridTableStyleSendLog;
        private DataGridNoHighlightCellColumn dateTimeStyle;
        private DataGridNoHighlightCellColumn jobNumberStyle;
        private DataGridNoHighlightCellColumn faxNumberStyle;
        private DataGridNoHighlightCellColumn pagesStyle;
        private DataGridNoHighlightCellColumn resultStyle;
        private System.Data.DataColumn DateTime;
        private System.Data.DataColumn JobNumber;
        private System.Data.DataColumn FaxNumber;
        private System.Data.DataColumn Pages;
        private System.Data.DataColumn Result;
        private System.Data.DataColumn Type;
        private PrintForm printForm;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private Label lblNoFaxLogEntries;
        private System.ComponentModel.IContainer components;
        #endregion
        
        public FaxSendLogControl()
        {
            InitializeComponent();
            // Lets the main panel lay out the description panel along with its own content.
            mainPanel.RegisterSubControl(FaxSendLogButtonPanel);
        }

        public FaxSendLogControl(ClientDevice device,Hashtable startupModules ) : this()
        {
            _theDevice = device;

            ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
             
            // Initialize the string manager with the newly created stringDictionary
            _resourceMgr = vp.StringFactory;
            _dsm = new DeviceStringMap(device);

            WriteStrings(_resourceMgr);

            _faxLogProcessor = (FaxLogProcessor)startupModules["FaxLogProcessor"];

            // Populate the fax log if fax is enabled
            if (_faxLogProcessor.IsFaxEnabled(_theDevice))
            {
                // Determine if polling is enabled
                //  - if fax polling is enabled, use polled data for fax log data
                //  - if fax polling is not enabled, force update because this is the only time
                //    we will get fax log data unless user refreshes manually
                bool isPollingEnabled = _faxLogProcessor.IsFaxLogPollingTurnedOn(_theDevice.DeviceIdentifier);
                // Passing true forces a fresh read from the device; with polling on, the already
                // polled data is used.
                Hashtable table = _faxLogProcessor.GetFaxLog(_theDevice,!isPollingEnabled);          
			
                _error = _faxLogProcessor.LastError(_theDevice.PortName);
                                    
                // On error the table stays empty and unbound to a view; the code is only stored
                // for RetrieveError, not shown.
                if( _error == null)
                {
                    PopulateDataGrid(table);
                    _hideJobNumber = !_faxLogProcessor.DisplayJobNumber();

                    PersistedString persistedSortExpression = (PersistedString)PersistenceManager.GetObject(_theDevice.PortName,IFaxConstants.FaxLogSendSortOrder);
                    if (persistedSortExpression == null)
                    {
                        _faxLogView = faxSendLogTable.DefaultView;
                        // Newest first by default, and the default is saved at once so MouseUp
                        // finds a stored expression to toggle.
                        _faxLogView.Sort = "DateTime DESC";
                        dataFaxSendLog.DataSource = _faxLogView;
                        
                        PersistenceManager.SetObject(_theDevice.PortName,IFaxConstants.FaxLogSendSortOrder,new PersistedString(_faxLogView.Sort));
                    }
                    else
                    {
                        _faxLogView = faxSendLogTable.DefaultView;
                        _faxLogView.Sort = persistedSortExpression.StringValue;
                        dataFaxSendLog.DataSource = _faxLogView;
                    }
                    // Subscribed only after Sort is set, so the initial assignment above does not
                    // trigger a save.
                    _faxLogView.ListChanged += new ListChangedEventHandler(faxLogView_ListChanged);
                }
                this.mainPanel.AlignSubControls();  
            }
            else
            {
                _error = "700";
            }			
        }

        /// <summary>
        /// Strings are looked up by resource key, and each label gets the same text as its
        /// accessible name for screen readers.
        /// </summary>
        private void WriteStrings(StringFactory resourceMgr)
        {
            this.lblSendDescription.Text = resourceMgr.GetString("res_faxSendLog_v00");
            this.lblSendDescription.AccessibleName = resourceMgr.GetString("res_faxSendLog_v00");
            this.dataFaxSendLog.AccessibleName = resourceMgr.GetString("res_pos_fax_send_log_title");
            this.dateTimeStyle.HeaderText = resourceMgr.GetString("res_Date_Time_title");
            this.jobNumberStyle.HeaderText = resourceMgr.GetString("res_Job_num");
            this.faxNumberStyle.HeaderText = resourceMgr.GetString("res_508_Fax_Number");
            this.pagesStyle.HeaderText = resourceMgr.GetString("res_Pages");
            this.resultStyle.HeaderText = resourceMgr.GetString("res_Result");
            this.lblNoFaxLogEntries.Text = resourceMgr.GetString("res_fax_log_empty");
            this.lblNoFaxLogEntries.AccessibleName = resourceMgr.GetString("res_fax_log_empty");
        }
       
        /// <summary>
        /// Appends rows without clearing the table, so callers that reload must clear it first, as
        /// RefreshSettings does. Hashtable order is unspecified; display order comes only from the
        /// view's sort. Entries with SentFaxFlag false are skipped. The Type column is never
        /// filled. int.Parse throws if a log ID is not numeric, which stops the loop partway with
        /// earlier rows already added.
        /// </summary>
        public void PopulateDataGrid( Hashtable faxLogEntries)
        {
            DataRow row;
            string resultText;
			
            foreach (FaxLogEntry entry in faxLogEntries.Values)
            {
                row = this.faxSendLogTable.NewRow();
                
                if (entry.SentFaxFlag)
                {
                    resultText = entry.ResultCode;
                    
                    if (string.IsNullOrEmpty(resultText))
                    {
                        resultText = string.Empty;
                    }
                    else
                    {
                        // A non-empty result code is itself used as a resource key, so the shown
                        // text is whatever string the factory returns for that code.
                        resultText = _resourceMgr.GetString(entry.ResultCode);
                    }
                    
                    row["DateTime"] = GetTimeDate(entry.TimeDate);
                    row["JobNumber"] = int.Parse(entry.DeviceFaxLogID);
                    row["FaxNumber"] = entry.FaxNumber;
                    row["Pages"] = entry.NumberOfPages;
                    row["Result"] = resultText;
                    
                    this.faxSendLogTable.Rows.Add(row);
                }
            }
            // Counts every row in the table, not just those added by this call, to choose between
            // the grid and the empty-log label.
            if(this.faxSendLogTable.Rows.Count == 0)
            {
                lblNoFaxLogEntries.Show();
            } 
            else 
            {
                lblNoFaxLogEntries.Hide();
            }          
        }

        /// <summary>
        /// Reads a digit string laid out as four digits of year, then two each of month, day, hour,
        /// minute and second, in positions 0 to 13.
        /// </summary>
        private DateTime GetTimeDate(string deviceTimeDate)
        {
            if (deviceTimeDate.Length!=14)
            {
                // Any length other than 14 has three characters removed from position 14, which
                // suits a 17-character value. Lengths 15 and 16 make Remove throw, and a string
                // shorter than 14 makes a later Substring throw.
                deviceTimeDate = deviceTimeDate.Remove(14,3);
            }

            int sendYear = int.Parse(deviceTimeDate.Substring(0,4));
            int sendMonth = int.Parse(deviceTimeDate.Substring(4,2));
            int sendDay = int.Parse(deviceTimeDate.Substring(6,2));
            int sendHour = int.Parse(deviceTimeDate.Substring(8,2));
            int sendMinute = int.Parse(deviceTimeDate.Substring(10,2));
            int sendSeconds = int.Parse(deviceTimeDate.Substring(12,2));
            
            // An all-zero stamp, for example "00000000000000", would fail the DateTime
            // constructor, so it is shown as midnight of today.
            if(sendYear == 0 && sendMonth == 0 && sendDay == 0 && sendHour == 0 && sendMinute == 0 && sendSeconds == 0)
            {
                return new DateTime(System.DateTime.Today.Ticks);
            }
            
            // Throws ArgumentOutOfRangeException for impossible fields such as month 13.
            return new DateTime(sendYear, sendMonth, sendDay, sendHour, sendMinute, sendSeconds);
        }
		
        private void dataFaxSendLog_SizeChanged(object sender, System.EventArgs e)
        {
            SetColumnWidths();
        }

        /// <summary>
        /// A click on the header of the current sort column flips its direction, and a new column
        /// starts ascending. The clicked column is named by its column style, which still holds
        /// after printing has taken the job number style out of the grid.
        /// </summary>
        private void dataFaxSendLog_MouseUp(object sender, MouseEventArgs e)
        {
            // retrieve the requested column to sort on
            DataGrid.HitTestInfo hit = dataFaxSendLog.HitTest(new Point(e.X,e.Y));
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView faxLogView = faxSendLogTable.DefaultView;
                string column = dataGridTableStyleSendLog.GridColumnStyles[hit.Column].MappingName;

                PersistedString sortExpressionContainer = (PersistedString)PersistenceManager.GetObject(_theDevice.PortName,IFaxConstants.FaxLogSendSortOrder);

                if (sortExpressionContainer !=null)
                {
                    // Substring test; it works because none of the five mapping names contains
                    // another.
                    if (sortExpressionContainer.StringValue.IndexOf(column) != -1)
                    {
                        if (sortExpressionContainer.StringValue.EndsWith(" DESC"))
                        {
                            sortExpressionContainer.StringValue = column + " ASC";
                        }
                        else
                        {
                            sortExpressionContainer.StringValue = column + " DESC";
                        }
                    }
                    else
                    {
                        sortExpressionContainer.StringValue = column + " ASC";
                    }
                }
                else
                {
                    sortExpressionContainer = new PersistedString();
                    sortExpressionContainer.StringValue = column + " ASC";
                }
                
                // Saved before Sort is applied; the Sort change then raises ListChanged, which
                // stores the same expression again.
                PersistenceManager.SetObject(_theDevice.PortName,IFaxConstants.FaxLogSendSortOrder,sortExpressionContainer); 
                faxLogView.Sort = sortExpressionContainer.StringValue;
            }
        }

        private void faxLogView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Stores the view's current sort after every list change, including the row adds done
            // by RefreshSettings.
            PersistenceManager.SetObject(_theDevice.PortName,IFaxConstants.FaxLogSendSortOrder,new PersistedString(_faxLogView.Sort));
        }
		
        /// <summary>
        /// The SetColumnWidths method determines the width of all of
        /// the columns based on a width of the fax send log data grid.
        /// </summary>
        private void SetColumnWidths()
        {
            int totalWidth = dataFaxSendLog.Width;
            // Matches the five column styles; the Type column has no style and is never shown.
            int columnCount = 5;
            if (_hideJobNumber)
            {
                columnCount -= 1;
            }
            // Example: a 500-pixel grid gives 100 per column, so widths become 96, 97, 96, 97 and
            // 96. With the job number hidden it is 500 / 4 = 125, and that column gets width 0.
            int columnWidth = (totalWidth / columnCount);
			
            // Column ColumnWidths
            dateTimeStyle.Width = (columnWidth - 4);
            jobNumberStyle.Width = (columnWidth - 3);
            if(_hideJobNumber)
            {
                jobNumberStyle.Width = 0;
            }
            faxNumberStyle.Width = (columnWidth - 4);
            resultStyle.Width = (columnWidth - 3);
            pagesStyle.Width = (columnWidth - 4);
        }
		
        #region IRefreshable Members
        /// <summary>
        /// Always forces a fresh device read, unlike the constructor. On success the rows are
        /// replaced but the view and its sort are kept. Errors are shown and logged here and do not
        /// update the code RetrieveError returns.
        /// </summary>
        public void RefreshSettings()
        {
            if (_faxLogProcessor.IsFaxEnabled(_theDevice))
            {
                Hashtable table = _faxLogProcessor.GetFaxLog(_theDevice,true);
				
                string errorMsg = _faxLogProcessor.LastError(_theDevice.PortName);
                if (errorMsg == null)
                {
                    this.faxSendLogTable.Clear();
                    PopulateDataGrid(table);
                }
                else
                {
                    // The processor's error string must be numeric or int.Parse throws.
                    ErrorManager.ShowAndLogError(int.Parse(errorMsg),_theDevice.ModelName);
                } 
            }
            else
            {
                ErrorManager.ShowAndLogError(700,_theDevice.ModelName);
            }			
        }
		
        #endregion

        #region IHelp Members

        public bool SupportsHelp
        {
            get
            {
                ViewProcessor vp = (ViewProcessor)_theDevice["ViewProcessor"];
                // Help is supported unless the device's value list holds SupportsHelp set to
                // false; a non-bool value there makes the cast throw.
                if (vp.ValueList.ContainsKey("SupportsHelp")
                    && !(bool)vp.ValueList["SupportsHelp"])
                    return false;
                return true;
            }
        }

        public void DisplayHelp()
        {

            DocumentationList docList = new DocumentationList(_theDevice);
            string helpFileName = docList.GetDocumentFileName();
            string helpTopicId = docList.GetTopicLink("FaxSend");

            // When either the document or the topic is not found, the call does nothing and gives
            // no message.
            if (helpFileName != null && helpTopicId != null )
            {
                Help.ShowHelp(this,helpFileName,HelpNavigator.TopicId,helpTopicId);
            }
        }

        #endregion

        #region IPrintablePage Members

        public void PrintPage()
        {
            PrintFaxSendLogControl();
        }

        private void PrintFaxSendLogControl()
        {
            if (this.printDialog.ShowDialog() == DialogResult.OK)
            {
                this.printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
                this.printDocument.PrinterSettings = this.printDialog.PrinterSettings;

                // Columns in the DataGridTableStyles table for the printed output must be organized to
                // hide additional columns that are present in the send log for the control.
                
                if (_hideJobNumber && dataGridTableStyleSendLog.GridColumnStyles.Contains(jobNumberStyle))
                    dataGridTableStyleSendLog.GridColumnStyles.Remove(jobNumberStyle); // hidden from view here

                // A new printer object per print run, so page and row counters restart;
                // printDocument_PrintPage reads it for each page.
                _dataGridPrinter = new DataGridPrinter(this.dataFaxSendLog, this.printDocument, dataGridTableStyleSendLog, this.faxSendLogTable,null);
                _dataGridPrinter.PageNumber = 1;
                _dataGridPrinter.RowCount = 0;

                try
                {
                    // Print raises PrintPage once per page until a handler leaves HasMorePages
                    // false.
                    this.printDocument.Print();
                }
                catch (Exception ex)
                {
                    // Print failures are written to debug output and shown to the user.
                    DebugOutput.WriteLine("FaxSendLogControl.PrintFaxSendLogControl(): {0}", 3, ex.Message);
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_print_failed"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                }
            }
        }

        private void PrintHeader(Graphics g)
        {
            PrintHeader pheader = new PrintHeader(_resourceMgr.GetString("res_pos_fax_send_log_title"));          
            pheader.DrawHeader(g);
        }

        /// <summary>
        /// Every page gets the title header above its slice of the grid. DrawDataGrid returns true
        /// while rows remain. The page number goes up only when another page follows, so the next
        /// call draws the next page.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            PrintHeader(g);

            // Draw the grid
            bool hasMorePages = _dataGridPrinter.DrawDataGrid(g);

            // If True, print another page
            if (hasMorePages == true)
            {
                // HasMorePages starts false on each event, so it only needs setting when more
                // pages follow.
                e.HasMorePages = true;
                _dataGridPrinter.PageNumber = _dataGridPrinter.PageNumber + 1;
            }
        }
        #endregion

        #region IDeviceError Members
        public string RetrieveError()
        {
            return _error;
        }
        #endregion

        #region Control Garbage Collection
        /// <summary>
        /// Disposes the designer container, which owns the print form, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    
        #endregion
		
        #region Windows Forms Designer generated code
		/// <summary>
		/// Builds the controls and the bound table. The grid first binds to the table through the
		/// data set, and the device constructor rebinds it to the sorted view. The en-US locale on
		/// the data set fixes how string columns compare when sorting.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxSendLogControl));
            this.mainPanel = new Com.HP.App.HPAppTools.MainPanel();
            this.lblNoFaxLogEntries = new System.Windows.Forms.Label();
            this.dataFaxSendLog = new Com.HP.App.HPAppTools.FXDataGrid();
            this.FaxSendData = new System.Data.DataSet();
            this.faxSendLogTable = new System.Data.DataTable();
            this.DateTime = new System.Data.DataColumn();
            this.JobNumber = new System.Data.DataColumn();
            this.FaxNumber = new System.Data.DataColumn();
            this.Pages = new System.Data.DataColumn();
            this.Result = new System.Data.DataColumn();
            this.Type = new System.Data.DataColumn();
            this.dataGridTableStyleSendLog = new System.Windows.Forms.DataGridTableStyle();
            this.dateTimeStyle = new Com.HP.App.HPAppTools.DataGridNoHighlightCellColumn();
            this.jobNumberStyle = new Com.HP.App.HPAppTools.DataGridNoHighlightCellColumn();
            this.faxNumberStyle = new Com.HP.App.HPAppTools.DataGridNoHighlightCellColumn();
            this.pagesStyle = new Com.HP.App.HPAppTools.DataGridNoHighlightCellColumn();
            this.resultStyle = new Com.HP.App.HPAppTools.DataGridNoHighlightCellColumn();
            this.FaxSendLogButtonPanel = new System.Windows.Forms.Panel();
            this.lblSendDescription = new System.Windows.Forms.Label();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFaxSendLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxSendData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxSendLogTable)).BeginInit();
            this.FaxSendLogButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.lblNoFaxLogEntries);
            this.mainPanel.Controls.Add(this.dataFaxSendLog);
            this.mainPanel.Controls.Add(this.FaxSendLogButtonPanel);
            this.mainPanel.Name = "mainPanel";
            // 
            // lblNoFaxLogEntries
            // 
            this.lblNoFaxLogEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblNoFaxLogEntries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblNoFaxLogEntries, "lblNoFaxLogEntries");
            this.lblNoFaxLogEntries.Name = "lblNoFaxLogEntries";
            // 
            // dataFaxSendLog
            // 
            this.dataFaxSendLog.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
            this.dataFaxSendLog.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.dataFaxSendLog.BackColor = System.Drawing.Color.Gainsboro;
            this.dataFaxSendLog.BackgroundColor = System.Drawing.Color.White;
            this.dataFaxSendLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataFaxSendLog.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.dataFaxSendLog.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxSendLog.CaptionVisible = false;
            this.dataFaxSendLog.DataMember = "faxSendLog";
            this.dataFaxSendLog.DataSource = this.FaxSendData;
            resources.ApplyResources(this.dataFaxSendLog, "dataFaxSendLog");
            this.dataFaxSendLog.FlatMode = true;
            this.dataFaxSendLog.ForeColor = System.Drawing.Color.Black;
            this.dataFaxSendLog.GridLineColor = System.Drawing.Color.DimGray;
            this.dataFaxSendLog.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.dataFaxSendLog.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxSendLog.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.dataFaxSendLog.HeaderForeColor = System.Drawing.Color.White;
            this.dataFaxSendLog.LinkColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxSendLog.Name = "dataFaxSendLog";
            this.dataFaxSendLog.ParentRowsBackColor = System.Drawing.Color.DarkGray;
            this.dataFaxSendLog.ParentRowsForeColor = System.Drawing.Color.Black;
            this.dataFaxSendLog.PreferredColumnWidth = 15;
            this.dataFaxSendLog.PreferredRowHeight = 25;
            this.dataFaxSendLog.ReadOnly = true;
            this.dataFaxSendLog.RowHeadersVisible = false;
            this.dataFaxSendLog.RowHeaderWidth = 30;
            this.dataFaxSendLog.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.dataFaxSendLog.SelectionForeColor = System.Drawing.Color.White;
            this.dataFaxSendLog.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyleSendLog});
            this.dataFaxSendLog.SizeChanged += new System.EventHandler(this.dataFaxSendLog_SizeChanged);
            this.dataFaxSendLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataFaxSendLog_MouseUp);
            // 
            // FaxSendData
            // 
            this.FaxSendData.DataSetName = "FaxSendDataSet";
            this.FaxSendData.Locale = new System.Globalization.CultureInfo("en-US");
            this.FaxSendData.Tables.AddRange(new System.Data.DataTable[] {
            this.faxSendLogTable});
            // 
            // faxSendLogTable
            // 
            this.faxSendLogTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.DateTime,
            this.JobNumber,
            this.FaxNumber,
            this.Pages,
            this.Result,
            this.Type});
            this.faxSendLogTable.MinimumCapacity = 25;
            this.faxSendLogTable.TableName = "faxSendLog";
            // 
            // DateTime
            // 
            this.DateTime.Caption = "Date / Time";
            this.DateTime.ColumnName = "DateTime";
            this.DateTime.DataType = typeof(System.DateTime);
            // 
            // JobNumber
            // 
            this.JobNumber.Caption = "Job Number";
            this.JobNumber.ColumnName = "JobNumber";
            this.JobNumber.DataType = typeof(int);
            // 
            // FaxNumber
            // 
            this.FaxNumber.Caption = "Fax Number";
            this.FaxNumber.ColumnName = "FaxNumber";
            // 
            // Pages
            // 
            this.Pages.ColumnName = "Pages";
            this.Pages.DataType = typeof(int);
            // 
            // Result
            // 
            this.Result.ColumnName = "Result";
            // 
            // Type
            // 
            this.Type.ColumnName = "Type";
            // 
            // dataGridTableStyleSendLog
            // 
            resources.ApplyResources(this.dataGridTableStyleSendLog, "dataGridTableStyleSendLog");
            this.dataGridTableStyleSendLog.DataGrid = this.dataFaxSendLog;
            this.dataGridTableStyleSendLog.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dateTimeStyle,
            this.jobNumberStyle,
            this.faxNumberStyle,
            this.pagesStyle,
            this.resultStyle});
            // 
            // dateTimeStyle
            // 
            resources.ApplyResources(this.dateTimeStyle, "dateTimeStyle");
            this.dateTimeStyle.FormatInfo = null;
            // 
            // jobNumberStyle
            // 
            resources.ApplyResources(this.jobNumberStyle, "jobNumberStyle");
            this.jobNumberStyle.FormatInfo = null;
            // 
            // faxNumberStyle
            // 
            resources.ApplyResources(this.faxNumberStyle, "faxNumberStyle");
            this.faxNumberStyle.FormatInfo = null;
            // 
            // pagesStyle
            // 
            resources.ApplyResources(this.pagesStyle, "pagesStyle");
            this.pagesStyle.FormatInfo = null;
            // 
            // resultStyle
            // 
            resources.ApplyResources(this.resultStyle, "resultStyle");
            this.resultStyle.FormatInfo = null;
            // 
            // FaxSendLogButtonPanel
            // 
            this.FaxSendLogButtonPanel.Controls.Add(this.lblSendDescription);
            resources.ApplyResources(this.FaxSendLogButtonPanel, "FaxSendLogButtonPanel");
            this.FaxSendLogButtonPanel.Name = "FaxSendLogButtonPanel";
            // 
            // lblSendDescription
            // 
            this.lblSendDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblSendDescription, "lblSendDescription");
            this.lblSendDescription.Name = "lblSendDescription";
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            this.printForm.PrintBorders = ((TMGDevelopment.Windows.Forms.PageElement)((TMGDevelopment.Windows.Forms.PageElement.TopRight | TMGDevelopment.Windows.Forms.PageElement.BottomLeft)));
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // FaxSendLogControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "FaxSendLogControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataFaxSendLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxSendData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxSendLogTable)).EndInit();
            this.FaxSendLogButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion   

    }
}
