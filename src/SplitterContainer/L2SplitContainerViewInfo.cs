/*
 * Lets the split container lay out its splitter using the owning L2SplitContainerControl's
 * configurable SplitterSize.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace L2.CommonControls.SplitterContainer
{
    public class L2SplitContainerViewInfo : SplitContainerViewInfo
    {
        public L2SplitContainerViewInfo(L2SplitContainerControl owner) : base(owner)
        {
        }

        protected override int GetSplitterSize()
        {
            // Reads the owner's current value on each call, so setter changes apply at the next
            // layout.
            return (Container as L2SplitContainerControl).SplitterSize;
        }
    }
}
