/*
 * Class with only an empty constructor, handed to the context-menu presenter.
 */
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class L2ContextMenuInteractor
    {
        public L2ContextMenuInteractor()
        {
        }
    }
}
