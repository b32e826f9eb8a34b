/*
 * Binds a depth strip to level-one price updates for one instrument. Setting Instrument moves the
 * price handler's interest from the old symbol to the new one. The handler then calls
 * PriceUpdateCallback, which moves itself onto the UI thread and keeps only updates for the
 * current symbol. For each of those it recomputes the red state, and once a snapshot has arrived
 * it applies the quotes and MarketStatus. When there is no entry assembly, no handler is created
 * and Instrument changes are ignored.
 */
using System.Collections.Generic;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Pricing;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using System.Reflection;

namespace L2.CommonControls.DepthYellowStrip;

public class DepthYellowStripL1 : DepthYellowStripBase
{
    private bool _disposed;
    private PriceHandlerL1 _priceHandler;
    /// <summary>
    /// Starts true, so the strip shows red until a matching update arrives that has a clear status
    /// and an unexpired exchange slot.
    /// </summary>
    private bool _redStrip = true;
    protected DepthYellowStripL1()
    {
        // The Instrument setter returns early under this same condition, so it never reaches a
        // handler that was never created.
        if (Assembly.GetEntryAssembly() != null)
        {
            _priceHandler = new PriceHandlerL1(PriceUpdateCallback);
        }
    }

    protected override bool RedStrip
    {
        get
        {
            return base.RedStrip || _redStrip;
        }
    }

    private void PriceUpdateCallback(List<IPriceUpdateL1> prices)
    {
        // Handler callbacks can arrive off the UI thread, so the same list is re-posted with
        // BeginInvoke and the control's properties are then set on its owning thread.
        if (InvokeRequired)
        {
            var callback= new L1PriceUpdateDelegate(PriceUpdateCallback);
            BeginInvoke(callback, prices);
            return;
        }

        if (prices == null)
        {
            return;
        }

        foreach (var price in prices)
        {
            if (price == null || price.SubscriptionDetails == null)
            {
                continue;
            }

            if (Instrument == null || Instrument.Symbol != price.Symbol)
            {
                continue;
            }

            // Every matching update recomputes the red state, so a later SnapshotReceived update
            // clears an earlier MidOrderNotReceived or Pending.
            _redStrip = (price.SubscriptionDetails.Status == SubscriptionStatus.MidOrderNotReceived || price.SubscriptionDetails.Status == SubscriptionStatus.Pending);

            // An expired exchange slot forces red whatever the subscription status is.
            if (price.IsExchangeSlotExpired)
            {
                _redStrip = true;
            }

            if (price.SubscriptionDetails.Status == SubscriptionStatus.MidOrderNotReceived)
            {
                if (Logger.IsDebugEnabled())
                {
                    Logger.Log(LogLevel.Diagnostic, "Cannot get L1 prices for " + price.Symbol + ", reason: " + price.SubscriptionDetails.StatusMessage);
                }
            }
            else if (price.SubscriptionDetails.Status == SubscriptionStatus.SnapshotReceived)
            {
                // Quotes and market status change only on SnapshotReceived. Other statuses affect
                // only the red state and, for MidOrderNotReceived, the debug log.
                ProcessPriceAndSizeUpdate(price, L2Order);

                if (price.L1.TradeAtLast)
                {
                    MarketStatus = MarketStatus.TRADE_AT_LAST;
                }
                else
                {
                    MarketStatus = price.L1.MarketStatus;
                }
            }
        }
    }

    public virtual void ProcessPriceAndSizeUpdate(IPriceUpdateL1 update, IL2Order l2Order_Fix)
    {
        if (update != null)
        {
            Ask = update.L1.BestAsk;
            Bid = update.L1.BestBid;
            AskVol = update.L1.BestAskVolume;
            BidVol = update.L1.BestBidVolume;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The flag makes sure the handler is released only once, while base disposal runs on every
        // call.
        if (!_disposed)
        {
            _disposed = true;
            if (_priceHandler != null)
            {
                _priceHandler.Dispose();
                _priceHandler = null;
            }
        }

        base.Dispose(disposing);
    }

    public override InstrumentDefinitionClass Instrument
    {
        get
        {
            return base.Instrument;
        }

        set
        {
            if (Assembly.GetEntryAssembly() == null)
            {
                return;
            }

            // Reassigning the same instrument returns before any subscription change, so interest
            // is not removed and then re-added.
            if (base.Instrument == value)
            {
                return;
            }

            if (base.Instrument != null)
            {
                _priceHandler.RemoveInterest(base.Instrument.Symbol);
            }

            base.Instrument = value;

            if (base.Instrument != null)
            {
                _priceHandler.AddInterest(base.Instrument.Symbol, base.Instrument.SymbolSfx);
            }
        }
    }
}
