/*
 * Keeps an instrument search view in step with the selected instrument and its live market status.
 * Instrument changes from the event aggregator are written into a private model. The model's
 * change notifications then drive both the L1 price subscription and the view updates. L1 updates
 * arrive through a callback and are mapped to market status and tooltip values on the model. They
 * reach the view by the same notification path, so the view is only updated from the model's
 * PropertyChanged handler.
 */
using System;
using System.Collections.Generic;
using L2.Business;
using L2.Business.Pricing;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.Fid;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.TradeInput.EventAggregator;

namespace L2.CommonControls.TradeInput.InstrumentSearch
{
    internal class TradeInputInstrumentSearchController
    {

        #region Fields

        private readonly ITradeInputInstrumentSearchView _instrumentSearchView;
        private readonly TradeInputInstrumentSearchModel _instrumentSearchModel;
        private readonly ITradeInputEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IPriceHandlerL1 _priceHandlerL1;
        #endregion

        public TradeInputInstrumentSearchController(ITradeInputInstrumentSearchView instrumentSearchView, ITradeInputEventAggregator eventAggregator, ILogger logger)
        {
            _instrumentSearchView = instrumentSearchView;
            // The model is private to this controller, which both writes it and listens to its
            // notifications.
            _instrumentSearchModel = new TradeInputInstrumentSearchModel();
            _instrumentSearchModel.PropertyChanged += InstrumentSearchModelOnPropertyChanged;
            
            _eventAggregator = eventAggregator;
            _eventAggregator.InstrumentChanged += EventAggregatorOnInstrumentChanged;

            _logger = logger;

            // The callback delegate is bound to this instance, so price updates for symbols added
            // through this handler are routed to PriceHandlerL1Callback.
            _priceHandlerL1 = new PriceHandlerL1(new L1PriceUpdateDelegate(PriceHandlerL1Callback));

        }

        private void EventAggregatorOnInstrumentChanged(object sender, EventArgs args)
        {
            try
            {
				// remove previous instrument L1 price interest before switching to new instrument definition
                if (_instrumentSearchModel.InstrumentDefinition is { } instrumentDefinition)
                    _priceHandlerL1.RemoveInterest(instrumentDefinition.Symbol);

				// The model setter raises PropertyChanged synchronously, so failures while adding
				// the new L1 interest or updating the view are caught and logged by this handler's
				// catch. The old interest has to be removed before this assignment, because
				// afterwards the previous symbol is no longer held anywhere.
				_instrumentSearchModel.InstrumentDefinition = _eventAggregator.InstrumentDefinition;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private void InstrumentSearchModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Property names are matched as literal strings and must stay identical to those the
            // model passes to OnPropertyChanged. The model notifies on every set, even when the
            // value is unchanged, so re-setting the same definition adds the interest again.
            if (args.PropertyName == "InstrumentDefinition")
            {
                var instrumentDefinition = _instrumentSearchModel.InstrumentDefinition;
                // start L1 price subscription for new instrument definition with market status fid
                _priceHandlerL1.AddInterest(instrumentDefinition.Symbol, instrumentDefinition.SymbolSfx, new FidTag[] { FidTags.L1_CURRENT_MARKET_STATUS });
                _instrumentSearchView.UpdateSymbol(instrumentDefinition.Symbol);
            }
            else if (args.PropertyName == "MarketStatus")
            {
                _instrumentSearchView.UpdateMarketStatusImage(_instrumentSearchModel.MarketStatus);
            }
            else if (args.PropertyName == "MarketStatusTooltip")
            {
                _instrumentSearchView.UpdateMarketStatusTooltip(_instrumentSearchModel.MarketStatusTooltip);
            }
        }

        /// <summary>
        /// Called by priceHandlerL1 when price updates are received
        /// </summary>
        /// <param name="priceUpdates">latest price updates</param>
        private void PriceHandlerL1Callback(List<IPriceUpdateL1> priceUpdates)
        {
            // Each update is handled on its own; an exception in one is caught inside
            // UpdateMarketStatus, so later updates in the same batch are still processed.
            foreach (var update in priceUpdates)
            {
                UpdateMarketStatus(update);
            }
        }

        private void UpdateMarketStatus(IPriceUpdateL1 update)
        {
            try
            {
                var symbol = update.Symbol ?? string.Empty;
                // Statuses other than Pending, SnapshotReceived and Failed fall through every
                // branch and leave the model untouched.
                if (update.SubscriptionDetails == null)
                {
                    var errorMessage = string.Format("Subscription details should not be null. Could not update market status. Symbol = {0}", symbol);
                    _logger.Error(errorMessage);
                 }
                else if (update.SubscriptionDetails.Status == SubscriptionStatus.Pending)
                {
                    // Do nothing, wait for status to change
                }
                else if (update.SubscriptionDetails.Status == SubscriptionStatus.SnapshotReceived)
                {
                    if (update.L1 == null)
                    {
                        var statusMessage = update.SubscriptionDetails.StatusMessage ?? string.Empty;
                        var errorMessage = string.Format("L1 price data should not be null. Could not update market status. Symbol = {0}, StatusMessage = {1}", symbol, statusMessage);
                        _logger.Error(errorMessage);
                    }
                    else
                    {
                        // Two separate sets produce two notifications: the view gets the new
                        // status image first, then the tooltip is cleared. This removes, for
                        // example, a failure message left by an earlier Failed update.
                        _instrumentSearchModel.MarketStatus = update.L1.MarketStatus;
                        _instrumentSearchModel.MarketStatusTooltip = string.Empty;
                    }
                }
                else if (update.SubscriptionDetails.Status == SubscriptionStatus.Failed)
                {
                    var statusMessage = update.SubscriptionDetails.StatusMessage ?? string.Empty;
                    var errorMessage = string.Format("L1 price subscription failed. Could not update market status. Symbol = {0}, StatusMessage = {1}", symbol, statusMessage);
                    // Undefined, rather than the Unknown set by ConfigureMarketStatus, marks the
                    // failed state; the tooltip gives the user a short reason while the detailed
                    // message goes only to the log.
                    _instrumentSearchModel.MarketStatus = MarketStatus.Undefined;
                    _instrumentSearchModel.MarketStatusTooltip = "Failed to update market status.";
                    _logger.Error(errorMessage);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Resets the displayed status to Unknown with an empty tooltip and pushes both values to
        /// the view through the model notifications, without touching the L1 subscription.
        /// </summary>
        public void ConfigureMarketStatus()
        {
            try
            {
                _instrumentSearchModel.MarketStatus = MarketStatus.Unknown;
                _instrumentSearchModel.MarketStatusTooltip = string.Empty;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }
}
