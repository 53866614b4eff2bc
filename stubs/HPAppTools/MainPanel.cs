// Stand-in for the vendor page panel: lines its registered sub-panels up to its own width.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    public class MainPanel : Panel
    {
        private readonly List<Control> _subControls = new List<Control>();

        public void RegisterSubControl(Control control)
        {
            _subControls.Add(control);
        }

        /// <summary>Gives every registered sub-panel the panel's left edge and full width.</summary>
        public void AlignSubControls()
        {
            foreach (Control control in _subControls)
            {
                control.Left = Padding.Left;
                control.Width = ClientSize.Width - Padding.Horizontal;
            }
        }
    }
}
