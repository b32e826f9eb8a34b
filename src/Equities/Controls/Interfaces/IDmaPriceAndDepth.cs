/*
 * Events raised when the price or depth part is double-clicked, plus a parameterless event when
 * the triangle is clicked.
 */
using L2.CommonControls.DepthYellowStrip;
using L2.GeneralFunctionLibrary.Delegates;
using System.Windows.Forms;

namespace L2.CommonControls.Equities.Controls.Interfaces
{
    public interface IDmaPriceAndDepth
    {
        event OnDoubleClickedPriceControl PriceDoubleClicked;
        event OnDoubleClickedPriceControl DepthDoubleClicked;
        event MethodInvoker TriangleClicked;
    }
}
