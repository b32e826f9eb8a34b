using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Buy/sell selector bound to an order: the side chosen goes to the order before SideSelected
    /// reaches the owner, and a change of the order's side shows here. Valid once a side is chosen.
    /// </summary>
    public class OrderSideSelector : SideSelector, IOrderBoundControl
    {
        private L2Order_Fix _l2OrderFix;

        public OrderSideSelector()
        {
            // Subscribed before any owner's handler, so the order has the side when the owner hears of it.
            SideSelected += OrderSideSelectorSideSelected;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
                }
                _l2OrderFix = value;
                if (_l2OrderFix != null)
                {
                    Side = _l2OrderFix.Side.Direction;
                    _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                }
            }
        }

        /// <summary>The short-sale check box that goes with the side, when the owner has one.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CheckBox ShortCheckControl { get; set; }

        private void OrderSideSelectorSideSelected(object sender, object e)
        {
            if (_l2OrderFix != null && _l2OrderFix.Side.Direction != Side)
            {
                _l2OrderFix.Side.Direction = Side;
            }
        }

        private void L2OrderFixOrderChangedEvent(L2Order order)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(ShowOrderSide));
                }
            }
            else
            {
                ShowOrderSide();
            }
        }

        private void ShowOrderSide()
        {
            if (_l2OrderFix != null)
            {
                Side = _l2OrderFix.Side.Direction;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _l2OrderFix != null)
            {
                _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
            }
            base.Dispose(disposing);
        }
    }
}
