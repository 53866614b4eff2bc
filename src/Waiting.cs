using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPTools;
using System.Threading;
using System.Resources;

namespace ZenvaRex
{
	/// <summary>
	/// Modal wait dialog that runs one phone-book read or save on a pool thread and closes itself
	/// when the work ends or the device timeout fires. Callers read DynamicObject and LastError
	/// after it closes.
	/// </summary>
	public class Waiting : System.Windows.Forms.Form
	{
		// Define a class to hold all the arguments we need to pass to the worker
		// thread. We could actually create any number of ways to pass information
		// and control arguments over. This is expedient
		public	class TaskInfo
		{
			// Define an arbitrary string
			public string OtherInfo = "default";
			// Handle that will be assigned and can be used by the main thread to
			// stop the RWP thread using RegisteredWaitHandle.Unregister()
			public RegisteredWaitHandle Handle = null;
			// The wait object the timeout is registered on; closed when the work ends
			public ManualResetEvent Event = null;
			// Set to 1 by the first of the work and the timeout to end; only that one closes the form
			public int Ended = 0;
		}
		delegate void CloseWindowCallback();
		private CloseWindowCallback closeWindow;
		delegate void SetErrorCallback();
		private SetErrorCallback setError;
		private System.Windows.Forms.Panel pnlWhite;
		private System.Windows.Forms.PictureBox pctrWait;
		private System.Windows.Forms.Label lblMessage;
		private ClientDevice _theDevice;
		private object _dynObj;
		private string _pageName;
		private Hashtable _pbSetEntries;
		private ArrayList _dirtyTags = new ArrayList();
		private string _error;
		private bool _testMode;
		private string _saveLoadMsg;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Waiting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			closeWindow = new CloseWindowCallback(CloseWindow);
			setError = new SetErrorCallback(SetError);

			Load += new EventHandler(Waiting_Load);
		}
		public Waiting(ClientDevice device, string msg) : this() 
		{
			_theDevice = device;
			// Test mode starts no device work; the dialog only shows the message and closes when
			// the picture is clicked.
			_testMode = true;
			_saveLoadMsg = msg;
			pctrWait.Click += new System.EventHandler(Picture_Click);
			ViewProcessor vp = (ViewProcessor)_theDevice["ViewProcessor"];
			StringFactory sFactory = vp.StringFactory;
			Text = sFactory.GetString("res_phone_book_col");
		}
		public Waiting(ClientDevice device, string name, string msg) : this()
		{
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			StringFactory sFactory = vp.StringFactory;
			Text = sFactory.GetString("res_phone_book_col");
			// A null message falls back to the default retrieving text.
			if (msg != null)
			{
				lblMessage.Text = msg;
			}
			else
			{
				lblMessage.Text = sFactory.GetString("res_retrieving_settings");
			}
			_theDevice = device;
			_pageName = name;
		}
		public Waiting(ClientDevice device, System.Windows.Forms.ListView table) : this()
		{
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			StringFactory sFactory = vp.StringFactory;
			Text = sFactory.GetString("res_phone_book_col");
			lblMessage.Text = sFactory.GetString("res_saving_pb");
			_theDevice = device;
			// The ListView is read here on the UI thread; the worker only receives the resulting
			// Hashtable.
			_pbSetEntries = GetPhoneBookEntries(table);
		}

		/// <summary>
		/// Work is queued only once the form loads, so its handle exists and InvokeRequired
		/// correctly routes Close to the UI thread.
		/// </summary>
		private void Waiting_Load(object sender, EventArgs e)		
		{
			if (!_testMode)
			{
				if (_pbSetEntries == null)
				{
					ThreadPool.QueueUserWorkItem(new WaitCallback(ReadObject));
				}
				else
				{
					ThreadPool.QueueUserWorkItem(new WaitCallback(SetPhoneBook), _pbSetEntries);
				}
			}
			else
			{
				lblMessage.Text = _saveLoadMsg;
			}
		}

		private void Picture_Click(object sender, System.EventArgs e)
		{
			if (_testMode)
			{
				CloseWindow();
			}
		}

