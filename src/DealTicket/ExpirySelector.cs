/*
 * Keeps a date picker in step with the expiry date of an order whose time in force carries one.
 * Setting L2OrderFix moves the OrderChangedEvent subscription from the old order to the new one
 * and shows the new order's date. Each order change shows the date again, marshalled to the UI
 * thread when it is raised on another thread. A date the user picks is written back to the time in
 * force in OnValueChanged. Enabled is worked out again from the time in force and the two disable
 * flags whenever any of them may have changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Expiry date of an order whose time in force carries one (good till date): shows the order's
    /// date and writes the date picked to it. Without such a time in force it is disabled.
    /// </summary>
    public class ExpirySelector : DateTimePicker, IOrderBoundControl
    {
        private L2Order_Fix _l2OrderFix;
        private bool _disableControl;
        private bool _disableOverride;
        /// <summary>
        /// True only while UpdateFromOrder sets Value, so that OnValueChanged does not write the
        /// order's own date back to it.
        /// </summary>
        private bool _showingOrderDate;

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
                // The order is shown before the new subscription is made; with a null order the
                // picker is disabled and keeps its last value.
                UpdateFromOrder();
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                }
            }
        }

        /// <summary>Locks the date (it is shown, not edited).</summary>
        public bool DisableControl
        {
            get { return _disableControl; }
            set
            {
                _disableControl = value;
                RefreshEnabled();
            }
        }

        /// <summary>Keeps the date disabled whatever the order's time in force.</summary>
        public bool DisableOverride
        {
            get { return _disableOverride; }
            set
            {
                _disableOverride = value;
                RefreshEnabled();
            }
        }

        /// <summary>An expiry the user can change must be in the future.</summary>
        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                ITimeInForce_Date date = DateTimeInForce;
                // A date equal to the current moment is already invalid, since the check is
                // strictly later than DateTime.Now.
                return date == null || !Enabled || date.Date > DateTime.Now;
            }
        }

        private ITimeInForce_Date DateTimeInForce
        {
            // Null when there is no order, the order has no type, or its time in force is not a
            // dated one.
            get { return _l2OrderFix == null || _l2OrderFix.Type == null ? null : _l2OrderFix.Type.TimeInForce as ITimeInForce_Date; }
        }

        private void RefreshEnabled()
        {
            Enabled = DateTimeInForce != null && !_disableControl && !_disableOverride;
        }

        private void UpdateFromOrder()
        {
            RefreshEnabled();
            ITimeInForce_Date date = DateTimeInForce;
            if (date == null) return;

            _showingOrderDate = true;
            try
            {
                // The date is clamped because DateTimePicker throws for a Value outside
                // MinDate..MaxDate. The order keeps its own date even when a clamped one is shown,
                // because the flag stops the write-back.
                Value = date.Date < MinDate ? MinDate : date.Date > MaxDate ? MaxDate : date.Date;
            }
            finally
            {
                // Reset in finally, so a failed set cannot leave every later edit unwritten.
                _showingOrderDate = false;
            }
        }

        private void L2OrderFixOrderChangedEvent(L2Order order)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    // Skipped once the control is disposed, as BeginInvoke would then fail.
                    BeginInvoke(new MethodInvoker(UpdateFromOrder));
                }
            }
            else
            {
                UpdateFromOrder();
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            ITimeInForce_Date date = DateTimeInForce;
            if (!_showingOrderDate && date != null)
            {
                // The edit goes straight into the order's time in force object.
                date.Date = Value;
            }
            base.OnValueChanged(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _l2OrderFix != null)
            {
                // Unsubscribing stops the order from calling back into a disposed control.
                _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
            }
            base.Dispose(disposing);
        }
    }
}
