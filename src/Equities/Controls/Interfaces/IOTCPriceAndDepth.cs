/*
 * Single double-click event of an OTC price-and-depth control.
 */
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.Equities.Controls.Interfaces
{
    public interface IOtcPriceAndDepth
    {
        event OnDoubleClickedPriceControl DoubleClickedEvent;
    }
}
