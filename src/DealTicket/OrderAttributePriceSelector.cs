using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Price box bound to one price of an order (limit, stop, peg offset, ...): the value typed goes
    /// to the order through OrderAttributePrice, and the order's value shows in the box when the
    /// order is bound or changes. A subclass says which price it edits and when it can be edited.
    /// </summary>
    public abstract class OrderAttributePriceSelector : PriceSelector, IOrderBoundControl
    {
        #region Private Data Members

        private L2Order_Fix _l2OrderFix;
        private bool _disableOverride;
        private bool _disableControl;
        private decimal _internalValue;
        private bool _showingOrderValue;

        #endregion

        #region Construction

        protected OrderAttributePriceSelector()
        {
            // Prices have no hard upper bound; LimitHigh is the soft one.
            Maximum = decimal.MaxValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveInterestInOrder();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The order whose price this box edits. A value still held in InternalValue stays in the
        /// box; otherwise the box shows the new order's price.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                RemoveInterestInOrder();
                _l2OrderFix = value;
                Instrument = value == null ? null : value.Instrument;
                AddInterestInOrder();
                RefreshEnabled();
                if (_internalValue == 0)
                {
                    ShowOrderValue();
                }
                CheckRange();
            }
        }

        /// <summary>The order's price, in the order's units; a subclass maps it to its attribute.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract double OrderAttributePrice { get; set; }

        /// <summary>Whether the price can be edited; the box is enabled accordingly.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new virtual bool Enabled
        {
            get { return _l2OrderFix != null && !DisableOverride; }
        }

        /// <summary>Keeps the box disabled whatever the order allows.</summary>
        public bool DisableOverride
        {
            get { return _disableOverride; }
            set
            {
                _disableOverride = value;
                RefreshEnabled();
                CheckRange();
            }
        }

        /// <summary>Locks the box (the price is shown, not edited) without changing Enabled.</summary>
        public bool DisableControl
        {
            get { return _disableControl; }
            set
            {
                _disableControl = value;
                RefreshEnabled();
            }
        }

        /// <summary>A box that gets locked forgets the value held from typing and shows the order's price.</summary>
        public bool ClearValueWhenDisabled { get; set; }

        /// <summary>The value the box holds as typed, in the box's units; 0 when none is held.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected decimal InternalValue
        {
            get { return _internalValue; }
            set { _internalValue = value; }
        }

        #endregion

        #region Order Binding

        /// <summary>Forgets the value held from typing and shows the order's price.</summary>
        protected void ResetInternalValue()
        {
            _internalValue = 0;
            ShowOrderValue();
            CheckRange();
        }

        protected virtual void AddInterestInOrder()
        {
            if (_l2OrderFix != null)
            {
                _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
            }
        }

        protected virtual void RemoveInterestInOrder()
        {
            if (_l2OrderFix != null)
            {
                _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
            }
        }

        /// <summary>The order can change on another thread; the box is updated on its own.</summary>
        protected void L2OrderFixOrderChangedEvent(L2Order order)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(OnOrderChanged));
                }
            }
            else
            {
                OnOrderChanged();
            }
        }

        /// <summary>A change of the order (its type, for one) can change what the box may edit and show.</summary>
        protected virtual void OnOrderChanged()
        {
            RefreshEnabled();
            ShowOrderValue();
            CheckRange();
        }

        protected void RefreshEnabled()
        {
            base.Enabled = Enabled && !DisableControl;
            if (!base.Enabled && ClearValueWhenDisabled && _internalValue != 0)
            {
                ResetInternalValue();
            }
        }

        /// <summary>
        /// Puts the order's price in the box, scaled like Value; an unset price (NaN) shows as 0.
        /// The box doesn't write it back to the order.
        /// </summary>
        private void ShowOrderValue()
        {
            if (_l2OrderFix == null) return;

            double price = OrderAttributePrice;
            decimal boxValue = double.IsNaN(price) || double.IsInfinity(price)
                                   ? 0
                                   : price.ToDecimal() * ScaleFactorToApply(Instrument, DoNotScaleOTC);
            _showingOrderValue = true;
            try
            {
                ((NumericUpDown)this).Value = Math.Max(Minimum, Math.Min(Maximum, boxValue));
            }
            finally
            {
                _showingOrderValue = false;
            }
        }

        #endregion

        #region Range Checking

        /// <summary>A price the box can't edit for this order is never in error.</summary>
        protected override void CheckRange()
        {
            if (!Enabled)
            {
                RangeError = new NoRangeError();
                return;
            }
            base.CheckRange();
        }

        /// <summary>The order takes the value before the listeners hear of it, so they can read it there.</summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (!_showingOrderValue && _l2OrderFix != null)
            {
                OrderAttributePrice = Value;
            }
            base.OnValueChanged(e);
        }

        #endregion
    }
}
