// Stand-ins for the vendor's small WinForms controls.
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    /// <summary>The vendor's button: draws its own coloured face, under the text in ForeColor
    /// (the pages give it white text).</summary>
    public class OOVButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Color face = Enabled ? Color.FromArgb(0, 90, 160) : Color.FromArgb(175, 175, 175);
            using (var brush = new SolidBrush(face))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : Color.WhiteSmoke,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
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
