/*
 * Lets a component add its items to a shared context menu and remove them.
 */
using System.Windows.Forms;

namespace L2.CommonControls.MiniInstrument.ContextMenu
{
    public interface IToolStripSupport
    {
        void AddMenuItems(ContextMenuStrip menu);

        void RemoveMenuItems(ContextMenuStrip menu);
    }
}
