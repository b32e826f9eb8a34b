/*
 * Provides the price box for an OTC order's limit, stop or at-quote optional price, checked
 * against live best bid and ask. In advanced mode, attaching an order subscribes to its
 * validation, market price and order-changed events. Each quote or validation event runs
 * UpdateLimits on the UI thread. UpdateLimits picks a strategy by trade direction to set LimitLow,
 * LimitHigh and DefaultValue, then calls CheckRange and FireValidationChanged. Typed text is
 * parsed into InternalValue and rechecked. CheckRange sets RangeError and, when a tooltip is
 * supplied, writes a translated message to each child control. For a multiple order type, its
 * group type decides which price applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1;
using L2.CommonControls.Equities;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket
{
    public class OTCPriceSelector : OrderAttributePriceSelector
    {
        /// <summary>
        /// Signature shared by the per-direction limit strategies in _updateLimitsStrategies.
        /// </summary>
        private delegate void UpdateLimitsDelegate(OrderType o);

        /// <summary>
        /// Read each time interest in an order is added or removed. Order events are subscribed,
        /// and limits computed on attach, only while this is true.
        /// </summary>
        private bool _advancedMode = false; 
        /// <summary>
        /// Latest quote from the order's market price event. While it is null, UpdateLimits sets
        /// both limits to zero.
        /// </summary>
        private IPriceUpdateL1 _price;
        private ToolTip _toolTipError;
        bool _disposed = false;
        private readonly IUserManager _userManager;
        /// <summary>
        /// Cached result of the parent-chain search, null until first read.
        /// </summary>
        private bool? _isInEquitiesForm;
        /// <summary>
        /// Maps each trade direction to its limit strategy. A direction with no entry leaves the
        /// previous limits in place.
        /// </summary>
        private readonly Dictionary<TradeDirection, UpdateLimitsDelegate> _updateLimitsStrategies = new Dictionary<TradeDirection, UpdateLimitsDelegate>();
        private IContainer components = null;

        public OTCPriceSelector() : this(UserManager.Instance)
        {
        }

        public OTCPriceSelector(IUserManager userManager)
        {
            this._userManager = userManager;
            InitializeComponent();

            _updateLimitsStrategies[TradeDirection.NotSet] = UpdateLimitsSideNeutral;
            _updateLimitsStrategies[TradeDirection.Buy] = UpdateLimitsSideBuy;
            // Sell and CloseTotalPosition share the sell strategy, matching how
            // RangeErrorCalcStrategy groups them for messages.
            _updateLimitsStrategies[TradeDirection.Sell] = _updateLimitsStrategies[TradeDirection.CloseTotalPosition] = UpdateLimitsSideSell;
        }

        protected override void Dispose(bool disposing)
        {
            if ( _disposed ) return;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                RemoveInterestInOrder();
                _price = null;
                _toolTipError = null;
                _updateLimitsStrategies.Clear();
            }
            // The event handlers test this flag before marshalling, so events raised after
            // disposal skip Invoke.
            _disposed = true;
            base.Dispose( disposing );
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            // True when the type carries a limit or stop price or is a multiple order type. It is
            // also true for a bet input user on a bet input order or on an OTC order being
            // amended, and for an IsDordalixUser user on any OTC order. DisableOverride overrides
            // all of these.
            get
            {
                if (L2OrderFix == null)
                    return false;

                bool standardValid = L2OrderFix.Type is IOrderType_LimitPrice || L2OrderFix.Type is IOrderType_StopPrice || L2OrderFix.Type is MultipleOrderType;
                bool betInputOverride = _userManager.IsBetInputUser && (L2OrderFix is L2Order_BetInput || (L2OrderFix is L2Order_OTC && L2OrderFix.IsAmend));
                bool dordalixOverride = _userManager.IsDordalixUser && L2OrderFix is L2Order_OTC;

                return !DisableOverride && ((standardValid || betInputOverride) || dordalixOverride);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override L2Order_Fix L2OrderFix
        {
            set
            {
                // Reassigning the same order is ignored, so a rebind does not wipe the value being
                // typed. A new order passes through the base setter and then ResetInternalValue.
                if (value == L2OrderFix)
                    return;

                base.L2OrderFix = value;
                ResetInternalValue();
            }
        }

        public bool AdvancedMode
        {
            get { return _advancedMode; }
            set { _advancedMode = value; }
        }
        
        public override double OrderAttributePrice
        {
            get
            {
                // Zero is returned for design mode, a missing order or type, an unsupported type,
                // or an instrument that is not InstrumentDefinitionOTC. The at-quote branch below
                // is reached only for bet input users.
                if (DesignMode || L2OrderFix == null || L2OrderFix.Type == null)
                    return 0;

                var orderType = GetCurrentOrderType();

                bool standardValid = orderType is IOrderType_LimitPrice || orderType is IOrderType_StopPrice || orderType is MultipleOrderType;
                bool betInputOverride = _userManager.IsBetInputUser && orderType is OrderType_AtQuote;

                if (!standardValid && !betInputOverride)
                    return 0;

                var instrument = L2OrderFix.Instrument as InstrumentDefinitionOTC;

                if(instrument == null)
                    return 0;

                double price;
                if (orderType is IOrderType_LimitPrice)
                {
                    // The price is returned unscaled, as the order stores it; the display multiplies
                    // by the instrument ScaleFactor, e.g. 1.2345 with factor 10000 shows 12345. Limit
                    // is tested before stop, as in the setter and the range checks.
                    price = ((IOrderType_LimitPrice)orderType).LimitPrice;
                }
                else if (orderType is IOrderType_StopPrice)
                {
                    price = ((IOrderType_StopPrice) orderType).StopPrice;
                }
                else
                {
                    price = ((OrderType_AtQuote)orderType).OptionalPrice;
                }
                return price;
            }

            set
            {
                if (DesignMode || L2OrderFix == null)
                    return;

                OrderType orderType = GetCurrentOrderType();

                // At-quote types are accepted here for every user, while the getter reads them
                // only for bet input users.
                if (!(orderType is IOrderType_LimitPrice) && !(orderType is IOrderType_StopPrice) && !(orderType is MultipleOrderType) && !(orderType is OrderType_AtQuote))
                    return;

                double price = value;
                // Since double.Epsilon is the smallest positive double, only an exact zero,
                // positive or negative, passes. With ZeroIsError set, that zero is stored as NaN
                // instead of a price.
                if (Math.Abs(price - 0) < double.Epsilon && ZeroIsError)
                {
                    price = double.NaN;
                }

                // Limit is tested before stop here, as in the getter. The cast uses
                // L2OrderFix.Type, not the group type the check used.
                if (orderType is IOrderType_LimitPrice)
                {
                    IOrderType_LimitPrice tmp = (IOrderType_LimitPrice)L2OrderFix.Type;
                    tmp.LimitPrice = price;
                    // The equities-form flag is copied into the order type on every price write,
                    // alongside the price.
                    tmp.IsInEquitiesForm = IsInEquitiesForm; 
                }
                else if (orderType is IOrderType_StopPrice)
                {
                    IOrderType_StopPrice tmp = (IOrderType_StopPrice)L2OrderFix.Type;
                    tmp.StopPrice = price;
                    tmp.IsInEquitiesForm = IsInEquitiesForm;
                }
                else
                {
                    OrderType_AtQuote tmp = (OrderType_AtQuote)L2OrderFix.Type;
                    tmp.OptionalPrice = price;
                    tmp.IsInEquitiesForm = IsInEquitiesForm;
                }
            }
        }

        private bool IsInEquitiesForm
        {
            get
            {
                // Walks up the parents once and caches the result. If it is first read before the
                // control has a parent, false stays cached for the life of the control.
                if (!_isInEquitiesForm.HasValue)
                {
                    var parent = this.Parent;
                    while (parent != null && !(parent is EquitiesForm))
                    {
                        parent = parent.Parent;
                    }
                    _isInEquitiesForm = (parent != null);
                }
                
                return _isInEquitiesForm.Value;
            }
        }

        public ToolTip ToolTipError
        {
            get
            {
                return _toolTipError;
            }
            set
            {
                _toolTipError = value;
            }
        }

        private void L2OrderFix_MarketPriceUpdate(IPriceUpdateL1 param)
        {
            // Stored before marshalling so UpdateLimits on the UI thread sees this quote. Invoke
            // blocks the raising thread until the update finishes.
            _price = param;
            if (InvokeRequired)
            {
                if (!_disposed)
                    Invoke(new MethodInvoker(UpdateLimits));
            }
            else
            {
                UpdateLimits();
            }
        }

        private void L2OrderFix_ValidationChanged(IValidatable param1, bool param2)
        {
            // The arguments are ignored; any validation change recomputes the limits from the last
            // stored quote.
            if (InvokeRequired)
            {
                if (!_disposed)
                    Invoke(new MethodInvoker(UpdateLimits));
            }
            else
            {
                UpdateLimits();
            }
        }

        protected override void RemoveInterestInOrder()
        {
            base.RemoveInterestInOrder();
            // Unsubscribes only in advanced mode, matching the condition under which
            // AddInterestInOrder subscribed.
            if (AdvancedMode)
            {
                if (L2OrderFix != null)
                {
                    L2OrderFix.ValidationChanged -= L2OrderFix_ValidationChanged;
                    L2OrderFix.MarketPriceUpdate -= L2OrderFix_MarketPriceUpdate;
                    L2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
                }
            }
        }

        protected override void AddInterestInOrder()
        {
            base.AddInterestInOrder();
            if (AdvancedMode)
            {
                // Runs once with whatever quote is already stored, before the handlers are
                // attached to keep it current.
                UpdateLimits();
                if (L2OrderFix != null)
                {
                    L2OrderFix.ValidationChanged += L2OrderFix_ValidationChanged;
                    L2OrderFix.MarketPriceUpdate += L2OrderFix_MarketPriceUpdate;
                    L2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            decimal value;
            // Text that is not a valid decimal, such as an empty box or a lone minus sign, leaves
            // InternalValue and the range state unchanged.
            if(!Decimal.TryParse(this.Text, out value))
                return;

            InternalValue = value;
            CheckRange();
        }

        private void UpdateLimits()
        {
            // With no order or no quote, both limits become zero. This still runs CheckRange and
            // FireValidationChanged so listeners see the new state.
            if (L2OrderFix == null || _price == null)
            {
                LimitHigh = LimitLow = 0;
                CheckRange();
                FireValidationChanged();
            }
            else
            {
                OrderType o = GetCurrentOrderType();
                IOrderSide side = L2OrderFix.Side;
                UpdateLimitsDelegate updateLimits;
                // A missing side or an unmapped direction skips the strategy and keeps the old
                // limits, but the range is still rechecked.
                if (side != null
                    && _updateLimitsStrategies.TryGetValue(side.Direction, out updateLimits)
                    && updateLimits != null)
                {
                    updateLimits(o);
                }
                CheckRange();
                FireValidationChanged();
            }
        }

        public override bool IsValid
        {
            // A soft range error counts as valid, so only hard errors make the control invalid.
            get { return RangeError is SoftStopLimitRangeError || base.IsValid; }
        }

        protected override void CheckRange()
        {
            var orderType = this.GetCurrentOrderType();

            if (_userManager == null)
            {
                return;
            }
            // Bet input at-quote prices skip the limits and are only compared in sign with the
            // market. Empty or unparsable text, or a NaN Value, is a hard error.
            if (_userManager.IsBetInputUser && orderType is OrderType_AtQuote)
            {
                Logger.Log(LogLevel.DiagnosticsOnly, string.Format("{0}.CheckRange - START", Name));

                double number;
                if ((EmptyIsError && string.IsNullOrEmpty(Text)) || double.IsNaN(Value) || !double.TryParse(Text, out number))
                {
                    RangeError = new RangeErrorDefault();
                }
                else
                {
                    int marketSign = 0;
                    if (_price != null && _price.L1 != null)
                    {
                        // A buy compares with BestBid and every other direction with BestAsk. For
                        // example, a buy with BestBid 1.5 and Value -2 gives a soft error. A
                        // market sign of 0, from no quote or a zero price, skips the sign test.
                        marketSign = Math.Sign(L2OrderFix.Side.Direction == TradeDirection.Buy ? _price.L1.BestBid : _price.L1.BestAsk);
                    }

                    if (marketSign != 0 && Math.Sign(Value) != marketSign)
                    {
                        RangeError = new SoftStopLimitRangeError("Booking price is opposite sign to current market price! Do you want to Proceed?");
                    }
                    else
                    {
                        RangeError = new NoRangeError();
                    }
                }
            }
            else if (orderType is OrderType_LimitOTC || orderType is OrderType_StopOTC)
            {
                // OTC limit and stop prices must lie within LimitLow and LimitHigh inclusive. For
                // example, a buy limit with BestAsk 100 has LimitHigh 100, so 101 fails and 99
                // passes. Bet input users get a soft error, all others a hard one.
                if (EmptyIsError && string.IsNullOrEmpty(Text))
                {
                    RangeError = new RangeErrorDefault();
                }
                else if (Value > LimitHigh || Value < LimitLow)
                {
                    if (_userManager.IsBetInputUser)
                    {
                        RangeError = new SoftStopLimitRangeError("Warning: Price/Direction Combination Incorrect. Do you wish to continue?");
                    }
                    else
                    {
                        RangeError = new RangeErrorDefault();
                    }
                }
                else
                {
                    RangeError = new NoRangeError();
                }
            }
            else
            {
                // Every other order type uses the base range rules.
                base.CheckRange();
            }

            Logger.Log(LogLevel.DiagnosticsOnly, string.Format("OTCPriceSelector.CheckRange   ToolTipError != NULL: {0}   Enabled: {1}   IsValid: {2}", ToolTipError != null, Enabled, IsValid));

            if (ToolTipError != null)
            {
                string sErrorMessage = String.Empty;

                // The message is built only when the control is enabled and invalid. Otherwise the
                // empty string clears the tooltip on each child control.
                if (Enabled && !IsValid)
                {
                    if (orderType == null && L2OrderFix.Instrument == null)
                        Logger.Log(LogLevel.ProgramError, @"OTCPriceSelector.L2OrderFix is Null, can't set Range tooltip");
                    sErrorMessage = new RangeErrorCalcStrategy().GetMessage(GetCurrentOrderType(), L2OrderFix.Side.Direction,
                        ZeroIsError, Value);
                }

                foreach (var control in Controls)
                {
                    ToolTipError.SetToolTip((Control)control, sErrorMessage);
                }        
            }
        }

        /// <summary>
        /// Returns the group type for a multiple order type, the plain type otherwise, and null
        /// when no order is set.
        /// </summary>
        private OrderType GetCurrentOrderType()
        {
            OrderType orderType = null;

            if (L2OrderFix != null && L2OrderFix.Type is MultipleOrderType)
            {
                orderType = (L2OrderFix.Type as MultipleOrderType).GroupType;
            }
            else
            {
                if (L2OrderFix != null)
                {
                    orderType = L2OrderFix.Type;
                }
            }
            return orderType;
        }

        /// <summary>
        /// With no direction, both limits are zero and the default is the mid-price. For example,
        /// bid 99 and ask 101 give a default of 100. With limits of zero, any non-zero OTC limit or
        /// stop price falls outside the range and gets the no-direction message.
        /// </summary>
        private void UpdateLimitsSideNeutral(OrderType o)
        {
            LimitHigh = LimitLow = 0;
            if (_price != null && _price.L1 != null)
            {
                DefaultValue = (_price.L1.BestBid + _price.L1.BestAsk)/2.0;
            }
            else
            {
                DefaultValue = 0;
            }
        }

        private void UpdateLimitsSideBuy(OrderType o)
        {
            // Without a quote, only the default is reset to zero and the previous limits stay.
            if (_price == null || _price.L1 == null)
            {
                Logger.LogDebug(string.Format("Price data is null in {0}.UpdateLimitsSideBuy", Name));
                DefaultValue = 0;
            }
            else
            {
                // A buy limit may be at most the ask and a buy stop at least the ask; int.MinValue
                // and int.MaxValue serve as open bounds. Other types allow zero up to
                // int.MaxValue, and the default is the ask.
                if (o is IOrderType_LimitPrice)
                {
                    LimitHigh = _price.L1.BestAsk;
                    LimitLow = int.MinValue;
                }
                else if (o is IOrderType_StopPrice)
                {
                    LimitHigh = int.MaxValue;
                    LimitLow = _price.L1.BestAsk;
                }
                else
                {
                    LimitHigh = int.MaxValue;
                    LimitLow = 0;
                }

                DefaultValue = _price.L1.BestAsk;
            }

        }

        private void UpdateLimitsSideSell(OrderType o)
        {
            if (_price == null || _price.L1 == null)
            {
                Logger.LogDebug(string.Format("Price data is null in {0}.UpdateLimitsSideSell", Name));
                DefaultValue = 0;
            }
            else
            {
                // Mirrors the buy strategy against the bid: a sell limit must be at least the bid
                // and a sell stop at most the bid. The default is the bid.
                if (o is IOrderType_LimitPrice)
                {
                    LimitHigh = int.MaxValue;
                    LimitLow = _price.L1.BestBid;
                }
                else if (o is IOrderType_StopPrice)
                {
                    LimitHigh = _price.L1.BestBid;
                    LimitLow = int.MinValue;
                }
                else
                {
                    LimitHigh = int.MaxValue;
                    LimitLow = 0;
                }

                DefaultValue = _price.L1.BestBid;
            }
        }

        /// <summary>
        /// Assigns through the base setter, so unlike the L2OrderFix override it does not call
        /// ResetInternalValue.
        /// </summary>
        public void SetOrder(L2Order_Fix order)
        {
            if (order != L2OrderFix)
            {
                base.L2OrderFix = order;
            }
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.None;
        }


        /// <summary>
        /// Turns the current order type, direction and value into a translated message. The zero
        /// check comes before any direction, and a direction not listed yields an empty message.
        /// </summary>
        private class RangeErrorCalcStrategy
        {
            public string GetMessage(OrderType orderType, TradeDirection direction, bool zeroIsError, double value)
            {
                var msg = String.Empty;

                // Exact equality, so only a value of exactly zero gets the not-zero message.
                if (zeroIsError && value == 0.0)
                {
                    msg = GetZeroIsErrorMessage();
                }
                else
                {
                    switch (direction)
                    {
                        case TradeDirection.Buy:
                            msg = GetErrorMsgBuy(orderType);
                            break;
                        case TradeDirection.Sell:
                        case TradeDirection.CloseTotalPosition:
                            msg = GetErrorMsgSell(orderType);
                            break;
                        case TradeDirection.NotSet:
                            msg = GetErrorMsgNeutral(orderType);
                            break;
                    }
                }

                return msg;
            }

            private string GetZeroIsErrorMessage()
            {
                var msg = Translator.Instance.GetWord("OTCPriceSelector_NotZero");
                return msg;
            }

            private static string GetErrorMsgBuy(OrderType o)
            {
                if (o is IOrderType_LimitPrice)
                    return Translator.Instance.GetWord("OTCPriceSelector_LimitLevelLowerBuyPrice");
                else if (o is IOrderType_StopPrice)
                    return Translator.Instance.GetWord("OTCPriceSelector_StopLevelGreaterBuyPrice");
                else
                    return String.Empty;
            }

            private static string GetErrorMsgNeutral(OrderType o)
            {
                return Translator.Instance.GetWord("OTCPriceSelector_NoDealDirection");
            }

            private static string GetErrorMsgSell(OrderType o)
            {
                if (o is IOrderType_LimitPrice)
                    return Translator.Instance.GetWord("OTCPriceSelector_LimitLevelGreaterSellPrice");
                else if (o is IOrderType_StopPrice)
                    return Translator.Instance.GetWord("OTCPriceSelector_StopLevelLowerSellPrice");
                else
                    return String.Empty;
            }

               
        }
    }
}
