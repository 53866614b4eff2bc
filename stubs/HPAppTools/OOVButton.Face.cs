// Part of the vendor button stand-in: the pages give it white text for the vendor's dark button
// face; on the plain face here the text is drawn in the system's button text colour instead.
using System.Drawing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public partial class OOVButton
    {
        public override Color ForeColor
        {
            get { return SystemColors.ControlText; }
            set { }
        }
    }
}
