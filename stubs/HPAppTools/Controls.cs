// Stand-ins for the vendor's small WinForms controls.
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    /// <summary>The vendor's button: a plain button.</summary>
    public partial class OOVButton : Button { }

    /// <summary>A text box that takes digits only.</summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>The number shown, or 0 when the box is empty.</summary>
        public int IntValue
        {
            get { int value; return int.TryParse(Text, out value) ? value : 0; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
