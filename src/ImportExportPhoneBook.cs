/*
 * Dialog that asks whether to import or export the phone book. The device constructor fills its
 * texts from the device's ViewProcessor. The caller may preset the choice through
 * InitialTransferMethod, show the dialog, and read Choice once OK (also the Enter key) closes it
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace ZenvaRex
{
	/// <summary>
	/// First page of the phone book import/export wizard: the user picks Import or Export and
	/// goes on with OK; the caller reads Choice.
	/// </summary>
	public class ImportExportPhoneBook : Form
	{
		private Label lblMainLabel;
		private Label lblWhatToDo;
		private RadioButton rdoImport;
		private RadioButton rdoExport;
		private OOVButton btnOk;
		private OOVButton btnCancel;

		public ImportExportPhoneBook()
		{
			InitializeComponent();
		}

		public ImportExportPhoneBook(ClientDevice device)
			: this()
		{
			// The device must already hold a ViewProcessor under this key; the parameterless
			// constructor skips this and keeps the resource texts.
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			WriteStrings(vp.StringFactory);
		}

		private void WriteStrings(StringFactory resourceMgr)
		{
			Text = resourceMgr.GetString("res_fax_pb_import_export_title");
			AccessibleName = Text;
			// The title is reused as the accessible name and the heading label.
			lblMainLabel.Text = Text;
			lblWhatToDo.Text = resourceMgr.GetString("res_fax_pb_import_export_desc");
			rdoImport.Text = resourceMgr.GetString("res_fax_pb_import_choice");
			rdoExport.Text = resourceMgr.GetString("res_fax_pb_export_choice");
			btnOk.Text = resourceMgr.GetString("res_Next");
			btnCancel.Text = resourceMgr.GetString("res_Cancel");
		}

		/// <summary>The direction checked when the dialog opens.</summary>
		public TransferPhoneBookMethod InitialTransferMethod
		{
			set
			{
				// Any value other than Import or Export leaves both buttons unchecked.
				rdoImport.Checked = value == TransferPhoneBookMethod.Import;
				rdoExport.Checked = value == TransferPhoneBookMethod.Export;
			}
		}

		/// <summary>The direction the user picked.</summary>
		public TransferPhoneBookMethod Choice
		{
			// With neither button checked, the dialog reports Import.
			get { return rdoExport.Checked ? TransferPhoneBookMethod.Export : TransferPhoneBookMethod.Import; }
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportPhoneBook));
			this.lblMainLabel = new System.Windows.Forms.Label();
			this.lblWhatToDo = new System.Windows.Forms.Label();
			this.rdoImport = new System.Windows.Forms.RadioButton();
			this.rdoExport = new System.Windows.Forms.RadioButton();
			this.btnOk = new Com.HP.App.HPAppTools.OOVButton();
			this.btnCancel = new Com.HP.App.HPAppTools.OOVButton();
			this.SuspendLayout();
			this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.lblMainLabel.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblMainLabel, "lblMainLabel");
			this.lblMainLabel.Name = "lblMainLabel";
			resources.ApplyResources(this.lblWhatToDo, "lblWhatToDo");
			this.lblWhatToDo.Name = "lblWhatToDo";
			resources.ApplyResources(this.rdoImport, "rdoImport");
			this.rdoImport.Name = "rdoImport";
			resources.ApplyResources(this.rdoExport, "rdoExport");
			this.rdoExport.Name = "rdoExport";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.rdoExport);
			this.Controls.Add(this.rdoImport);
			this.Controls.Add(this.lblWhatToDo);
			this.Controls.Add(this.lblMainLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportExportPhoneBook";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
