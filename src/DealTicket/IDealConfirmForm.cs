/*
 * Internal deal confirm contract: an order-bound control with a settable consideration text.
 */
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.EnumTypes;
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket
{
    internal interface IDealConfirmForm : IOrderBoundControl
    {
        string Consideration { get; set; }
    }
}
