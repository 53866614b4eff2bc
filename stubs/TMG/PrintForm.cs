// Stand-in for the third-party form printer: prints the header container and then an image of
// the body container, scaled to the page width, with the borders asked for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;

namespace TMGDevelopment.Windows.Forms
{
    [Flags]
    public enum PageElement { None = 0, Top = 1, Right = 2, Bottom = 4, Left = 8, TopRight = Top | Right, BottomLeft = Bottom | Left }

    public class PrintForm : PrintDocument
    {
        public PrintForm() { }

        public PrintForm(IContainer container)
        {
            container.Add(this);
        }

        public Control BodyContainer { get; set; }

        public Control HeaderContainer { get; set; }

        public PageElement PrintBorders { get; set; }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            int top = bounds.Top;
            foreach (Control part in new[] { HeaderContainer, BodyContainer })
            {
                if (part == null || part.Width == 0 || part.Height == 0)
                    continue;
                using (var image = new Bitmap(part.Width, part.Height))
                {
                    using (Graphics g = Graphics.FromImage(image))
                        Paint(part, g);
                    float scale = Math.Min(1f, (float)bounds.Width / part.Width);
                    int height = (int)(part.Height * scale);
                    e.Graphics.DrawImage(image, bounds.Left, top, part.Width * scale, height);
                    top += height + 10;
                }
            }
            Rectangle page = e.PageBounds;
            page.Width -= 1; page.Height -= 1;
            if ((PrintBorders & PageElement.Top) != 0) e.Graphics.DrawLine(Pens.Black, page.Left, page.Top, page.Right, page.Top);
            if ((PrintBorders & PageElement.Right) != 0) e.Graphics.DrawLine(Pens.Black, page.Right, page.Top, page.Right, page.Bottom);
            if ((PrintBorders & PageElement.Bottom) != 0) e.Graphics.DrawLine(Pens.Black, page.Left, page.Bottom, page.Right, page.Bottom);
            if ((PrintBorders & PageElement.Left) != 0) e.Graphics.DrawLine(Pens.Black, page.Left, page.Top, page.Left, page.Bottom);
            e.HasMorePages = false;
            base.OnPrintPage(e);
        }

        /// <summary>Paints the control and then its visible children inside it (Mono's DrawToBitmap
        /// paints the control alone), with the steps the toolkit's paint message runs.</summary>
        private static void Paint(Control part, Graphics g)
        {
            var args = new PaintEventArgs(g, new Rectangle(Point.Empty, part.Size));
            foreach (string step in new[] { "OnPaintBackground", "OnPaintBackgroundInternal", "OnPaintInternal", "OnPaint" })
            {
                MethodInfo method = typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(PaintEventArgs) }, null);
                if (method != null)
                    method.Invoke(part, new object[] { args });
            }
            for (int i = part.Controls.Count - 1; i >= 0; i--)
            {
                Control child = part.Controls[i];
                if (!child.Visible)
                    continue;
                GraphicsState state = g.Save();
                g.TranslateTransform(child.Left, child.Top);
                g.IntersectClip(new Rectangle(Point.Empty, child.Size));
                Paint(child, g);
                g.Restore(state);
            }
        }
    }
}
