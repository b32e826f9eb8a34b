/*
 * Tracks the best bid and ask for one instrument through an L1 price handler and derives a default
 * order price from the trade side. Assigning a different Instrument moves the handler's interest
 * from the old symbol to the new one, and creates the handler on first use. The handler's callback
 * copies each non-failed update into the shared bid, ask and last-update fields. It raises
 * OrderPricesUpdated for each such update and PricingReady once per batch. Dispose, Unsubscribe
 * and Nullify act on that same handler and those same fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Fid;
using L2.GeneralFunctionLibrary.Logger;
using SubscriptionStatus = L2.Business.Pricing.Common.SubscriptionStatus;

namespace L2.CommonControls.TradeReport
{
    internal class SimplePricing
    {
        private InstrumentDefinitionClass _instrument;
        private double _bid;
        private double _ask;
        private TradeDirection _side;

        public InstrumentDefinitionClass Instrument
        {
            get => _instrument;
            set
            {
                if (value != _instrument)
                {
                    // SetupPricing runs before the field is assigned, so inside it Instrument
                    // still returns the previous instrument, whose symbol is removed before the
                    // new one is added.
                    SetupPricing(value);
                    _instrument = value;
                }
            }
        }

        public TradeDirection Side
        {
            get => _side;
            set => _side = value;
        }

        public double Bid => _bid;

        public double Ask => _ask;

        /// <summary>
        /// Midpoint of the quote: bid 99.5 and ask 100.5 give 100.0. Before any update arrives both
        /// fields are 0, so this is 0 too.
        /// </summary>
        public double InstrumentAveragePrice => (Ask + Bid) / 2;

        public double InstrumentDefaultPrice
        {
            get
            {
                // Buying is priced at the ask and selling at the bid; any other side falls back to
                // the midpoint.
                switch (Side)
                {
                    case TradeDirection.Buy:
                        return Ask;
                    case TradeDirection.Sell:
                        return Bid;
                    default:
                        return InstrumentAveragePrice;
                }
            }
        }

        public IPriceUpdateL1 OrderPrices
        {
            get
            {
                return _lastPriceUpdate;
            }
        }

        public event MethodInvoker PricingReady;
        public event MethodInvoker OrderPricesUpdated;

        private IPriceHandlerL1 _priceHandler = null;
        private IPriceUpdateL1 _lastPriceUpdate = null;

        private readonly string LOG_PREFIX = "SimplePricing: ";

        public SimplePricing()
        {
        }

        public void Dispose()
        {
            _priceHandler?.Dispose();
        }

        private void SetupPricing(InstrumentDefinitionClass value)
        {
            try
            {
                if (_priceHandler == null)
                {
                    // On the first subscription there is no earlier interest to drop, which is why
                    // removal sits in the else branch.
                    _priceHandler = new PriceHandlerL1(L1PriceUpdateCallback);
                }
                else if (Instrument != null)
                {
                    _priceHandler.RemoveInterest(Instrument.Symbol);
                }

                if (value != null)
                {
                    // Only the Ask and Bid fields are requested, which is all ProcessPriceUpdate
                    // reads.
                    _priceHandler.AddInterest(value.Symbol, value.SymbolSfx, new[] { FidTag.Ask, FidTag.Bid });
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the Instrument setter still stores the new
                // instrument even if subscribing failed.
                Logger.LogCritical($"{LOG_PREFIX}SetupPricing error : {e.Message}");
            }
        }

        private void L1PriceUpdateCallback(List<IPriceUpdateL1> prices)
        {
            foreach (var priceUpdate in prices)
            {
                // A failed subscription is skipped and leaves the previous bid and ask in place;
                // PricingReady still fires after the loop, even when every update in the batch
                // failed.
                if (priceUpdate.SubscriptionDetails.Status == SubscriptionStatus.Failed)
                {
                    Logger.LogError($"{LOG_PREFIX}Price sub failed for : {priceUpdate.Symbol ?? "null"}");
                    continue;
                }

                // When a batch holds several valid updates, the last one processed determines Bid,
                // Ask and OrderPrices.
                ProcessPriceUpdate(priceUpdate);
            }

            PricingReady?.Invoke();
        }

        private void ProcessPriceUpdate(IPriceUpdateL1 update)
        {
            this._ask = update.L1.BestAsk;
            this._bid = update.L1.BestBid;
            _lastPriceUpdate = update;
            OrderPricesUpdated?.Invoke();
        }

        internal void Nullify()
        {
            // Only the two prices are zeroed; the subscription and _lastPriceUpdate are kept, so
            // OrderPrices still returns the last update until the next callback.
            _bid = 0;
            _ask = 0;
        }

        internal void Unsubscribe()
        {
            if (_instrument != null)
            {
                // _instrument is kept, and the Instrument setter ignores an equal value, so
                // assigning the same instrument again does not subscribe again.
                _priceHandler.RemoveInterest(_instrument.Symbol);
            }
        }
    }
}
