// Stand-in for the vendor print header: a strip with the page title and the date, printed above
// a page's body.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public class PrintHeader : Panel
    {
        private readonly string _title;

        public PrintHeader(string title)
        {
            _title = title;
            Size = new Size(600, 40);
            BackColor = Color.White;
            Controls.Add(new Label { Text = title, Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold), Location = new Point(0, 4), AutoSize = true });
            Controls.Add(new Label { Text = DateTime.Now.ToString("g"), Location = new Point(420, 8), AutoSize = true });
        }

        /// <summary>Draws the title and the date at the top of a printed page.</summary>
        public void DrawHeader(Graphics g)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
                g.DrawString(_title, font, Brushes.Black, 50, 30);
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
                g.DrawString(DateTime.Now.ToString("g"), font, Brushes.Black, 50, 58);
            g.DrawLine(Pens.Black, 50, 78, 800, 78);
        }
    }
}
