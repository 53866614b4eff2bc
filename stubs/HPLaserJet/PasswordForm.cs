// Stand-in for the vendor password dialog: asks for the device's admin password.
using System.Drawing;
using System.Windows.Forms;
using Com.HP.App.HPToolkit.HPDevice;

namespace HPLaserJet
{
    public class PasswordForm : Form
    {
        private readonly TextBox _password = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true, Location = new Point(12, 36), Size = new Size(276, 20) };

        public PasswordForm(ClientDevice device)
        {
            Name = "PasswordForm";
            Text = device.ModelName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 100);
            var ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(122, 66), Size = new Size(80, 26) };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(208, 66), Size = new Size(80, 26) };
            Controls.Add(new Label { Text = "Enter the device password:", Location = new Point(12, 12), AutoSize = true });
            Controls.AddRange(new Control[] { _password, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Password
        {
            get { return _password.Text; }
            set { _password.Text = value; }
        }
    }
}
