using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.Business.TradeBook.DataModel;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Price box for a stop or limit attached to an order: a distance in points (or a level) that
    /// may be left empty, and can't be below zero. The order property it edits is named at run time
    /// (OrderPropertyName), and a value its owner has a message for is out of bounds.
    /// </summary>
    public class DynamicOrderPriceSelector : OrderAttributePriceSelector
    {
        #region Delegates

        /// <summary>The message for a value checked against a threshold set; empty when the value is within it.</summary>
        public delegate string OrderPriceValidationDelegate(double value, PriceThresholds thresholdsType);

        #endregion

        #region Private Data Members

        private bool _disableControl;
        private bool _showingMessage;

        #endregion

        #region Construction

        public DynamicOrderPriceSelector()
        {
            ZeroIsError = false;
            Minimum = 0;
            DecimalPlaces = 1;
        }

        #endregion

        #region Properties

        /// <summary>The name of the order's property the box edits, e.g. StopDistance or LimitDistance.</summary>
        public string OrderPropertyName { get; set; }

        /// <summary>
        /// The name of the order's price (e.g. MidPrice) whose decimals a distance is shown with;
        /// the box follows the order's quotes while it is set.
        /// </summary>
        public string PriceFormatValueProperty { get; set; }

        /// <summary>The box holds a distance from the order's price; otherwise a level, shown with its own decimals.</summary>
        public bool DistanceMode { get; set; }

        /// <summary>The price's decimals are the fewest shown; a value typed with more keeps them.</summary>
        public bool MinimalDecimalPlaces { get; set; }

        /// <summary>Clears the value when the owner disables the box.</summary>
        public bool ClearValueWhenDisabled { get; set; }

        /// <summary>The threshold set the value is checked against.</summary>
        public PriceThresholds ThresholdsType { get; set; }

        /// <summary>Gives the message for the value; a value it has a message for is out of bounds.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrderPriceValidationDelegate GetMessageDetails { get; set; }

        /// <summary>Where the message shows.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MessagePanel MessagePanelControl { get; set; }

        /// <summary>The owner disables the box, whatever the order allows.</summary>
        public bool DisableControl
        {
            get { return _disableControl; }
            set
            {
                _disableControl = value;
                RefreshEnabled();
                if (value && ClearValueWhenDisabled && L2OrderFix != null)
                {
                    Value = 0;
                }
                CheckRange();
            }
        }

        /// <summary>A box bound to no order (its owner writes the order) can be edited and checked too.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get { return !DisableOverride && !_disableControl; }
        }

        /// <summary>The order's property named by OrderPropertyName; NaN when there is none.</summary>
        public override double OrderAttributePrice
        {
            get { return ReadOrderProperty(OrderPropertyName); }
            set
            {
                PropertyInfo property = OrderProperty(OrderPropertyName);
                if (property != null)
                {
                    property.SetValue(L2OrderFix, Convert.ChangeType(value, property.PropertyType), null);
                }
            }
        }

        #endregion

        #region Methods

        private PropertyInfo OrderProperty(string name)
        {
            return L2OrderFix == null || string.IsNullOrEmpty(name) ? null : L2OrderFix.GetType().GetProperty(name);
        }

        private double ReadOrderProperty(string name)
        {
            PropertyInfo property = OrderProperty(name);
            return property == null ? double.NaN : Convert.ToDouble(property.GetValue(L2OrderFix, null));
        }

        protected override void AddInterestInOrder()
        {
            base.AddInterestInOrder();
            if (L2OrderFix != null && !string.IsNullOrEmpty(PriceFormatValueProperty))
            {
                L2OrderFix.MarketPriceUpdate += L2OrderFixMarketPriceUpdate;
            }
        }

        protected override void RemoveInterestInOrder()
        {
            if (L2OrderFix != null && !string.IsNullOrEmpty(PriceFormatValueProperty))
            {
                L2OrderFix.MarketPriceUpdate -= L2OrderFixMarketPriceUpdate;
            }
            base.RemoveInterestInOrder();
        }

        /// <summary>A new quote moves the price the decimals and the threshold follow.</summary>
        private void L2OrderFixMarketPriceUpdate(IPriceUpdateL1 update)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(FollowPrice));
                }
            }
            else
            {
                FollowPrice();
            }
        }

        private void FollowPrice()
        {
            UpdateDecimalPlaces();
            CheckRange();
        }

        /// <summary>
        /// A distance shows the decimals of the order's PriceFormatValueProperty price, a level its
        /// own; without that price the instrument's decimals for the value are shown.
        /// </summary>
        protected override void UpdateDecimalPlaces()
        {
            double level = DistanceMode ? ReadOrderProperty(PriceFormatValueProperty) : Value;
            if (string.IsNullOrEmpty(PriceFormatValueProperty) || Instrument == null || double.IsNaN(level))
            {
                base.UpdateDecimalPlaces();
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateDecimalPlaces));
                return;
            }
            int places = Instrument.DecimalPlaces(level);
            // The scale of a decimal counts the digits after its point.
            DecimalPlaces = MinimalDecimalPlaces ? Math.Max(places, (decimal.GetBits(((NumericUpDown)this).Value)[3] >> 16) & 0xFF) : places;
        }

        /// <summary>
        /// After the range check the owner is asked for a message on the value: with one, the value
        /// is out of bounds and the message shows; without, the message this box showed goes.
        /// </summary>
        protected override void CheckRange()
        {
            base.CheckRange();
            string message = Enabled && GetMessageDetails != null ? GetMessageDetails(Value, ThresholdsType) : null;
            if (!string.IsNullOrEmpty(message))
            {
                RangeError = new RangeErrorDefault();
            }
            if (MessagePanelControl == null) return;
            if (!string.IsNullOrEmpty(message))
            {
                MessagePanelControl.ShowMessage(message);
                _showingMessage = true;
            }
            else if (_showingMessage)
            {
                MessagePanelControl.HideMessage();
                _showingMessage = false;
            }
        }

        #endregion
    }
}
