using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Lists the times in force the order's type takes and shows the order's; a choice the user
    /// commits goes to the order's type.
    /// </summary>
    public class TimeInForceSelector : DisplayListSelector, IOrderBoundControl
    {
        private L2Order_Fix _l2OrderFix;
        private OrderType _listedType;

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
                UpdateFromOrder();
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                }
            }
        }

        /// <summary>Set while the order is a wave (the ticket's target size box ticked).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableWaveOrder { get; set; }

        /// <summary>Selects the order's time in force.</summary>
        public void SetSelection(TimeInForce timeInForce)
        {
            if (timeInForce != null) SetSelection(timeInForce.Type);
        }

        /// <summary>The time in force selected, or null.</summary>
        public TimeInForce GetCurrentSelection()
        {
            var item = SelectedItem as DisplayItem<string, string>;
            return item == null ? null : TimeInForce.Create(item.Data);
        }

        /// <summary>The list is rebuilt only when the order's type is another one.</summary>
        private void UpdateFromOrder()
        {
            OrderType type = _l2OrderFix == null ? null : _l2OrderFix.Type;
            if (type != _listedType || DisplayList == null)
            {
                _listedType = type;
                DisplayList = TimeInForce.GetTypes(type);
            }
            if (type != null)
            {
                SetSelection(type.TimeInForce.Type);
            }
        }

        private void L2OrderFixOrderChangedEvent(L2Order order)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(UpdateFromOrder));
                }
            }
            else
            {
                UpdateFromOrder();
            }
        }

        /// <summary>The order takes the choice before the listeners hear of it, and tells the other controls.</summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            var item = SelectedItem as DisplayItem<string, string>;
            if (item != null && _l2OrderFix != null && _l2OrderFix.Type != null)
            {
                _l2OrderFix.Type.TimeInForce = TimeInForce.Create(item.Data);
                _l2OrderFix.OnOrderChanged();
            }
            base.OnSelectionChangeCommitted(e);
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
