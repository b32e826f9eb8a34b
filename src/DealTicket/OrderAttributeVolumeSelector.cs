using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Size box bound to one size of an order: the value typed goes to the order through
    /// OrderAttributeVolume, and the order's size shows in the box when the order is bound or its
    /// quantity changes.
    /// </summary>
    public abstract class OrderAttributeVolumeSelector : TradeReport.VolumeSelector, IOrderBoundControl
    {
        #region Private Data Members

        protected L2Order_Fix m_l2OrderFix;
        private bool _disableOverride;
        private bool _disableControl;
        private IVolumeFormatter _volumeFormatter;
        private bool _showingOrderValue;
        private bool _writingOrderValue;

        #endregion

        #region Construction

        protected OrderAttributeVolumeSelector()
        {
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

        /// <summary>The order whose size this box edits; a disabled box keeps the value it shows.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get { return m_l2OrderFix; }
            set
            {
                RemoveInterestInOrder();
                m_l2OrderFix = value;
                if (Enabled)
                {
                    ShowOrderValue();
                }
                CheckRange();
                RefreshEnabled();
                if (m_l2OrderFix != null)
                {
                    m_l2OrderFix.QuantityChanged += m_l2OrderFix_QuantityChanged;
                }
            }
        }

        /// <summary>The order's size; a subclass maps it to its attribute.</summary>
        public abstract decimal OrderAttributeVolume { get; set; }

        /// <summary>Whether the size can be edited; the box is enabled accordingly.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new virtual bool Enabled
        {
            get { return m_l2OrderFix != null && !DisableOverride; }
        }

        /// <summary>Makes Enabled false whatever the order allows.</summary>
        public bool DisableOverride
        {
            get { return _disableOverride; }
            set
            {
                _disableOverride = value;
                RefreshEnabled();
            }
        }

        /// <summary>Locks the box (the size is shown, not edited) without changing Enabled.</summary>
        public bool DisableControl
        {
            get { return _disableControl; }
            set
            {
                _disableControl = value;
                RefreshEnabled();
            }
        }

        #endregion

        #region Order Binding

        /// <summary>The formatter gives the size's decimal places and how it reads.</summary>
        public void SetVolumeFormatter(IVolumeFormatter volumeFormatter)
        {
            _volumeFormatter = volumeFormatter;
            if (_volumeFormatter != null)
            {
                DecimalPlaces = _volumeFormatter.DecimalPlaces;
            }
            UpdateEditText();
        }

        protected void RemoveInterestInOrder()
        {
            if (m_l2OrderFix != null)
            {
                m_l2OrderFix.QuantityChanged -= m_l2OrderFix_QuantityChanged;
            }
        }

        /// <summary>The order's quantity changed (maybe on another thread): the box shows the order's size.</summary>
        protected virtual void m_l2OrderFix_QuantityChanged(decimal quantity)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(() => m_l2OrderFix_QuantityChanged(quantity)));
                }
                return;
            }
            if (_writingOrderValue) return;
            ShowOrderValue();
            CheckRange();
        }

        protected void RefreshEnabled()
        {
            base.Enabled = Enabled && !DisableControl;
        }

        /// <summary>Puts the order's size in the box without writing it back to the order.</summary>
        private void ShowOrderValue()
        {
            if (m_l2OrderFix == null) return;

            _showingOrderValue = true;
            try
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, OrderAttributeVolume));
            }
            finally
            {
                _showingOrderValue = false;
            }
        }

        /// <summary>The order takes the value before the listeners hear of it, so they can read it there.</summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (!_showingOrderValue && m_l2OrderFix != null)
            {
                // The order's echo of the size being written is not shown back.
                _writingOrderValue = true;
                try
                {
                    OrderAttributeVolume = Value;
                }
                finally
                {
                    _writingOrderValue = false;
                }
            }
            base.OnValueChanged(e);
        }

        #endregion

        #region Range Checking and Display

        /// <summary>The size reads as the formatter writes it, without trailing zeros unless ShowTrailingZeros.</summary>
        protected override void UpdateEditText()
        {
            if (ParsingTypedText) return;
            if (_volumeFormatter == null && ShowTrailingZeros)
            {
                base.UpdateEditText();
                return;
            }

            // Text being typed is taken in first, as the base class does.
            if (UserEdit)
            {
                ParseEditText();
            }
            string text = _volumeFormatter != null
                              ? _volumeFormatter.FormatVolume(Value)
                              : Value.ToString((ThousandsSeparator ? "N" : "F") + DecimalPlaces, CultureInfo.CurrentCulture);
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (!ShowTrailingZeros && text.Contains(separator))
            {
                // 10.50 reads 10.5 and 10.00 reads 10.
                text = text.TrimEnd('0');
                if (text.EndsWith(separator))
                {
                    text = text.Substring(0, text.Length - separator.Length);
                }
            }
            // An unchanged text raises no TextChanged to clear the flag, so only a change sets it.
            ChangingText = Text != text;
            Text = text;
        }

        #endregion
    }
}