		/// <summary>
		/// Collects only entries flagged dirty; SetPhoneBook clears their flags once the device
		/// has taken them without error. Column 0 is the code, 1 the name and 2 the fax number.
		/// Both keys are always present, with empty lists when nothing is dirty.
		/// </summary>
		private Hashtable GetPhoneBookEntries(ListView phoneBookTable)
		{
			ArrayList pbEntries = new ArrayList();
			ArrayList pbLists = new ArrayList();
			foreach (ListViewItem item in phoneBookTable.Items)
			{
				TagEntryInfo tagInfo = (TagEntryInfo)item.Tag;
				if (tagInfo.EntryDirty == true)
				{
					SpeedDialEntryType dialEntryType = new SpeedDialEntryType();
					if (tagInfo.GroupInfo.IsGroup)
					{
						// Get the code so that we can load the current controls
						// based on which entry is selected
						string code = item.SubItems[0].Text;
						// SByte.Parse accepts only -128..127 and throws on anything else or on
						// non-numeric text.
						dialEntryType.EntryID = SByte.Parse(code);

						string tempName = string.Empty;
						if (item.SubItems[1].Text != null && !item.SubItems[1].Text.Equals(string.Empty))
						{
							tempName = item.SubItems[1].Text;
						}
						dialEntryType.Name = tempName;

						// Groups carry no fax number of their own; their members go in
						// GroupEntries.
						dialEntryType.FaxNumber = string.Empty;

						dialEntryType.GroupEntries = string.Join(",", tagInfo.GroupInfo.GroupEntryInfo);
						pbLists.Add(dialEntryType);
					}
					else
					{
						// Get the code so that we can load the current controls
						// based on which entry is selected
						string code = item.SubItems[0].Text;
						dialEntryType.EntryID = SByte.Parse(code);

						string tempName = string.Empty;
						if (item.SubItems[1].Text != null && !item.SubItems[1].Text.Equals(string.Empty))
						{
							tempName = item.SubItems[1].Text;
						}
						string tempFaxNumber = string.Empty;
						if (item.SubItems[2].Text != null && !item.SubItems[2].Text.Equals(string.Empty))
						{
							tempFaxNumber = item.SubItems[2].Text;
						}

						dialEntryType.Name = tempName;
						dialEntryType.FaxNumber = tempFaxNumber;
						dialEntryType.GroupEntries = null;
						pbEntries.Add(dialEntryType);
					}
					// Marked saved only after the device has taken it
					_dirtyTags.Add(tagInfo);
				}
			}

			Hashtable dataTable = new Hashtable();
			dataTable.Add("Individuals", pbEntries);
			dataTable.Add("Groups", pbLists);
			return dataTable;
		}

		/// <summary>
		/// Runs on timeout; this error code is set before closing so the caller can tell a timeout
		/// from success, where LastError stays null.
		/// </summary>
		private void SetError()
		{
			_error = "904";
			this.CloseWindow();
		}

		private void CloseWindow()
		{
			Close();
		}

		/// <summary>
		/// Null until a read completes, and remains null after a failed read or a save.
		/// </summary>
		public object DynamicObject
		{
			get { return _dynObj; }
		}

		public string LastError
		{
			get { return _error; }
		}

		private void ReadObject(object state)
		{
			TaskInfo ti = new TaskInfo();
			object dynObj = null;
			try
			{
				ti.OtherInfo = "Read Phone Book";
				RegisterForTimeout(ti);
				int intTimeout = (int)Preferences.GetValue("PhoneBookConnectionTimeout");
				dynObj = AppUtilities.GetDynamicObject(_theDevice, _pageName, intTimeout, ref _error);
			}
			catch(Exception ex)
			{
				DebugOutput.WriteLine("Waiting.ReadObject exception: {0}", 1, new object[] { ex.Message });
				_error = "904";
			}
			finally
			{
				// Cancel the pending timeout before closing, so a timeout that has not started yet
				// cannot report an error after the work has ended.
				if (ti.Handle != null) ti.Handle.Unregister( null );
				if (ti.Event != null) ti.Event.Close();
				// After a timeout has closed the form, the late answer is dropped and the form left alone.
				if (Interlocked.Exchange(ref ti.Ended, 1) == 0)
				{
					_dynObj = dynObj;
					// This runs on a pool thread, and Close must run on the thread that owns the form.
					if (this.InvokeRequired)
					{
						this.Invoke(closeWindow);
					}
					else
					{
						CloseWindow();
					}
				}
			}
		}

		/// <summary>
		/// The event is never signaled, so the callback runs only on timeout. The timeout is the
		/// device's "PhoneBookTimeout" in milliseconds when present, else 30000. With
		/// executeOnlyOnce false the wait would repeat, which is why the callback unregisters
		/// itself first.
		/// </summary>
		private void RegisterForTimeout(TaskInfo ti)
		{
			// Create an event to use in RegisterWaitForSingleObject
			// that will never be signaled, since it's a wait object
			// that isn't doing anything different than normal operation
			ManualResetEvent waitEvent = new ManualResetEvent(false);
			ti.Event = waitEvent;

			int timeoutValue = 0; // Default is 30 seconds

			if (_theDevice.Contains("PhoneBookTimeout"))
			{
				timeoutValue = (int)_theDevice["PhoneBookTimeout"];
			}
			else 
			{		
				timeoutValue = 30000;			
			}

			// Register our wait for callback for the event, pass the waithandle
			// object to and set the timeout to the appropriate value
			ti.Handle = ThreadPool.RegisterWaitForSingleObject(
				waitEvent,
				new WaitOrTimerCallback(PhoneBookTimeoutProc),
				ti,
				timeoutValue,
				false
				);
		}

