// Stand-in for the vendor print header: a strip with the page title and the date, printed above
// a page's body.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public class PrintHeader : Panel
    {
        public PrintHeader(string title)
        {
            Size = new Size(600, 40);
            BackColor = Color.White;
            Controls.Add(new Label { Text = title, Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold), Location = new Point(0, 4), AutoSize = true });
            Controls.Add(new Label { Text = DateTime.Now.ToString("g"), Location = new Point(420, 8), AutoSize = true });
        }
    }
}
