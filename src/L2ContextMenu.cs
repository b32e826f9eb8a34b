/*
 * A context menu strip whose InstitutionalMode flag switches its colours between white on dark
 * grey and the system control colours.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>The library's context menu: in institutional mode it is drawn white on dark grey.</summary>
    public class L2ContextMenu : ContextMenuStrip
    {
        private bool _institutionalMode;

        public L2ContextMenu(IContainer container) : base(container)
        {
        }

        [Category("Appearance")]
        public bool InstitutionalMode
        {
            get { return _institutionalMode; }
            set
            {
                _institutionalMode = value;
                // Each assignment sets both colours, so turning the mode off restores the system
                // colours.
                BackColor = value ? Color.FromArgb(34, 34, 34) : SystemColors.Control;
                ForeColor = value ? Color.White : SystemColors.ControlText;
            }
        }
    }
}