		// This is the RWP thread callback. It's just a function with defined parameters
		// The parameters are passed via the final parameter in the call to
		// RegisterWaitForSingleObject. If you need a single parameter, wrap
		// it in an object and pass it (e.g., strings will have to be wrapped)
		// This thread is part of the thread pool and not the main UI thread
		public void PhoneBookTimeoutProc(object state, bool timedOut)
		{
			// First we need to cancel the RW so it doesn't signal again
			// Cast the passed context to the type we passed and assigned back in
			// RegisterWaitForSingleObject
			TaskInfo ti = (TaskInfo)state;

			// Cancel the RegisterWaitForSingleObject since we're now in the
			// thread that it called
			if (ti.Handle != null) ti.Handle.Unregister( null );
			// The work ended first and has closed the form.
			if (Interlocked.Exchange(ref ti.Ended, 1) == 1) return;
			if (!timedOut)
			{
				// If called on time, this function will get called because the event was
				// signaled -- in this case our event that we never signal.
				if (this.InvokeRequired)
				{
					this.Invoke(closeWindow);
				}
				else
				{
					CloseWindow();
				}
			}
			else
			{
				// When called after the timer expires, timedout==true, as expected
				if (this.InvokeRequired)
				{
					this.Invoke(setError);
				}
				else
				{
					SetError();
				}
			}
		}

		private void SetPhoneBook(object state)
		{
			TaskInfo ti = new TaskInfo();
			try
			{
				// Make the call that is supposed to signal in the thread function
				ti.OtherInfo = "Set Phone Book";
				RegisterForTimeout(ti);
				// Get the arguments
				Hashtable dataTable = (Hashtable)state;
				// Get the data
				ArrayList pbEntries = (ArrayList)dataTable["Individuals"];
				ArrayList pbLists = (ArrayList)dataTable["Groups"];
				// Each non-empty list is sent as one request with its own timeout preference.
				if (pbEntries.Count > 0)
				{
					FaxPhoneBook mfgRequestEntry = new FaxPhoneBook();
					object [] tempList = pbEntries.ToArray();
					SpeedDialEntryType [] arrSpeedDialEntries = new SpeedDialEntryType[tempList.Length];
					int i = 0;
					foreach (SpeedDialEntryType tempEntry in tempList)
					{
						arrSpeedDialEntries[i] = tempEntry;
						i++;
					}
					mfgRequestEntry.SpeedDials = arrSpeedDialEntries;
					int intTimeout = (int)Preferences.GetValue("PhoneBookConnectionTimeout");
					AppUtilities.SetDynamicXMLElements(_theDevice, mfgRequestEntry, intTimeout, ref _error);
				}
				// Individuals are sent first, and groups only if that call left no error. When
				// both lists are empty, no device call is made.
				if (_error == null && pbLists.Count > 0)
				{
					FaxPhoneBook mfgRequestGroup = new FaxPhoneBook();
					object [] tempList = pbLists.ToArray();
					SpeedDialEntryType [] arrSpeedDialEntries = new SpeedDialEntryType[tempList.Length];
					int i = 0;
					foreach (SpeedDialEntryType tempEntry in tempList)
					{
						arrSpeedDialEntries[i] = tempEntry;
						i++;
					}
					mfgRequestGroup.SpeedDials = arrSpeedDialEntries;
					int intTimeout = (int)Preferences.GetValue("PhoneBookConnectionTimeout");
					AppUtilities.SetDynamicXMLElements(_theDevice, mfgRequestGroup, intTimeout, ref _error);
				}
				// Indicate that the collected entries have been saved
				if (_error == null)
				{
					foreach (TagEntryInfo tagInfo in _dirtyTags) tagInfo.EntryDirty = false;
				}
			}
			catch(Exception ex)
			{
				DebugOutput.WriteLine("Waiting.SetPhoneBook exception: {0}", 1, new object[] { ex.Message });
				_error = "904";
			}
			finally
			{
				if (ti.Handle != null) ti.Handle.Unregister( null );
				if (ti.Event != null) ti.Event.Close();
				if (Interlocked.Exchange(ref ti.Ended, 1) == 0)
				{
					if (this.InvokeRequired)
					{
						this.Invoke(closeWindow);
					}
					else
					{
						CloseWindow();
					}
				}
			}
		}		

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Waiting));
            this.lblMessage = new System.Windows.Forms.Label();
            this.pctrWait = new System.Windows.Forms.PictureBox();
            this.pnlWhite = new System.Windows.Forms.Panel();
            this.pnlWhite.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            resources.ApplyResources(this.pctrWait, "pctrWait");
            this.pctrWait.Name = "pctrWait";
            this.pctrWait.TabStop = false;
            resources.ApplyResources(this.pnlWhite, "pnlWhite");
            this.pnlWhite.BackColor = System.Drawing.Color.White;
            this.pnlWhite.Controls.Add(this.pctrWait);
            this.pnlWhite.Controls.Add(this.lblMessage);
            this.pnlWhite.Name = "pnlWhite";
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ControlBox = false;
            this.Controls.Add(this.pnlWhite);
            this.DockPadding.Bottom = 10;
            this.DockPadding.Left = 5;
            this.DockPadding.Right = 5;
            this.DockPadding.Top = 10;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Waiting";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.pnlWhite.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
