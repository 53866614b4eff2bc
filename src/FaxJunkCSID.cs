/*
 * Shows the device's blocked-fax number list in a WinForms page, lets the user add, edit and
 * remove numbers locally, and writes the whole list back to the device on Apply. The constructor
 * and RefreshSettings read the list through a block-list mapper from the device's XmlObjectManager
 * and fill the list view. Edits only touch the list view and enable Apply, so the Apply button's
 * enabled state is the unsaved-changes flag that SwitchToNextPage checks. Apply builds a new
 * settable mapper from the list view, writes it, and keeps prompting for a password while the
 * response code is "401". Printing draws a header and then the list, keeping row progress in
 * fields between PrintPage events.
 */
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.HPXML;
using Com.HP.HPXML.Mapper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ZenvaRex
{
	public class FaxJunkCSID : UserControl, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
	{
		/// <summary>
		/// Builds only the controls; _theDevice and _resourceMgr stay null, so members that index
		/// the device or read strings need the device constructor.
		/// </summary>
		public FaxJunkCSID()
		{
			this.InitializeComponent();
		}

		public FaxJunkCSID(ClientDevice device) : this()
		{
			this._theDevice = device;
			// The device is indexed by string keys; the ViewProcessor supplies the string factory
			// used for every caption and message on this page.
			ViewProcessor viewProcessor = (ViewProcessor)this._theDevice["ViewProcessor"];
			this._resourceMgr = viewProcessor.StringFactory;
			XmlObjectManager xmlObjectManager = (XmlObjectManager)this._theDevice["XmlObjectManager"];
			// When the device is not connected, its response code is kept in _error for
			// RetrieveError, and the controls keep their designer text and an empty list.
			if (xmlObjectManager.IsDeviceConnected)
			{
				this._faxBlockListElementMapper = (FaxBlockListElementMapper)xmlObjectManager.GetUiElementMapper("FaxBlockListElementMapper");
				// When fax is disabled, the fixed code "700" is stored as the error instead of the
				// list being loaded.
				if (this._faxBlockListElementMapper.IsFaxEnabled)
				{
					this.WriteStrings(this._resourceMgr);
					this.SetBlockFaxList();
					// Update and Remove wait for a selection, and Apply waits for a local edit.
					this.btnUpdate.Enabled = false;
					this.btnRemove.Enabled = false;
					this.btnApply.Enabled = false;
					// Caps typed input at the length the device's mapper reports for a blocked
					// number.
					this.txtFaxID.MaxLength = this._faxBlockListElementMapper.BlockedFaxNumberStringLength;
					return;
				}
				this._error = "700";
				return;
			}
			else
			{
				this._error = xmlObjectManager.CurrentResponseCode;
			}
		}

		private void WriteStrings(StringFactory resourceMgr)
		{
			// Each control gets both Text and AccessibleName; several AccessibleName values come
			// from separate "res_508_" keys rather than the display key.
			this.lblAddBlockFaxHeader.Text = resourceMgr.GetString("res_Add_Junk_Fax_Info");
			this.lblAddBlockFaxHeader.AccessibleName = resourceMgr.GetString("res_Add_Junk_Fax_Info");
			this.lblDescription.Text = resourceMgr.GetString("res_fax_junk_fax_desc");
			this.lblDescription.AccessibleName = resourceMgr.GetString("res_fax_junk_fax_desc");
			this.lblFaxID.Text = resourceMgr.GetString("res_fax_junk_fax_faxid_csid");
			this.lblFaxID.AccessibleName = resourceMgr.GetString("res_508_fax_junk_fax_faxid_csid");
			this.btnAdd.Text = resourceMgr.GetString("res_fax_pb_add_individual");
			this.btnAdd.AccessibleName = resourceMgr.GetString("res_508_fax_pb_add_individual");
			this.lblBlockFaxListHeader.Text = resourceMgr.GetString("res_fax_junk_fax_list");
			this.lblBlockFaxListHeader.AccessibleName = resourceMgr.GetString("res_fax_junk_fax_list");
			this.btnUpdate.Text = resourceMgr.GetString("res_fax_pb_update");
			this.btnUpdate.AccessibleName = resourceMgr.GetString("res_508_fax_pb_update");
			this.btnRemove.Text = resourceMgr.GetString("res_fax_block_fax_remove");
			this.btnRemove.AccessibleName = resourceMgr.GetString("res_508_fax_block_fax_remove");
			this.btnApply.Text = resourceMgr.GetString("res_Button_Apply");
			this.btnApply.AccessibleName = resourceMgr.GetString("res_508_Button_Apply");
		}

		private void SetBlockFaxList()
		{
			// Clear drops columns as well as items, so the single 300-pixel column is added again
			// on every reload. Only each entry's FaxNumber is shown.
			this.lstBlockFaxes.Clear();
			this.lstBlockFaxes.Columns.Add("Item", 300, HorizontalAlignment.Left);
			foreach (BlockedFaxEntry blockedFaxEntry in this._faxBlockListElementMapper.BlockedFaxEntries)
			{
				ListViewItem item = new ListViewItem(blockedFaxEntry.FaxNumber);
				this.lstBlockFaxes.Items.Add(item);
			}
		}

		/// <summary>
		/// Sets every existing column to 300 pixels; it does nothing when the list has no columns.
		/// </summary>
		private void SetColumnWidth()
		{
			if (this.lstBlockFaxes.Columns.Count > 0)
			{
				foreach (ColumnHeader columnHeader in this.lstBlockFaxes.Columns)
				{
					columnHeader.Width = 300;
				}
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			// The trimmed text is written back, so the character check, the duplicate check and
			// the stored entry all use it. For example, "  " trims to empty and, if it passes the
			// character check, reaches the no-fax-ID message.
			this.txtFaxID.Text = this.txtFaxID.Text.Trim();
			if (AppUtilities.DoesStringHaveInvalidFaxNumChars(this.txtFaxID.Text))
			{
				string caption = this._resourceMgr.GetString("res_HPToolboxFX");
				string text = this._resourceMgr.GetString("res_err_invFaxNum2");
				OOVMessageBox.Show(caption, text, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
				this.txtFaxID.SelectAll();
				this.txtFaxID.Focus();
				return;
			}
			// At 30 entries no more are added and the limit message is shown instead.
			if (this.lstBlockFaxes.Items.Count < 30)
			{
				bool isUnique = true;
				// The duplicate test is an exact, case-sensitive string match against the numbers
				// already in the list view.
				foreach (ListViewItem listViewItem in this.lstBlockFaxes.Items)
				{
					if (listViewItem.Text.Equals(this.txtFaxID.Text))
					{
						OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_fax_add_block_fax_already_exists"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
						isUnique = false;
						break;
					}
				}
				if (isUnique && this.txtFaxID.Text != null && !this.txtFaxID.Text.Equals(string.Empty))
				{
					ListViewItem item = new ListViewItem(this.txtFaxID.Text);
					this.lstBlockFaxes.Items.Add(item);
					this.txtFaxID.Clear();
					this.txtFaxID.Focus();
					this.btnApply.Enabled = true;
					return;
				}
				// This branch is reached only with a duplicate or empty text. Empty text gets its
				// own message; a duplicate reselects the text for correction.
				if (isUnique)
				{
					if (this.txtFaxID.Text == null || this.txtFaxID.Text.Equals(string.Empty))
					{
						OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_fax_update_block_fax_nofaxid"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
						this.txtFaxID.Focus();
						return;
					}
				}
				else
				{
					this.txtFaxID.SelectAll();
					this.txtFaxID.Focus();
				}
				return;
			}
			OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_fax_block_fax_limit_exceeded"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Asterisk);
		}

		private void OnUpdateButtonClick(object sender, EventArgs e)
		{
			this.UpdateEntry();
			this.txtFaxID.Focus();
		}

		/// <summary>
		/// Opens one edit dialog for each selected item in turn. The Update button needs exactly
		/// one selection, but double-click and Enter/Space also call this, so a multi-selection
		/// gets several dialogs in a row.
		/// </summary>
		private void UpdateEntry()
		{
			foreach (ListViewItem listViewItem in this.lstBlockFaxes.SelectedItems)
			{
				string blockFaxID = listViewItem.Text;
				using (UpdateJunkFaxEntry updateJunkFaxEntry = new UpdateJunkFaxEntry(this._theDevice, this.lstBlockFaxes, blockFaxID))
				{
					if (updateJunkFaxEntry.ShowDialog() == DialogResult.OK)
					{
						// Only an OK result changes the item and marks the page as unsaved.
						listViewItem.Text = updateJunkFaxEntry.BlockFaxID;
						this.btnApply.Enabled = true;
					}
				}
			}
		}

		private void OnRemoveButtonClick(object sender, EventArgs e)
		{
			// With nothing selected, dialogResult stays None and nothing is removed.
			int count = this.lstBlockFaxes.SelectedItems.Count;
			DialogResult dialogResult = DialogResult.None;
			if (count == 1)
			{
				dialogResult = OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_fax_pb_delete_item"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
			}
			else if (count > 1)
			{
				dialogResult = OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_fax_pb_delete_items"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
			}
			if (dialogResult == DialogResult.Yes)
			{
				// Walks from the end because each Remove shrinks SelectedItems. With three
				// selected, i runs 2, 1, 0, so the remaining indices stay valid.
				for (int i = this.lstBlockFaxes.SelectedIndices.Count - 1; i >= 0; i--)
				{
					this.lstBlockFaxes.SelectedItems[i].Remove();
				}
				this.btnApply.Enabled = true;
			}
			this.txtFaxID.Focus();
		}

		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			// Clears any earlier error so RetrieveError reflects only this attempt.
			this._error = null;
			XmlObjectManager xmlObjectManager = (XmlObjectManager)this._theDevice["XmlObjectManager"];
			if (xmlObjectManager.IsDeviceConnected)
			{
				// Uses a new settable mapper rather than the cached _faxBlockListElementMapper,
				// and fills it from the list view as it stands now.
				FaxBlockListElementMapper faxBlockListElementMapper = (FaxBlockListElementMapper)xmlObjectManager.GetNewSettableUiElementMapper("FaxBlockListElementMapper");
				if (faxBlockListElementMapper.IsFaxEnabled)
				{
					// An empty list view is sent as a remove-all; otherwise each number is set
					// with a null first argument.
					if (this.lstBlockFaxes.Items.Count == 0)
					{
						faxBlockListElementMapper.RemoveAllEntries();
					}
					else
					{
						foreach (ListViewItem listViewItem in this.lstBlockFaxes.Items)
						{
							faxBlockListElementMapper.SetBlockedFaxEntry(new BlockedFaxEntry(null, listViewItem.Text));
						}
					}
					faxBlockListElementMapper.WriteSettings(XmlObjectManager.SetType.Put);
					bool cancelled = false;
					// A "401" response prompts for a password and retries the write. The loop ends
					// when the code changes or the user cancels the prompt.
					while (xmlObjectManager.CurrentResponseCode != null && xmlObjectManager.CurrentResponseCode.Equals("401"))
					{
						using (HPLaserJet.PasswordForm passwordForm = new HPLaserJet.PasswordForm(this._theDevice))
						{
							passwordForm.Password = xmlObjectManager.Password;
							if (passwordForm.ShowDialog() == DialogResult.OK)
							{
								xmlObjectManager.Password = passwordForm.Password;
								faxBlockListElementMapper.WriteSettings(XmlObjectManager.SetType.Put);
							}
							else
							{
								cancelled = true;
								break;
							}
						}
						// The retry still returned "401", so the user is told and the loop prompts
						// again.
						if (xmlObjectManager.CurrentResponseCode != null && xmlObjectManager.CurrentResponseCode.Equals("401"))
						{
							OOVMessageBox.Show(this._resourceMgr.GetString("res_HPToolboxFX"), this._resourceMgr.GetString("res_invalid_pw_entry"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
						}
					}
					// Apply is disabled only on a successful write. After a cancel or an error it
					// stays enabled, so the edits still count as unsaved. checkForError is skipped
					// after a cancel, so no error dialog appears.
					if (!cancelled && this.checkForError(xmlObjectManager.CurrentResponseCode, this._theDevice.ModelName, this._resourceMgr.GetString("res_Junk_Faxes")))
					{
						this.btnApply.Enabled = false;
						return;
					}
				}
				else
				{
					this.checkForError("700", this._theDevice.ModelName, this._resourceMgr.GetString("res_Junk_Faxes"));
					return;
				}
			}
			else
			{
				this.checkForError(xmlObjectManager.CurrentResponseCode, this._theDevice.ModelName, this._resourceMgr.GetString("res_Junk_Faxes"));
			}
		}

		private void lstBlockFaxes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Update needs exactly one selected item; Remove accepts one or more.
			if (this.lstBlockFaxes.SelectedItems.Count > 0)
			{
				if (this.lstBlockFaxes.SelectedItems.Count == 1)
				{
					this.btnUpdate.Enabled = true;
				}
				else
				{
					this.btnUpdate.Enabled = false;
				}
				this.btnRemove.Enabled = true;
				return;
			}
			this.btnUpdate.Enabled = false;
			this.btnRemove.Enabled = false;
		}

		private void lstBlockFaxes_DoubleClick(object sender, EventArgs e)
		{
			this.UpdateEntry();
		}

		private void lstBlockFaxes_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter and Space open the edit dialog like a double-click, and Handled stops further
			// handling of the key.
			if (e.KeyChar == '\r' || e.KeyChar == ' ')
			{
				this.UpdateEntry();
				e.Handled = true;
			}
		}

		private bool checkForError(string error, string modelName, string successMessage)
		{
			// A null or empty code means success (true). Any other code is parsed as an integer
			// and shown and logged, and the method returns false; a non-numeric code makes
			// int.Parse throw.
			if (error != null && !error.Equals(string.Empty))
			{
				ErrorManager.ShowAndLogError(int.Parse(error), modelName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reloads from the cached mapper and resets the buttons, which discards any unapplied
		/// local edits. Unlike the constructor, it reports failures at once through checkForError
		/// instead of storing them in _error.
		/// </summary>
		public void RefreshSettings()
		{
			XmlObjectManager xmlObjectManager = (XmlObjectManager)this._theDevice["XmlObjectManager"];
			if (xmlObjectManager.IsDeviceConnected)
			{
				this._faxBlockListElementMapper = (FaxBlockListElementMapper)xmlObjectManager.GetUiElementMapper("FaxBlockListElementMapper");
				if (this._faxBlockListElementMapper.IsFaxEnabled)
				{
					this.SetBlockFaxList();
					this.btnUpdate.Enabled = false;
					this.btnRemove.Enabled = false;
					this.btnApply.Enabled = false;
					return;
				}
				this.checkForError("700", this._theDevice.ModelName, this._resourceMgr.GetString("res_Junk_Faxes"));
				return;
			}
			else
			{
				this.checkForError(xmlObjectManager.CurrentResponseCode, this._theDevice.ModelName, this._resourceMgr.GetString("res_Junk_Faxes"));
			}
		}

		public bool SupportsHelp
		{
			get
			{
				ViewProcessor viewProcessor = (ViewProcessor)this._theDevice["ViewProcessor"];
				// Help counts as supported when the "SupportsHelp" key is absent, and otherwise
				// follows its boolean value.
				return !viewProcessor.ValueList.ContainsKey("SupportsHelp") || (bool)viewProcessor.ValueList["SupportsHelp"];
			}
		}

		public void DisplayHelp()
		{
			DocumentationList documentationList = new DocumentationList(this._theDevice);
			string documentFileName = documentationList.GetDocumentFileName();
			string topicLink = documentationList.GetTopicLink("FaxBlocking");
			// Help opens only when both the document file and the topic link are found.
			if (documentFileName != null && topicLink != null)
			{
				Help.ShowHelp(this, documentFileName, HelpNavigator.TopicId, topicLink);
			}
		}

		public void PrintPage()
		{
			if (this.printDialog.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without the progress dialog, using the printer
				// chosen in the dialog.
				this.printDocument.PrintController = new StandardPrintController();
				this.printDocument.PrinterSettings = this.printDialog.PrinterSettings;
				try
				{
					this.printDocument.Print();
				}
				catch (Exception ex)
				{
					// Print failures are logged and shown to the user.
					DebugOutput.WriteLine("FaxBlockCSID.PrintPage(): {0}", 3, new object[] { ex.Message });
					OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_print_failed"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
				}
			}
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics graphics = e.Graphics;
			this.PrintHeader(graphics);
			// Every page starts the list at vertical position 85, below the header just drawn.
			this.currentPrinterLineLocation = 85;
			this.PrintFaxBlockingControl(e);
		}

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
		}

		private void PrintHeader(Graphics g)
		{
			new Com.HP.App.HPAppTools.PrintHeader(this._resourceMgr.GetString("res_Junk_Faxes")).DrawHeader(g);
		}

		private void PrintFaxBlockingControl(PrintPageEventArgs e)
		{
			// listViewRowCount tells the printer which row to resume from on a continuation page.
			ListViewPrinter listViewPrinter = new ListViewPrinter(this.lstBlockFaxes, this.printDocument, this.listViewRowCount, this._resourceMgr.GetString("res_fax_block_fax_list"), e, this.currentPrinterLineLocation);
			bool done = listViewPrinter.DrawListView();
			if (done)
			{
				// When the list is finished, the row count goes back to 0 so the next print job
				// starts at the first row. Otherwise the row reached is kept for the next page.
				this.listViewRowCount = 0;
				this.currentPrinterLineLocation = listViewPrinter.currentPrinterLineLocation;
				return;
			}
			this.listViewRowCount = listViewPrinter.rowCount;
		}

		public bool SwitchToNextPage()
		{
			// Apply being enabled means unapplied edits. "No" keeps the user on this page, and
			// "Yes" leaves without saving.
			if (this.btnApply.Enabled)
			{
				DialogResult dialogResult = OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxFX"), this._resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Information);
				if (dialogResult == DialogResult.No)
				{
					return false;
				}
			}
			return true;
		}

		public string RetrieveError()
		{
			// Holds the load error code from the constructor, or null once Apply has started.
			return this._error;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the controls in the table panel's rows and columns and wires the list, button and
		/// print handlers. printDialog's Document is printForm, but PrintPage prints printDocument
		/// with the dialog's printer settings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FaxJunkCSID));
			this.tblPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grpLine = new System.Windows.Forms.GroupBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblAddBlockFaxHeader = new System.Windows.Forms.Label();
			this.lblFaxID = new System.Windows.Forms.Label();
			this.lblBlockFaxListHeader = new System.Windows.Forms.Label();
			this.lstBlockFaxes = new Com.HP.App.HPAppTools.RTLListView();
			this.txtFaxID = new System.Windows.Forms.TextBox();
			this.btnAdd = new Com.HP.App.HPAppTools.OOVButton();
			this.btnUpdate = new Com.HP.App.HPAppTools.OOVButton();
			this.btnRemove = new Com.HP.App.HPAppTools.OOVButton();
			this.btnApply = new Com.HP.App.HPAppTools.OOVButton();
			this.clmName = new System.Windows.Forms.ColumnHeader();
			this.clmFaxID = new System.Windows.Forms.ColumnHeader();
			this.blockFaxNameColumn = new System.Windows.Forms.ColumnHeader();
			this.blockFaxIDColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.tblPanelMain.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.tblPanelMain, "tblPanelMain");
			this.tblPanelMain.BackColor = System.Drawing.Color.White;
			this.tblPanelMain.Controls.Add(this.groupBox1, 0, 5);
			this.tblPanelMain.Controls.Add(this.grpLine, 0, 7);
			this.tblPanelMain.Controls.Add(this.lblDescription, 0, 1);
			this.tblPanelMain.Controls.Add(this.lblAddBlockFaxHeader, 0, 0);
			this.tblPanelMain.Controls.Add(this.lblFaxID, 0, 2);
			this.tblPanelMain.Controls.Add(this.lblBlockFaxListHeader, 0, 4);
			this.tblPanelMain.Controls.Add(this.lstBlockFaxes, 0, 6);
			this.tblPanelMain.Controls.Add(this.txtFaxID, 0, 3);
			this.tblPanelMain.Controls.Add(this.btnAdd, 1, 3);
			this.tblPanelMain.Controls.Add(this.btnUpdate, 0, 8);
			this.tblPanelMain.Controls.Add(this.btnRemove, 1, 8);
			this.tblPanelMain.Controls.Add(this.btnApply, 2, 8);
			this.tblPanelMain.Name = "tblPanelMain";
			this.tblPanelMain.SetColumnSpan(this.groupBox1, 3);
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.tblPanelMain.SetColumnSpan(this.grpLine, 3);
			componentResourceManager.ApplyResources(this.grpLine, "grpLine");
			this.grpLine.Name = "grpLine";
			this.grpLine.TabStop = false;
			this.lblDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			componentResourceManager.ApplyResources(this.lblDescription, "lblDescription");
			this.tblPanelMain.SetColumnSpan(this.lblDescription, 3);
			this.lblDescription.Name = "lblDescription";
			this.lblAddBlockFaxHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblAddBlockFaxHeader.BackColor = System.Drawing.Color.FromArgb(150, 143, 137);
			this.tblPanelMain.SetColumnSpan(this.lblAddBlockFaxHeader, 3);
			componentResourceManager.ApplyResources(this.lblAddBlockFaxHeader, "lblAddBlockFaxHeader");
			this.lblAddBlockFaxHeader.ForeColor = System.Drawing.Color.White;
			this.lblAddBlockFaxHeader.Name = "lblAddBlockFaxHeader";
			this.lblFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.tblPanelMain.SetColumnSpan(this.lblFaxID, 3);
			componentResourceManager.ApplyResources(this.lblFaxID, "lblFaxID");
			this.lblFaxID.Name = "lblFaxID";
			this.lblBlockFaxListHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblBlockFaxListHeader.BackColor = System.Drawing.Color.FromArgb(150, 143, 137);
			this.tblPanelMain.SetColumnSpan(this.lblBlockFaxListHeader, 3);
			componentResourceManager.ApplyResources(this.lblBlockFaxListHeader, "lblBlockFaxListHeader");
			this.lblBlockFaxListHeader.ForeColor = System.Drawing.Color.White;
			this.lblBlockFaxListHeader.Name = "lblBlockFaxListHeader";
			this.lstBlockFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
			this.lstBlockFaxes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tblPanelMain.SetColumnSpan(this.lstBlockFaxes, 3);
			componentResourceManager.ApplyResources(this.lstBlockFaxes, "lstBlockFaxes");
			this.lstBlockFaxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstBlockFaxes.HideSelection = false;
			this.lstBlockFaxes.Name = "lstBlockFaxes";
			this.lstBlockFaxes.UseCompatibleStateImageBehavior = false;
			this.lstBlockFaxes.View = System.Windows.Forms.View.Details;
			this.lstBlockFaxes.DoubleClick += new System.EventHandler(this.lstBlockFaxes_DoubleClick);
			this.lstBlockFaxes.SelectedIndexChanged += new System.EventHandler(this.lstBlockFaxes_SelectedIndexChanged);
			this.lstBlockFaxes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstBlockFaxes_KeyPress);
			this.txtFaxID.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.txtFaxID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(this.txtFaxID, "txtFaxID");
			this.txtFaxID.Name = "txtFaxID";
			this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.BackColor = System.Drawing.Color.White;
			this.tblPanelMain.SetColumnSpan(this.btnAdd, 2);
			this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAdd.ForeColor = System.Drawing.Color.White;
			this.btnAdd.MaximumSize = new System.Drawing.Size(0, 21);
			this.btnAdd.MinimumSize = new System.Drawing.Size(86, 21);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = false;
			this.btnAdd.Click += new System.EventHandler(this.OnAddButtonClick);
			this.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.BackColor = System.Drawing.Color.White;
			this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUpdate.ForeColor = System.Drawing.Color.White;
			this.btnUpdate.MaximumSize = new System.Drawing.Size(0, 12);
			this.btnUpdate.MinimumSize = new System.Drawing.Size(112, 21);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.UseVisualStyleBackColor = false;
			this.btnUpdate.Click += new System.EventHandler(this.OnUpdateButtonClick);
			this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.BackColor = System.Drawing.Color.White;
			this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRemove.ForeColor = System.Drawing.Color.White;
			this.btnRemove.MaximumSize = new System.Drawing.Size(0, 21);
			this.btnRemove.MinimumSize = new System.Drawing.Size(112, 21);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.UseVisualStyleBackColor = false;
			this.btnRemove.Click += new System.EventHandler(this.OnRemoveButtonClick);
			this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.BackColor = System.Drawing.Color.White;
			this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnApply.ForeColor = System.Drawing.Color.White;
			this.btnApply.MaximumSize = new System.Drawing.Size(0, 21);
			this.btnApply.MinimumSize = new System.Drawing.Size(86, 21);
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = false;
			this.btnApply.Click += new System.EventHandler(this.OnApplyButtonClick);
			componentResourceManager.ApplyResources(this.clmName, "clmName");
			componentResourceManager.ApplyResources(this.clmFaxID, "clmFaxID");
			componentResourceManager.ApplyResources(this.blockFaxNameColumn, "blockFaxNameColumn");
			componentResourceManager.ApplyResources(this.blockFaxIDColumn, "blockFaxIDColumn");
			this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageList.ImageStream");
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.printDialog.Document = this.printForm;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			base.Controls.Add(this.tblPanelMain);
			base.Name = "FaxJunkCSID";
			componentResourceManager.ApplyResources(this, "$this");
			this.tblPanelMain.ResumeLayout(false);
			this.tblPanelMain.PerformLayout();
			base.ResumeLayout(false);
		}

		private StringFactory _resourceMgr;

		private ClientDevice _theDevice;

		/// <summary>
		/// Error code exposed through RetrieveError: set by the constructor on load failure and
		/// cleared by Apply.
		/// </summary>
		private string _error;

		/// <summary>
		/// Index of the next row to print, kept across PrintPage events.
		/// </summary>
		private int listViewRowCount;

		/// <summary>
		/// Vertical position where the list starts on a printed page, reset to 85 on each page.
		/// </summary>
		private int currentPrinterLineLocation;

		private PrintDialog printDialog;

		private TMGDevelopment.Windows.Forms.PrintForm printForm;

		private ImageList imageList;

		private Label lblFaxID;

		private OOVButton btnRemove;

		private Label lblAddBlockFaxHeader;

		private RTLListView lstBlockFaxes;

		private ColumnHeader blockFaxNameColumn;

		private ColumnHeader blockFaxIDColumn;

		private Label lblDescription;

		private OOVButton btnUpdate;

		private PrintDocument printDocument;

		private ColumnHeader clmName;

		private ColumnHeader clmFaxID;

		private Label lblBlockFaxListHeader;

		private TableLayoutPanel tblPanelMain;

		private OOVButton btnApply;

		private OOVButton btnAdd;

		private TextBox txtFaxID;

		private GroupBox grpLine;

		private GroupBox groupBox1;

		private IContainer components;

		/// <summary>
		/// Mapper read at load or refresh; Apply writes through a separate new mapper instead.
		/// </summary>
		private FaxBlockListElementMapper _faxBlockListElementMapper;
	}
}
