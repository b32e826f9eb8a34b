/*
 * Section control whose expansion is always allowed in the designer; at run time it follows the
 * flag last assigned, false until set.
 */
using L2.GeneralFunctionLibrary;
using Graphic = L2.GeneralFunctionLibrary.GraphicsManager;

namespace L2.CommonControls
{
    public class SectionControlEnabling : OrderReportSectionCtrl
    {
        private bool _expansionAllowed;

        public override bool ExpansionAllowed
        {
            get
            {
                return DesignMode || _expansionAllowed;
            }
            set
            {
                _expansionAllowed = value;
            }
        }
    }
}
