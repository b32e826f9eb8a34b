using System;
using System.Collections.Generic;
using System.Globalization;
using L2.Business;
using L2.Business.AccountManagement.Accounts;
using L2.Business.BetSplits;
using L2.Business.OrderManager.Orders;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Fix;

namespace L2.CommonControls.BetSplits
{
    /// <summary>
    /// Places a position's splits with the order server, one split order each, and reports each
    /// answer: accepted (AuthWaiting) or rejected with the server's text. It also keeps the model's
    /// bid, offer and current level from the price feed and its client name from the account
    /// details. Must be disposed.
    /// </summary>
    public class BetSplitHandler : IBetSplitHandler
    {
        private const string RejectedStatus = "8";
        private readonly PositionDefinition _position;
        private readonly List<BetSplitOrder> _orders = new List<BetSplitOrder>();
        private PriceHandlerL1 _priceHandler;
        private BetSplitModel _model;

        public event ThreeParamsDelegate<EOrderState, string, string> OnOrderResponseEvent;

        public BetSplitHandler(PositionDefinition position)
        {
            _position = position;
        }

        public PositionDefinition Position
        {
            get { return _position; }
        }

        public BetSplitModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Sends one split order per split of the model; a position that is not an open one has
        /// nothing to split.
        /// </summary>
        public void PlaceOrders(PositionDefinition splitOrder)
        {
            var position = splitOrder as OpenPositionDefinition;
            if (position == null || _model.BetSplits == null)
            {
                return;
            }
            foreach (BetSplit split in _model.BetSplits)
            {
                var order = new BetSplitOrder(position, split);
                order.OnBusinessEvent += Order_OnBusinessEvent;
                _orders.Add(order);
                order.PlaceOrder();
            }
        }

        /// <summary>
        /// Handles incoming FIX business messages for the split orders.
        /// </summary>
        public void Order_OnBusinessEvent(FixMessage msg)
        {
            string status, text, clientOrderId;
            msg.TryGet(FixTag.ordStatus, out status);
            msg.TryGet(FixTag.clOrdID, out clientOrderId);
            msg.TryGet(FixTag.text, out text);
            ThreeParamsDelegate<EOrderState, string, string> handler = OnOrderResponseEvent;
            if (handler != null)
            {
                handler(status == RejectedStatus ? EOrderState.Rejected : EOrderState.AuthWaiting, text ?? string.Empty, clientOrderId);
            }
        }

        /// <summary>
        /// The model's bid, offer and current level (the closing side: the bid for a long position,
        /// the offer for a short one) follow the price feed, unscaled.
        /// </summary>
        public void SubscribePrices(string market, string symbol, string symbolSfx)
        {
            var position = _position as OpenPositionDefinition;
            bool isShare = position != null && position.IsShare;
            bool isLong = position == null || position.Direction != "-";
            _priceHandler = new PriceHandlerL1(prices =>
            {
                foreach (IPriceUpdateL1 price in prices)
                {
                    if (price.L1 == null || _model == null)
                    {
                        continue;
                    }
                    string bid = GetUnscaledPrice(price.L1.BestBid.ToString(CultureInfo.InvariantCulture), symbol, symbolSfx, isShare);
                    string ask = GetUnscaledPrice(price.L1.BestAsk.ToString(CultureInfo.InvariantCulture), symbol, symbolSfx, isShare);
                    _model.BidPx = bid;
                    _model.AskPx = ask;
                    _model.CurrentLevel = isLong ? bid : ask;
                }
            });
            _priceHandler.AddInterest(symbol, symbolSfx);
        }

        /// <summary>A level as shown turned into the level sent: times the instrument's scale factor.</summary>
        public string GetScaledPrice(string price, string symbol, string symbolSfx, bool isShare)
        {
            return Scale(price, symbol, isShare, true);
        }

        /// <summary>A level as sent turned into the level shown: over the instrument's scale factor.</summary>
        public string GetUnscaledPrice(string price, string symbol, string symbolSfx, bool isShare)
        {
            return Scale(price, symbol, isShare, false);
        }

        /// <summary>Text that is no number stays empty; a share is not scaled.</summary>
        private static string Scale(string price, string symbol, bool isShare, bool up)
        {
            decimal value;
            if (!decimal.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return string.Empty;
            }
            decimal factor = PriceSelector.ScaleFactorToApply(InstrumentDefinitionService.Instance.GetInstrument(symbol), isShare);
            return (up ? value * factor : value / factor).ToString(CultureInfo.InvariantCulture);
        }

        public void LookupAccountDetails(string account)
        {
            _model.ClientName = new AccountDetailsService().AccountLookup(account).ClientName;
        }

        public void Dispose()
        {
            if (_priceHandler != null)
            {
                _priceHandler.Dispose();
                _priceHandler = null;
            }
            foreach (BetSplitOrder order in _orders)
            {
                order.OnBusinessEvent -= Order_OnBusinessEvent;
                order.Dispose();
            }
            _orders.Clear();
        }
    }
}
