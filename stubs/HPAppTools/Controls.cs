// Stand-ins for the vendor's small WinForms controls.
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    /// <summary>The vendor's button: a button that draws its own dark face, on which its text
    /// (white in the pages) shows; grey when disabled.</summary>
    public class OOVButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var face = new SolidBrush(Enabled ? Color.FromArgb(0, 83, 145) : Color.FromArgb(170, 170, 170)))
                e.Graphics.FillRectangle(face, ClientRectangle);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -2, -2));
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A text box that takes digits only (and '.', '-', ' ' when allowed).</summary>
    public class NumericTextBox : TextBox
    {
        public bool AllowDecimal { get; set; }

        public bool AllowNegative { get; set; }

        public bool AllowSpace { get; set; }

        /// <summary>The number shown, or 0 when the box is empty.</summary>
        public int IntValue
        {
            get { int value; return int.TryParse(Text, out value) ? value : 0; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !(AllowDecimal && e.KeyChar == '.')
                && !(AllowNegative && e.KeyChar == '-') && !(AllowSpace && e.KeyChar == ' '))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
