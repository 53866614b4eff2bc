// Stand-in for the vendor message box: a small modal form with the title, the message and the
// buttons asked for.
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public enum OOVMessageBoxButtons { OK, YesNo, OKCancel, YesNoCancel }

    public enum OOVMessageBoxImageType
    {
        None, OK, Information, Asterisk = Information, Question, question = Question,
        Warning, EXCLAMATION = Warning, exclamation = Warning, Error, Hand = Error, Critical
    }

    public static class OOVMessageBox
    {
        public static DialogResult Show(string title, string message, OOVMessageBoxButtons buttons, OOVMessageBoxImageType image)
        {
            using (var form = new Form())
            {
                form.Text = title;
                form.Name = "OOVMessageBox";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(420, 150);
                var label = new Label { Name = "lblMessage", Text = message, Tag = image, Location = new Point(12, 12), Size = new Size(396, 90) };
                form.Controls.Add(label);
                var results = buttons == OOVMessageBoxButtons.OK ? new[] { DialogResult.OK }
                    : buttons == OOVMessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                    : buttons == OOVMessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                    : new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                for (int i = 0; i < results.Length; i++)
                {
                    var button = new Button { Text = results[i].ToString(), DialogResult = results[i], Location = new Point(420 - 90 * (results.Length - i), 110), Size = new Size(80, 26) };
                    form.Controls.Add(button);
                    if (i == 0) form.AcceptButton = button;
                }
                form.CancelButton = (IButtonControl)form.Controls[form.Controls.Count - 1];
                return form.ShowDialog();
            }
        }
    }
}
