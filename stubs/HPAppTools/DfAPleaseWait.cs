// Stand-in for the vendor "please wait" box: a small modeless form showing a message.
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public class DfAPleaseWait : Form
    {
        private readonly Label _message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public DfAPleaseWait()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 90);
            Controls.Add(_message);
        }

        public string Message
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }
    }
}
