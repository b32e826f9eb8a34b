/*
 * Setting OrderState stores the state, then writes a short label and a colour into the section's
 * centre title, then raises OrderStateChanged. Both mappings are plain switches on the state, and
 * several states share a label: Sent, LocallyPending and AuthWaiting all read Pending, and
 * OrderRejected and Rejected both read Rejected.
 */
using System.ComponentModel;
using System.Drawing;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls
{
    /// <summary>
    /// The header of an order report: a section title bar whose centre shows the state of the
    /// order it reports on, coloured by that state.
    /// </summary>
    public class OrderReportSectionCtrl : SectionControl
    {
        private EOrderState _orderState;

        /// <summary>Raised with the new state each time OrderState is set.</summary>
        public event SingleParamDelegate<EOrderState> OrderStateChanged;

        [Browsable(false)]
        public EOrderState OrderState
        {
            get { return _orderState; }
            // The event fires on every set, even when the state is unchanged, and only after the
            // title is updated, so listeners already see the header showing the new state.
            set
            {
                _orderState = value;
                TitleCenter = StateText(value);
                TitleCenterColor = StateColour(value);
                if (OrderStateChanged != null) OrderStateChanged(value);
            }
        }

        private static string StateText(EOrderState state)
        {
            switch (state)
            {
                case EOrderState.Sent:
                case EOrderState.LocallyPending:
                case EOrderState.AuthWaiting: return "Pending";
                case EOrderState.Accepted: return "Accepted";
                case EOrderState.Dealt: return "Dealt";
                case EOrderState.Filled: return "Filled";
                case EOrderState.OrderRejected:
                case EOrderState.Rejected: return "Rejected";
                case EOrderState.Cancelled: return "Cancelled";
                // Any state not listed clears the centre title.
                default: return string.Empty;
            }
        }

        private static Color StateColour(EOrderState state)
        {
            switch (state)
            {
                case EOrderState.Accepted:
                case EOrderState.Dealt:
                case EOrderState.Filled: return Color.LimeGreen;
                case EOrderState.OrderRejected:
                case EOrderState.Rejected: return Color.Red;
                case EOrderState.Cancelled: return Color.Orange;
                // Pending and unlisted states stay white, Accepted, Dealt and Filled show green,
                // the two rejections red and a cancellation orange.
                default: return Color.White;
            }
        }
    }
}
