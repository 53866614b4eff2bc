/*
 * A modal dialog that picks a phone-book row to move and where it goes: either to the first empty
 * row of the supplied ListView or to a row number the user types. The constructor keeps the table
 * and string source, fills in localized captions, and pre-fills the source box with the selected
 * row's speed-dial number. OKButton_Click checks the source first and then the target, records
 * both speed-dial numbers in the public fields and sets DialogResult to OK. On any failed check it
 * shows a message box, moves focus to the offending box and leaves the dialog open. The two radio
 * buttons switch the target text box on and off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPAppTools;
using HPDebug = Com.HP.App.HPTools.HPDebug;
using ZenvaRex;


namespace ZenvaRex
{
    /// <summary>
    /// Both text boxes hold speed-dial numbers as typed; FindRow turns them into rows of _pbTable.
    /// </summary>
    public class FaxPhoneBookMoveEntry : Form
    {
        /// <summary>
        /// String source for captions and error messages; null when the parameterless constructor
        /// is used, so OKButton_Click needs the three-argument constructor.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// The phone book being edited; it is only read here, never changed.
        /// </summary>
        private ListView _pbTable;

        /// <summary>
        /// Speed-dial number of the source row, set as soon as the source passes its checks, so it
        /// can hold a value even when target validation then fails and DialogResult is not OK.
        /// </summary>
        public string _moveFromID;
        /// <summary>
        /// Speed-dial number of the target row, set only just before DialogResult becomes OK.
        /// </summary>
        public string _moveToID;

        private Panel pnlTitle;
        private Label phoneBookMoveLabel;
        private Panel pnlMoveContent;
        private TextBox moveRowToTextBox;
        private RadioButton moveRowToRadioButton;
        private RadioButton nextRowRadioButton;
        private Label lblTo;
        private Panel pnlBottom;
        private Panel pnlOkCancel;
        private OOVButton btnCancel;
        private OOVButton btnOK;
        private Label lblMoveEntryRow;
        private TextBox moveRowFromTextBox;
        private Panel mainPanel;
        private Panel pnlTopSeparator;
        private IContainer components = null;

        public FaxPhoneBookMoveEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so every control exists before
        /// WriteStrings and the lines below touch it.
        /// </summary>
        public FaxPhoneBookMoveEntry(ListViewItem selectedEntry, ListView table, StringFactory resourceMgr) : this()
        {
            _pbTable = table;
            _resourceMgr = resourceMgr;

            //initialize strings and GUI components.
            WriteStrings(resourceMgr);

            // The "next row" radio button starts checked, so the target box starts disabled to
            // match it.
            moveRowToTextBox.Enabled = false;

            if (selectedEntry != null)
            {
                // With no selected entry the source box stays empty and the user must type a
                // number.
                moveRowFromTextBox.Text = selectedEntry.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
            }

            // set the initial focus on moveRowFromTextBox.
            moveRowFromTextBox.Focus();
        }

        /// <summary>
        /// Each caption is also set as the AccessibleName, so screen readers announce the same
        /// localized text.
        /// </summary>
        private void WriteStrings(StringFactory resourceMgr)
        {
            Text = resourceMgr.GetString("res_fax_pb_move_entry_window_title");
            AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_window_title");

            phoneBookMoveLabel.Text = resourceMgr.GetString("res_fax_pb_move_entry_title");
            phoneBookMoveLabel.AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_title");
            lblMoveEntryRow.Text = resourceMgr.GetString("res_fax_pb_move_entry_row");
            lblMoveEntryRow.AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_row");
            lblTo.Text = resourceMgr.GetString("res_fax_pb_move_to");
            lblTo.AccessibleName = resourceMgr.GetString("res_fax_pb_move_to");
            nextRowRadioButton.Text = resourceMgr.GetString("res_fax_pb_move_next");
            nextRowRadioButton.AccessibleName = resourceMgr.GetString("res_fax_pb_move_next");
            moveRowToRadioButton.Text = resourceMgr.GetString("res_fax_pb_move_to_row");
            moveRowToRadioButton.AccessibleName = resourceMgr.GetString("res_fax_pb_move_to_row");
            btnOK.Text = resourceMgr.GetString("res_OK");
            btnOK.AccessibleName = resourceMgr.GetString("res_OK");
            btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
            btnCancel.AccessibleName = resourceMgr.GetString("res_Button_Cancel");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is null only if construction
            // failed before that point.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxPhoneBookMoveEntry));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.phoneBookMoveLabel = new System.Windows.Forms.Label();
            this.pnlMoveContent = new System.Windows.Forms.Panel();
            this.moveRowToTextBox = new System.Windows.Forms.TextBox();
            this.moveRowToRadioButton = new System.Windows.Forms.RadioButton();
            this.nextRowRadioButton = new System.Windows.Forms.RadioButton();
            this.lblTo = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
            this.btnOK = new Com.HP.App.HPAppTools.OOVButton();
            this.lblMoveEntryRow = new System.Windows.Forms.Label();
            this.moveRowFromTextBox = new System.Windows.Forms.TextBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlTopSeparator = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.pnlMoveContent.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlOkCancel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pnlTitle.Controls.Add(this.phoneBookMoveLabel);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // phoneBookMoveLabel
            // 
            this.phoneBookMoveLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.phoneBookMoveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            resources.ApplyResources(this.phoneBookMoveLabel, "phoneBookMoveLabel");
            this.phoneBookMoveLabel.ForeColor = System.Drawing.Color.White;
            this.phoneBookMoveLabel.Name = "phoneBookMoveLabel";
            // 
            // pnlMoveContent
            // 
            this.pnlMoveContent.BackColor = System.Drawing.Color.White;
            this.pnlMoveContent.Controls.Add(this.moveRowToTextBox);
            this.pnlMoveContent.Controls.Add(this.moveRowToRadioButton);
            this.pnlMoveContent.Controls.Add(this.nextRowRadioButton);
            this.pnlMoveContent.Controls.Add(this.lblTo);
            this.pnlMoveContent.Controls.Add(this.pnlBottom);
            this.pnlMoveContent.Controls.Add(this.lblMoveEntryRow);
            this.pnlMoveContent.Controls.Add(this.moveRowFromTextBox);
            resources.ApplyResources(this.pnlMoveContent, "pnlMoveContent");
            this.pnlMoveContent.Name = "pnlMoveContent";
            // 
            // moveRowToTextBox
            // 
            this.moveRowToTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.moveRowToTextBox, "moveRowToTextBox");
            this.moveRowToTextBox.Name = "moveRowToTextBox";
            // 
            // moveRowToRadioButton
            // 
            this.moveRowToRadioButton.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            resources.ApplyResources(this.moveRowToRadioButton, "moveRowToRadioButton");
            this.moveRowToRadioButton.Name = "moveRowToRadioButton";
            this.moveRowToRadioButton.CheckedChanged += new System.EventHandler(this.moveRowToRadioButton_CheckedChanged);
            // 
            // nextRowRadioButton
            // 
            this.nextRowRadioButton.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.nextRowRadioButton.Checked = true;
            resources.ApplyResources(this.nextRowRadioButton, "nextRowRadioButton");
            this.nextRowRadioButton.Name = "nextRowRadioButton";
            this.nextRowRadioButton.TabStop = true;
            this.nextRowRadioButton.CheckedChanged += new System.EventHandler(this.nextRowRadioButton_CheckedChanged);
            // 
            // lblTo
            // 
            this.lblTo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlOkCancel);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.btnCancel);
            this.pnlOkCancel.Controls.Add(this.btnOK);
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
            // lblMoveEntryRow
            // 
            this.lblMoveEntryRow.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblMoveEntryRow, "lblMoveEntryRow");
            this.lblMoveEntryRow.Name = "lblMoveEntryRow";
            // 
            // moveRowFromTextBox
            // 
            this.moveRowFromTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.moveRowFromTextBox, "moveRowFromTextBox");
            this.moveRowFromTextBox.Name = "moveRowFromTextBox";
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.mainPanel.Controls.Add(this.pnlMoveContent);
            this.mainPanel.Controls.Add(this.pnlTopSeparator);
            this.mainPanel.Controls.Add(this.pnlTitle);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlTopSeparator
            // 
            this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
            this.pnlTopSeparator.Name = "pnlTopSeparator";
            // 
            // FaxPhoneBookMoveEntry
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
            this.Name = "FaxPhoneBookMoveEntry";
            this.ShowInTaskbar = false;
            this.pnlTitle.ResumeLayout(false);
            this.pnlMoveContent.ResumeLayout(false);
            this.pnlMoveContent.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlOkCancel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Whitespace is not trimmed, so " " counts as typed text and fails later in int.Parse,
            // landing in the catch.
            if (!moveRowFromTextBox.Text.Equals(String.Empty))
            {
                try
                {
                    // find the entry in the tablet
                    // The row is found by its speed-dial number, wherever sorting put it.
                    // Non-numeric text or a number no row has throws and ends up in the catch below.
                    ListViewItem foundItem = FindRow(_pbTable, moveRowFromTextBox.Text);

                    // Any row whose Tag is not a TagEntryInfo, or has a null GroupInfo, throws
                    // here and is reported through the catch as an invalid number.
                    TagEntryInfo tagInfo = (TagEntryInfo)foundItem.Tag;

                    bool isGroup = tagInfo.GroupInfo.IsGroup;
                    string phoneNum = String.Empty;
                    // A row counts as empty when it is not a group and its fax-number text is null
                    // or empty; the same rule is used for the target and in FindNextEmptyRow.
                    if (foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text != null && !foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals(String.Empty))
                    {
                        phoneNum = foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                    }

                    // An empty source row has nothing to move, so it is rejected.
                    if (!isGroup && phoneNum.Equals(String.Empty))
                    {
                        string message = _resourceMgr.GetString("res_fax_pb_entry_empty_msg");
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                        // set the focus
                        moveRowFromTextBox.Focus();
                        // Selecting the text lets the user's next keystrokes replace the bad
                        // number.
                        moveRowFromTextBox.SelectAll();
                        return;
                    }

                    // scuccessfully get the location where to move
                    _moveFromID = foundItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;
                }
                catch (Exception ex)
                {
                    // Parse errors and unknown numbers all end here with one generic "valid
                    // number" message.
                    HPDebug.DebugOutput.WriteLine("FaxPhoneBookMoveEntry.OKButton_Click(), invalid entry in movefrom text box: {0}", 1, ex.Message);
                    string message = _resourceMgr.GetString("res_fax_pb_entry_valid_number_msg");
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                    // set the focus
                    moveRowFromTextBox.Focus();
                    moveRowFromTextBox.SelectAll();
                    return;
                }
            }
            else
            {
                string message = _resourceMgr.GetString("res_fax_pb_entry_valid_number_msg");
                OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                // set the focus
                moveRowFromTextBox.Focus();
                return;
            }

            //get the to field
            if (!nextRowRadioButton.Checked && !moveRowToTextBox.Text.Equals(String.Empty))
            {
                try
                {
                    // find the entry in the tablet
                    ListViewItem foundItem = FindRow(_pbTable, moveRowToTextBox.Text);

                    TagEntryInfo tagInfo = (TagEntryInfo)foundItem.Tag;

                    bool isGroup = tagInfo.GroupInfo.IsGroup;
                    string phoneNum = String.Empty;
                    if (foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text != null && !foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals(String.Empty))
                    {
                        phoneNum = foundItem.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                    }

                    // The target must be empty, the reverse of the source check. For example,
                    // moving row 3 onto row 5 is refused if row 5 is a group or has a fax number.
                    if (isGroup || !phoneNum.Equals(String.Empty))
                    {
                        string message = _resourceMgr.GetString("res_fax_pb_entry_existing_msg");
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                        // set the focus
                        moveRowToTextBox.Focus();
                        moveRowToTextBox.SelectAll();
                        return;
                    }

                    // succuessful get the location

                    _moveToID = foundItem.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;

                    // Setting DialogResult on a modally shown form closes it.
                    DialogResult = DialogResult.OK;

                }
                catch (Exception ex)
                {
                    HPDebug.DebugOutput.WriteLine("FaxPhoneBookMoveEntry.OKButton_Click(), invalid entry in movefrom text box: {0}", 1, ex.Message);
                    string message = _resourceMgr.GetString("res_fax_pb_entry_valid_number_msg");
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                    // set the focus
                    moveRowToTextBox.Focus();
                    moveRowToTextBox.SelectAll();
                    return;
                }
            }
            else
            {
                // This catches "move to row" checked with a blank box; when "next row" is checked
                // the box is disabled, so any leftover text in it is ignored.
                if (moveRowToTextBox.Enabled && moveRowToTextBox.Text.Equals(String.Empty))
                {
                    string message = _resourceMgr.GetString("res_fax_pb_entry_valid_number_msg");
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                    // set the focus
                    moveRowToTextBox.Focus();
                    return;
                }

                // The source row is known to be non-empty at this point, so the empty row found
                // here is never the source. With every row in use the dialog stays open.
                ListViewItem emptyRow = FindNextEmptyRow();
                // Null means every row is a group or has a fax number.
                if (emptyRow == null)
                {
                    string message = _resourceMgr.GetString("res_fax_pb_no_empty_entry_msg");
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                    return;
                }

                _moveToID = emptyRow.SubItems[(int)PhoneBookColumnNames.IdNumber].Text;

                // Reached only with both IDs set.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The row whose speed-dial number (column 0) is the number typed; throws when no row has it.
        /// </summary>
        internal static ListViewItem FindRow(ListView table, string speedDialNum)
        {
            // FormatException for non-numeric text, OverflowException for numbers beyond int
            // range; "07" parses to 7 and so matches a row shown as "7".
            int number = int.Parse(speedDialNum);
            // Linear scan in Items order; with duplicate numbers the first match wins, and a row
            // whose own number is not numeric throws during the scan.
            foreach (ListViewItem item in table.Items)
            {
                if (int.Parse(item.SubItems[(int)PhoneBookColumnNames.IdNumber].Text) == number)
                {
                    return item;
                }
            }
            throw new ArgumentOutOfRangeException("speedDialNum", speedDialNum);
        }

        /// <summary>
        /// Returns the first empty row in _pbTable.Items order. If the list is ordered other than
        /// by speed-dial number, that need not be the lowest-numbered empty row.
        /// </summary>
        private ListViewItem FindNextEmptyRow()
        {
            foreach (ListViewItem item in _pbTable.Items)
            {
                TagEntryInfo tagInfo = (TagEntryInfo)item.Tag;
                bool isGroup = tagInfo.GroupInfo.IsGroup;
                string phoneNum = string.Empty;
                if (item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text != null && !item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text.Equals(String.Empty))
                {
                    phoneNum = item.SubItems[(int)PhoneBookColumnNames.FaxNumber].Text;
                }

                if (!isGroup && phoneNum.Equals(String.Empty))
                {
                    return item;
                }
            }

            return null;
        }

        private void nextRowRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever this button's check changes, gained or lost, and disables the box
            // unconditionally.
            moveRowToTextBox.Enabled = false;
        }

        private void moveRowToRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            moveRowToTextBox.Enabled = true;
            // Focus moves to the box so the user can type the target number at once.
            moveRowToTextBox.Focus();
        }
    }
}
