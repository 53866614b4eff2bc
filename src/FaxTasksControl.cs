/*
 * Shows and edits how a fax device handles incoming faxes: printing them, receiving them to this
 * PC, or forwarding them to another fax number. The constructor and RefreshSettings read the
 * device's settings through the FaxReceiveSettings module and set the radio buttons, check boxes
 * and forward-number box to match, including a locked state when another host is the receive-to-PC
 * master. The radio button handlers enable only the controls that belong to the chosen mode, and
 * every edit enables the Apply button, whose Enabled state is also the unsaved-changes flag that
 * SwitchToNextPage reads. applyButton_Click builds a new settings object from the controls and
 * writes it back, asking for a password again for as long as the module returns "401". The last
 * error code is kept in _error for RetrieveError.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.XPath;

using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;
using HPDebug = Com.HP.App.HPTools.HPDebug;

#endregion

namespace ZenvaRex
{
	/// <summary>
	/// FaxTasksControl is a User Control
	/// containing UI controls and business logic
	/// to manage Fax Tasks setting(s) for the "Fax" category
	/// </summary>
	public class FaxTasksControl : UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
	{
		#region UI Controls

		private System.Windows.Forms.RadioButton rbPrintFaxes;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.CheckBox chkPrintMessage;
		private System.Windows.Forms.RadioButton rbReceiveFaxes;
		private System.Windows.Forms.CheckBox chkReceiveFaxMessage;
		private System.Windows.Forms.RadioButton rbFaxForward;
		private System.Windows.Forms.TextBox txtFaxForwardNumber;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblFaxForwardNum;
		private System.Windows.Forms.Label lblSelectOptions;

		#endregion

		/// <summary>
		/// Localized string source taken from the device's ViewProcessor; it stays null with the
		/// parameterless constructor, so every method that reads strings needs the device
		/// constructor to have run.
		/// </summary>
		private StringFactory _resourceMgr = null;
		ClientDevice _theDevice = null;

		/// <summary>
		/// Last error code as a string, or null when there is none; the constructor,
		/// RefreshSettings and applyButton_Click write it, and RetrieveError returns it.
		/// </summary>
		private string _error = null;
		/// <summary>
		/// Set by the check box handlers and cleared after loading and after a successful apply;
		/// they are read only by the two-notification check at the start of applyButton_Click.
		/// </summary>
		private bool _chkPrintMessage_changed = false;
		private bool _chkReceiveFaxMessage_changed = false; 
		private System.Windows.Forms.PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Module taken from the startup table and used both to read settings and to write them
		/// back.
		/// </summary>
		FaxReceiveSettingsModule _receiveSettings = null;
		private OOVButton applyButton;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlApplyButton;
		private System.Windows.Forms.TableLayoutPanel tblPanelFaxOptions;

		//Used to hide the receive-to-PC controls when the device can't support it
		private bool receiveFaxToPCFunctionality = true;

		private System.ComponentModel.IContainer components;


		#region Constructors and Initialization

		/// <summary>
		/// Constructor for the control [required by .NET designer]
		/// </summary>
		public FaxTasksControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor to pass in device
		/// </summary>
		/// <param name="device"> device configuration represented by a ClientDevice object</param>
		public FaxTasksControl(ClientDevice device, Hashtable startupModules) : this()
		{
			// Everything below needs the controls that this() has already created through
			// InitializeComponent.
			_theDevice = device;

			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = vp.StringFactory;

			#region Initialize strings
			// Labels are filled before the settings are loaded, so they show text even when
			// loading fails.
			WriteStrings(_resourceMgr);
			#endregion

			// The table must hold this key; Hashtable returns null for a missing key, and the next
			// call would then throw NullReferenceException.
			_receiveSettings = (FaxReceiveSettingsModule)startupModules["FaxReceiveSettings"];

			FaxReceiveSettings frs = _receiveSettings.GetFaxSettings(device, ref _error);

			// Any error from reading is replaced by "904" and is not shown here; the host can
			// fetch it through RetrieveError.
			if (_error != null)
				_error = "904";
			else
			{
				// When fax is disabled, "700" is stored and the controls keep their designer
				// state.
				if (!frs.FaxEnabled)		// device does not support fax
				{
					_error = "700";
				}
				else
				{
					// Read later by tblPanelFaxOptions_Paint, which removes the receive-to-PC
					// controls when this is false.
					receiveFaxToPCFunctionality = frs.ReceiveToPCSupported;


					// The device entry must hold a boxed bool; unboxing a missing or non-bool
					// value throws.
					bool enableNetworkReceiveToPC = (bool)device["enableNetworkReceiveToPC"];
					// A networked device without network receive-to-PC gets the receive-to-PC
					// option disabled and its message box cleared.
					if (enableNetworkReceiveToPC == false && device.IsNetworked)
					{
						rbReceiveFaxes.Enabled = false;
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
					}


					if (frs.ReceiveToPC)
					{
						// The host ID is the computer name and the port name joined by an
						// underscore, for example "PC1" and "USB001" give "PC1_USB001";
						// applyButton_Click writes the same format as MasterHostID.
						string myID = AppUtilities.ComputerName + "_" + device.PortName;
						if (myID.Equals(frs.MasterHostID))	//currently set as overall master
						{
							txtFaxForwardNumber.Text = string.Empty;
							txtFaxForwardNumber.Enabled = false;
							rbReceiveFaxes.Checked = true;
							chkReceiveFaxMessage.Checked = frs.DisplayMsgWhenFaxUploaded;
						}
						else	//currently set as Secondary Receiver for fax
						{
							// Another host is the master, so every choice is disabled and this
							// page can only show the state.
							rbReceiveFaxes.Checked  = true;
							rbPrintFaxes.Enabled = false;
							chkPrintMessage.Enabled = false;
							rbReceiveFaxes.Enabled = false;
							chkReceiveFaxMessage.Enabled = false;
							rbFaxForward.Enabled = false;
							lblFaxForwardNum.Enabled = false;
							txtFaxForwardNumber.Enabled = false;
						}
					}
					else if (frs.FaxForward)
					{
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
						rbFaxForward.Checked = true;
						txtFaxForwardNumber.Text = frs.FaxForwardNumber;
					}
					else
					{
						rbPrintFaxes.Checked = true;
						chkPrintMessage.Checked = frs.DisplayMsgWhenFaxPrinted;
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
						txtFaxForwardNumber.Text = string.Empty;
						txtFaxForwardNumber.Enabled = false;
					}

					// On these devices the print-message check box is hidden, whatever mode is
					// chosen.
					if(frs.IsLedmDevice)
					{
						chkPrintMessage.Hide();
					}
				
					// Setting Checked and Text above raises the CheckedChanged and TextChanged
					// handlers, which set these flags and enable Apply; resetting them here makes
					// the state just loaded count as unchanged.
					_chkPrintMessage_changed = false;
					_chkReceiveFaxMessage_changed = false;

					applyButton.Enabled = false;

				}//End ELSE fax is enabled
			}
		}

		/// <summary>
		/// Method to put all updateable strings in this control into a language dependent format.
		/// </summary>
		private void WriteStrings(StringFactory resourceMgr)
		{
			lblHeader.Text = resourceMgr.GetString("res_Fax_rec_mode");
			lblHeader.AccessibleName = resourceMgr.GetString("res_Fax_rec_mode");
			lblSelectOptions.Text = resourceMgr.GetString("res_Fax_rec_mode_descr");
			lblSelectOptions.AccessibleName = resourceMgr.GetString("res_Fax_rec_mode_descr");

			txtFaxForwardNumber.AccessibleName = resourceMgr.GetString("res_508_Fax_forward");

			rbPrintFaxes.Text = resourceMgr.GetString("res_Fax_Print");
			rbPrintFaxes.AccessibleName = resourceMgr.GetString("res_508_Fax_Print");
			chkPrintMessage.Text = resourceMgr.GetString("res_check_fax_prn_msg");
			chkPrintMessage.AccessibleName = resourceMgr.GetString("res_508_check_fax_prn_msg");

			rbReceiveFaxes.Text = resourceMgr.GetString("res_Receive_to_PC");
			rbReceiveFaxes.AccessibleName = resourceMgr.GetString("res_508_Receive_to_PC");
			chkReceiveFaxMessage.Text = resourceMgr.GetString("res_check_fax_rec_msg");
			chkReceiveFaxMessage.AccessibleName = resourceMgr.GetString("res_508_check_fax_rec_msg");

			rbFaxForward.Text = resourceMgr.GetString("res_Fax_forward");
			rbFaxForward.AccessibleName = resourceMgr.GetString("res_508_Fax_forward");
			lblFaxForwardNum.Text = resourceMgr.GetString("res_Fax_Forward_Number");
			lblFaxForwardNum.AccessibleName = resourceMgr.GetString("res_508_Fax_Forward_Number");
			txtFaxForwardNumber.AccessibleName = resourceMgr.GetString("res_508_Fax_Forward_Number");

			lblNote.Text = resourceMgr.GetString("res_Fax_Receive_note1");
			lblNote.AccessibleName = resourceMgr.GetString("res_Fax_Receive_note1");

			applyButton.Text = resourceMgr.GetString("res_Button_Apply");
			applyButton.AccessibleName = resourceMgr.GetString("res_508_Button_Apply");
		}

		#endregion


		#region RadioButton "Checked Changed" event handler(s)

		/// <summary>
		/// Different receive modes that this Fax Tasks Control View supports.
		/// </summary>
		enum ReceiveMode { ReceiveToPC, Print, Forward }

		/// <summary>
		/// Helper method to enable/disable related check-boxes, txt-box(es), and labels
		/// Most business rules regarding correct fax options are handled here
		/// </summary>
		/// <param name="mode"></param>
		private void HandleSelectedReceiveMode(ReceiveMode mode)
		{
			// Each mode enables only its own follow-up control and always enables Apply. Disabled
			// check boxes keep their Checked value, which is why applyButton_Click tests Enabled
			// together with Checked.
			switch(mode)
			{
				case ReceiveMode.ReceiveToPC:
					chkPrintMessage.Enabled = false;						
					chkReceiveFaxMessage.Enabled = true;					
					txtFaxForwardNumber.Enabled = false;					
					lblFaxForwardNum.Enabled = false;
					applyButton.Enabled = true;
					break;
			

				case ReceiveMode.Forward:

					chkPrintMessage.Enabled = false;						
					chkReceiveFaxMessage.Enabled = false;								
					txtFaxForwardNumber.Enabled = true;						
					lblFaxForwardNum.Enabled = true;				
					applyButton.Enabled = true;
					break;
                                                      
				case ReceiveMode.Print:

					chkPrintMessage.Enabled = true;					
					chkReceiveFaxMessage.Enabled = false;					
					txtFaxForwardNumber.Enabled = false;					
					lblFaxForwardNum.Enabled = false;			
					applyButton.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Event handler to catch change in selected option 
		/// from "Receive to PC" to "Print" 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbPrintFaxes_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires whenever this button is checked or unchecked, and the handler
			// calls HandleSelectedReceiveMode in both cases.
			HandleSelectedReceiveMode(ReceiveMode.Print);
		}

		/// <summary>
		/// Event handler to catch change in selected option 
		/// from "Print Faxes" to "Receive to PC" 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbReceiveFaxes_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleSelectedReceiveMode(ReceiveMode.ReceiveToPC);
		}
		
		/// <summary>
		/// Event handler to catch change in selected option
		/// from either "Receive to PC" or "Print" 
		/// to "Fax Forward"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbFaxForward_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleSelectedReceiveMode(ReceiveMode.Forward);
			// The forward number is typed next, so the cursor moves there.
			this.txtFaxForwardNumber.Focus();
		}

		#endregion


		#region ApplyButton "Click" event handler

		/// <summary>
		/// applyButton Click event handler.
		/// Validates number entry, and calls ChangeFaxSettings on the device object
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			// When a box has changed and both notification boxes are checked, a settings object
			// with every receive option and message flag off is written first, then the real
			// settings are written below. The result of this first write is replaced in _error
			// before the second write, so only the second write's outcome is reported.
			if( _chkPrintMessage_changed || _chkReceiveFaxMessage_changed )
			{
				if(chkPrintMessage.Checked && chkReceiveFaxMessage.Checked)
				{
					FaxReceiveSettings fmt_frs = new FaxReceiveSettings(_theDevice);

					fmt_frs.ReceiveToPC = false;
					fmt_frs.FaxForward = false;
					fmt_frs.FaxForwardNumber = string.Empty;
					fmt_frs.MasterHostID = string.Empty;
					fmt_frs.DisplayMsgWhenFaxPrinted = false;
					fmt_frs.DisplayMsgWhenFaxReceived = false;
					fmt_frs.DisplayMsgWhenFaxUploaded = false;

					HPDebug.DebugOutput.WriteLine("Double Notification check-box situation detected.  "+
									"Calling ChangeFaxSettings() with default frs object.", 
									3);

					_error = null; 
					_receiveSettings.ChangeFaxSettings(_theDevice, fmt_frs, null, ref _error);
				}
			} 

			// A fresh settings object is built on each click; only the fields assigned below are
			// set from the controls.
			FaxReceiveSettings frs = new FaxReceiveSettings(_theDevice);

			if (rbReceiveFaxes.Checked)
			{
				frs.ReceiveToPC = true;
				frs.FaxForward = false;
				frs.FaxForwardNumber = string.Empty;
				// Written in the same computer-name-underscore-port format the constructor
				// compares against, so a later load sees this host as the master.
				frs.MasterHostID = AppUtilities.ComputerName + "_" + _theDevice.PortName;

				// DisplayMsgWhenFaxUploaded is only ever set to true here; otherwise it keeps the
				// value given by the FaxReceiveSettings constructor.
				if ( chkReceiveFaxMessage.Enabled && chkReceiveFaxMessage.Checked )
				{
					frs.DisplayMsgWhenFaxUploaded = true;
				}

			}
			else if (rbFaxForward.Checked)
			{
				frs.ReceiveToPC = false;
				frs.FaxForward = true;

				// check validity of textbox contents first
				if (txtFaxForwardNumber.Enabled)
				{
					// An empty number or one that fails the character check shows a message,
					// selects the text and returns without the main write; a reset write made at
					// the start of this click is not undone.
					if( txtFaxForwardNumber.Text.Equals(string.Empty) || 
						AppUtilities.DoesStringHaveInvalidFaxNumChars(txtFaxForwardNumber.Text) )
					{
						string windowTitle = _resourceMgr.GetString("res_HPToolboxFX");
						string message = _resourceMgr.GetString("res_err_invFaxNum2");

						OOVMessageBox.Show(windowTitle, message, OOVMessageBoxButtons.OK, OOVMessageBoxImageType.exclamation);
						
						txtFaxForwardNumber.Focus();
						txtFaxForwardNumber.SelectAll();
					
						return;
					}
					// The number is only assigned when the box is enabled.
					frs.FaxForwardNumber = txtFaxForwardNumber.Text;
				}
			}
			else
			{
				frs.ReceiveToPC = false;
				frs.FaxForward = false;
				frs.FaxForwardNumber = string.Empty;

				// The message setting is saved only when its check box can be used and is checked.
				frs.DisplayMsgWhenFaxPrinted = chkPrintMessage.Enabled && chkPrintMessage.Checked;
			}

			//check to make sure that user does have remote admin capability and deal with private admin model
			_error = null;
			// The first attempt passes no password.
			_receiveSettings.ChangeFaxSettings(_theDevice, frs, null, ref _error);

			// Set when the user cancels the password dialog, so that no further error is shown and
			// Apply stays enabled.
			bool exitCalled = false;
			/** Prompt for password when user does not have remote admin permission **/
			while(_error != null && _error.Equals("401"))
			{
				// A new dialog is shown on each pass and disposed at the end of that pass.
				using (HPLaserJet.PasswordForm pwdForm = new HPLaserJet.PasswordForm(_theDevice))
				{
					if(pwdForm.ShowDialog() == DialogResult.OK )
					{
						// The retry overwrites _error; another "401" keeps the loop going, and any
						// other result ends it.
						_receiveSettings.ChangeFaxSettings(_theDevice, frs, pwdForm.Password, ref _error);
					}
					else
					{
						exitCalled = true;
						break;
					}
				}
				// The password was refused again, so a message is shown before the dialog
				// reappears.
				if (_error != null && _error.Equals("401"))
				{
					OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_invalid_pw_entry"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.exclamation);
				}
			}
			// After a cancel nothing more happens; a failure is shown and logged by checkForError
			// and leaves Apply enabled for another try.
			if (!exitCalled && checkForError(_error, _theDevice.ModelName, _resourceMgr.GetString("res_pos_fax_tasks_title")))
			{
				// Clearing Checked raises the check box handlers, which set the change flags and
				// enable Apply, so both are reset after this step.
				if (!chkPrintMessage.Enabled) chkPrintMessage.Checked = false;
				if (!chkReceiveFaxMessage.Enabled) chkReceiveFaxMessage.Checked = false;

				_chkPrintMessage_changed = false;
				_chkReceiveFaxMessage_changed = false;

				applyButton.Enabled = false;
			}
		}


		/// <summary>
		/// Helper method for additional error handling
		///		checks for settings related error codes and shows them
		///		self-contained error handling (displays and logs error if there is one to show), can be called in all methods
		/// </summary>
		/// <param name="error">error code</param>
		/// <param name="modelName">This device model name</param>
		/// <param name="successMessage">an OPTIONAL param, string describing the user operation on settings</param>
		/// <returns>(bool) 'true' if no error, 'false' otherwise</returns>
		private bool checkForError(string error, string modelName, string successMessage)
		{
			// A null or empty code means success. Any other code must be a decimal integer string,
			// because int.Parse throws FormatException otherwise. The successMessage argument is
			// not read.
			if (error != null && !error.Equals(string.Empty))
			{
				ErrorManager.ShowAndLogError(int.Parse(error), modelName);
				return false;
			}
			else
				return true;
		}

		#endregion


		#region CheckBox "Checked Changed" event handler(s)

		/// <summary>
		///  chkPrintMessage "Check Changed" event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintMessage_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any toggle, including one made by code while loading, marks the page as changed.
			_chkPrintMessage_changed = true;
			applyButton.Enabled = true;
		}

		/// <summary>
		///  chkReceiveFaxMessage "Check Changed" event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkReceiveFaxMessage_CheckedChanged(object sender, System.EventArgs e)
		{
			_chkReceiveFaxMessage_changed = true;
			applyButton.Enabled = true;
		}
		private void txtFaxForwardNumber_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit of the number, including assigning Text while loading, enables Apply.
			applyButton.Enabled = true;
		}

		private void tblPanelFaxOptions_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The receive-to-PC controls are removed rather than hidden, on every paint while the
			// flag is false; nothing in this class adds them back.
			if(receiveFaxToPCFunctionality == false)
			{
				tblPanelFaxOptions.Controls.Remove(rbReceiveFaxes);
				tblPanelFaxOptions.Controls.Remove(chkReceiveFaxMessage);
				mainPanel.Controls.Remove(lblNote);

			}
			// The sender is tblPanelFaxOptions; TableLayoutPanel derives from Panel, so the cast
			// holds.
			Panel panel = (Panel)sender;
			// Draws a one-pixel border in a lighter shade of the back color. ClientRectangle's
			// Right and Bottom lie one pixel outside the area, so 1 is subtracted; a 200 by 100
			// panel gets corners (0,0), (199,0), (0,99) and (199,99).
			using (Graphics formGraphics = panel.CreateGraphics())
			using (Pen pen1 = new Pen(ControlPaint.Light(BackColor)))
			{
				Rectangle rect = panel.ClientRectangle;
				Point LeftTop = new Point(rect.Left, rect.Top);
				Point RightTop = new Point(rect.Right - 1, rect.Top);
				Point LeftBottom = new Point(rect.Left, rect.Bottom - 1);
				Point RightBottom = new Point(rect.Right - 1, rect.Bottom - 1);

				formGraphics.DrawLine(pen1, LeftTop, RightTop);
				formGraphics.DrawLine(pen1, LeftTop, LeftBottom);

				formGraphics.DrawLine(pen1, RightTop, RightBottom);
				formGraphics.DrawLine(pen1, LeftBottom, RightBottom);
			}
		}
		#endregion
		
		#region IRefreshable Implementation

		/// <summary>
		/// Implemented from the IRefreshable interface.
		/// calls getFaxSettings and manipulates "Fax Receive Mode" controls upon return
		/// </summary>
		public void RefreshSettings()
		{
			// Same steps as the constructor, except that errors are shown and logged here, and
			// every branch also sets each control's Enabled state again.
			_error = null;

			FaxReceiveSettings frs = _receiveSettings.GetFaxSettings(_theDevice, ref _error);

			if (_error != null)
			{
				// Any read error becomes "904" before it is shown.
				_error = "904";
				ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.ModelName);
			}
			else
			{
				if (!frs.FaxEnabled)		// device does not support fax
				{
					_error = "700";
					ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.ModelName);
				}
				else
				{
					receiveFaxToPCFunctionality = frs.ReceiveToPCSupported;

					// Same boxed-bool requirement as in the constructor.
					bool enableNetworkReceiveToPC = (bool)_theDevice["enableNetworkReceiveToPC"];
					if (enableNetworkReceiveToPC == false && _theDevice.IsNetworked)
					{
						rbReceiveFaxes.Enabled = false;
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
					}


					// The branches below also re-enable controls that an earlier
					// secondary-receiver state may have disabled, receive-to-PC only where the
					// check above allows it.
					if(frs.ReceiveToPC)
					{
						string myID = AppUtilities.ComputerName + "_" + _theDevice.PortName;

						if(myID.Equals(frs.MasterHostID))	//currently set as overall master
						{
							txtFaxForwardNumber.Text = string.Empty;
							txtFaxForwardNumber.Enabled = false;
							rbReceiveFaxes.Checked = true;
							chkReceiveFaxMessage.Checked = frs.DisplayMsgWhenFaxUploaded;
							rbPrintFaxes.Enabled = true;
							// The option stays disabled only for a networked device without
							// network receive-to-PC; for example, networked with the setting false
							// gives false.
							rbReceiveFaxes.Enabled = enableNetworkReceiveToPC || !_theDevice.IsNetworked;
							chkReceiveFaxMessage.Enabled = true;
							rbFaxForward.Enabled = true;
						}
						else	//currently set as Secondary Receiver for fax
						{
							rbReceiveFaxes.Checked  = true;
							rbPrintFaxes.Enabled = false;
							chkPrintMessage.Enabled = false;
							rbReceiveFaxes.Enabled = false;
							chkReceiveFaxMessage.Enabled = false;
							rbFaxForward.Enabled = false;
							lblFaxForwardNum.Enabled = false;
							txtFaxForwardNumber.Enabled = false;
						}
					}
					else if(frs.FaxForward)
					{
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
						rbFaxForward.Checked = true;
						txtFaxForwardNumber.Text = frs.FaxForwardNumber;

						rbPrintFaxes.Enabled = true;
						// In forward mode only the forward label and number box are enabled
						// besides the three radio buttons.
						chkPrintMessage.Enabled = false;
						rbReceiveFaxes.Enabled = enableNetworkReceiveToPC || !_theDevice.IsNetworked;
						chkReceiveFaxMessage.Enabled = false;
						rbFaxForward.Enabled = true;
						lblFaxForwardNum.Enabled = true;
						txtFaxForwardNumber.Enabled = true;
					}
					else
					{
						rbPrintFaxes.Checked = true;
						chkPrintMessage.Checked = frs.DisplayMsgWhenFaxPrinted;
						chkReceiveFaxMessage.Enabled = false;
						chkReceiveFaxMessage.Checked = false;
						txtFaxForwardNumber.Text = string.Empty;
						txtFaxForwardNumber.Enabled = false;
						rbPrintFaxes.Enabled = true;
						chkPrintMessage.Enabled = true;					
						rbReceiveFaxes.Enabled = enableNetworkReceiveToPC || !_theDevice.IsNetworked;
						chkReceiveFaxMessage.Enabled = false; 
						rbFaxForward.Enabled = true;
						lblFaxForwardNum.Enabled = false;
						txtFaxForwardNumber.Enabled = false;
					}
					// Disabled after all the assignments above, because their handlers enable it
					// again.
					applyButton.Enabled = false;

				}//End ELSE fax is enabled

			}//End ELSE no error

		}//End RefreshSettings()

        #endregion

        	#region IDeviceError implementation
		/// <summary>
		/// Returns null when the last operation succeeded, otherwise its code, for example "700"
		/// when the device has fax disabled.
		/// </summary>
		public string RetrieveError()
		{
			return _error;
		}

		#endregion IDeviceError implementation


		#region INeedsHelp implementation
		public bool SupportsHelp
		{
			get
			{
				// Help is supported unless ViewProcessor lists "SupportsHelp" as false; the entry
				// must be a bool, or the cast throws.
				ViewProcessor vp = (ViewProcessor)_theDevice["ViewProcessor"];
				if (vp.ValueList.ContainsKey("SupportsHelp") && 
					(bool)(vp.ValueList["SupportsHelp"])==false)
					return(false);
				return (true);
			}
		}//End SupportsHelp

		public void DisplayHelp()
		{
			// When either the help file or the topic is not found, nothing is shown and no error
			// is reported.
			DocumentationList docs = new DocumentationList(_theDevice);
			string fileName = docs.GetDocumentFileName();
			string topicID = docs.GetTopicLink("FaxTasks");

			if (fileName != null && topicID != null)
				Help.ShowHelp(this, fileName,  HelpNavigator.TopicId, topicID);
			return;
		}//End DisplayHelp()
		#endregion

		#region IPrintablePage implementation

		/// <summary>
		/// Event handler that responds to Fax tasks Print Option clicked
		/// then calls the helper method to do the actual printing.
		/// </summary>
		public void PrintPage()
		{
			PrintFaxTasksControl();
		}

		/// <summary>
		/// Helper method that actually does the printing from Fax tasks.
		/// </summary>
		private void PrintFaxTasksControl()
		{
			// The designer sets printForm's body to mainPanel, so the printed page shows the main
			// panel with this header.
			DialogResult printResult = printDialog.ShowDialog();
			if (printResult == DialogResult.OK)
			{
				// standard gives control over spooling printing process
				printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_pos_fax_tasks_title"));
				printForm.PrinterSettings = printDialog.PrinterSettings;

				// Print failures are logged and shown to the user.
				try { printForm.Print(); }
				catch (Exception ex)
				{
					// A print failure is written to the debug log and shown in a message box; it
					// does not leave this method as an exception.
					HPDebug.DebugOutput.WriteLine("FaxTasksControl.PrintFaxTasksControl(): {0}", 3, ex.Message);
					OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_print_failed"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.exclamation);
				}
			}
		}


		#endregion IPrintablePage implementation

		#region IPageSwitch implementation

		/// <summary>
		/// Implements the IPageSwitch interface to determine
		/// whether the user can switch back to overview from unsaved control changes.
		/// </summary>
		/// <returns></returns>		
		public bool SwitchToNextPage()
		{
			// An enabled Apply button counts as unsaved changes; leaving is refused only when the
			// user answers No.
			if(applyButton.Enabled == true)
			{
				DialogResult rslt = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"),_resourceMgr.GetString("res_page_changes_not_saved"),
					Com.HP.App.HPAppTools.OOVMessageBoxButtons.YesNo,Com.HP.App.HPAppTools.OOVMessageBoxImageType.question);
				if (rslt == System.Windows.Forms.DialogResult.No) 
					return false;
			}
			return true;
		}
		#endregion IPageSwitch implementation

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// components holds the image list and printForm, which the designer created
					// with this container.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxTasksControl));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.lblNote = new System.Windows.Forms.Label();
			this.tblPanelFaxOptions = new System.Windows.Forms.TableLayoutPanel();
			this.rbPrintFaxes = new System.Windows.Forms.RadioButton();
			this.lblFaxForwardNum = new System.Windows.Forms.Label();
			this.rbReceiveFaxes = new System.Windows.Forms.RadioButton();
			this.chkReceiveFaxMessage = new System.Windows.Forms.CheckBox();
			this.rbFaxForward = new System.Windows.Forms.RadioButton();
			this.txtFaxForwardNumber = new System.Windows.Forms.TextBox();
			this.chkPrintMessage = new System.Windows.Forms.CheckBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlApplyButton = new System.Windows.Forms.Panel();
			this.applyButton = new Com.HP.App.HPAppTools.OOVButton();
			this.lblSelectOptions = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.tblPanelFaxOptions.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlApplyButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.lblNote);
			this.mainPanel.Controls.Add(this.tblPanelFaxOptions);
			this.mainPanel.Controls.Add(this.pnlBottom);
			this.mainPanel.Controls.Add(this.lblSelectOptions);
			this.mainPanel.Controls.Add(this.lblHeader);
			this.mainPanel.Name = "mainPanel";
			// 
			// lblNote
			// 
			this.lblNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblNote, "lblNote");
			this.lblNote.Name = "lblNote";
			// 
			// tblPanelFaxOptions
			// 
			resources.ApplyResources(this.tblPanelFaxOptions, "tblPanelFaxOptions");
			this.tblPanelFaxOptions.Controls.Add(this.rbPrintFaxes, 0, 0);
			this.tblPanelFaxOptions.Controls.Add(this.lblFaxForwardNum, 0, 5);
			this.tblPanelFaxOptions.Controls.Add(this.rbReceiveFaxes, 0, 2);
			this.tblPanelFaxOptions.Controls.Add(this.chkReceiveFaxMessage, 0, 3);
			this.tblPanelFaxOptions.Controls.Add(this.rbFaxForward, 0, 4);
			this.tblPanelFaxOptions.Controls.Add(this.txtFaxForwardNumber, 1, 5);
			this.tblPanelFaxOptions.Controls.Add(this.chkPrintMessage, 1, 1);
			this.tblPanelFaxOptions.Name = "tblPanelFaxOptions";
			this.tblPanelFaxOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.tblPanelFaxOptions_Paint);
			// 
			// rbPrintFaxes
			// 
			this.rbPrintFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbPrintFaxes, "rbPrintFaxes");
			this.rbPrintFaxes.Checked = true;
			this.tblPanelFaxOptions.SetColumnSpan(this.rbPrintFaxes, 2);
			this.rbPrintFaxes.Name = "rbPrintFaxes";
			this.rbPrintFaxes.TabStop = true;
			this.rbPrintFaxes.CheckedChanged += new System.EventHandler(this.rbPrintFaxes_CheckedChanged);
			// 
			// lblFaxForwardNum
			// 
			this.lblFaxForwardNum.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblFaxForwardNum, "lblFaxForwardNum");
			this.lblFaxForwardNum.Name = "lblFaxForwardNum";
			// 
			// rbReceiveFaxes
			// 
			this.rbReceiveFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbReceiveFaxes, "rbReceiveFaxes");
			this.tblPanelFaxOptions.SetColumnSpan(this.rbReceiveFaxes, 2);
			this.rbReceiveFaxes.Name = "rbReceiveFaxes";
			this.rbReceiveFaxes.CheckedChanged += new System.EventHandler(this.rbReceiveFaxes_CheckedChanged);
			// 
			// chkReceiveFaxMessage
			// 
			this.chkReceiveFaxMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			resources.ApplyResources(this.chkReceiveFaxMessage, "chkReceiveFaxMessage");
			this.tblPanelFaxOptions.SetColumnSpan(this.chkReceiveFaxMessage, 2);
			this.chkReceiveFaxMessage.Name = "chkReceiveFaxMessage";
			this.chkReceiveFaxMessage.CheckedChanged += new System.EventHandler(this.chkReceiveFaxMessage_CheckedChanged);
			// 
			// rbFaxForward
			// 
			this.rbFaxForward.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbFaxForward, "rbFaxForward");
			this.tblPanelFaxOptions.SetColumnSpan(this.rbFaxForward, 2);
			this.rbFaxForward.Name = "rbFaxForward";
			this.rbFaxForward.CheckedChanged += new System.EventHandler(this.rbFaxForward_CheckedChanged);
			// 
			// txtFaxForwardNumber
			// 
			this.txtFaxForwardNumber.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.txtFaxForwardNumber, "txtFaxForwardNumber");
			this.txtFaxForwardNumber.Name = "txtFaxForwardNumber";
			this.txtFaxForwardNumber.TextChanged += new System.EventHandler(this.txtFaxForwardNumber_TextChanged);
			// 
			// chkPrintMessage
			// 
			this.chkPrintMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			resources.ApplyResources(this.chkPrintMessage, "chkPrintMessage");
			this.tblPanelFaxOptions.SetColumnSpan(this.chkPrintMessage, 2);
			this.chkPrintMessage.Name = "chkPrintMessage";
			this.chkPrintMessage.CheckedChanged += new System.EventHandler(this.chkPrintMessage_CheckedChanged);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlApplyButton);
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// pnlApplyButton
			// 
			this.pnlApplyButton.Controls.Add(this.applyButton);
			resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
			this.pnlApplyButton.Name = "pnlApplyButton";
			// 
			// applyButton
			// 
			this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.applyButton.BackColor = System.Drawing.Color.White;
			this.applyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.applyButton, "applyButton");
			this.applyButton.ForeColor = System.Drawing.Color.White;
			this.applyButton.Name = "applyButton";
			this.applyButton.UseVisualStyleBackColor = false;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// lblSelectOptions
			// 
			this.lblSelectOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblSelectOptions, "lblSelectOptions");
			this.lblSelectOptions.Name = "lblSelectOptions";
			// 
			// lblHeader
			// 
			this.lblHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.lblHeader, "lblHeader");
			this.lblHeader.ForeColor = System.Drawing.Color.White;
			this.lblHeader.Name = "lblHeader";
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
			// printForm.BodyContainer
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// FaxTasksControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "FaxTasksControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.tblPanelFaxOptions.ResumeLayout(false);
			this.tblPanelFaxOptions.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlApplyButton.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


	}//End Class FaxTasksControl
}//End namespace ZenvaRex
