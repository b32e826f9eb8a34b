/*
 * Carries an algorithmic deal ticket from submission to the order report shown on its host view.
 * Proceed puts a new AlgorithmicTrade on the shared aggregator. If confirmation is disabled, it
 * marks the deal accepted at once; otherwise it shows a confirmation on the view. When the
 * aggregator raises DealAcceptedChanged, the accepted trade goes to the virtual factory, which
 * returns a strategy-specific order. The trade's fields are copied onto that order, and the order
 * is sent through the order service. The order service's OrderStatusChanged is mapped to Accepted
 * or Rejected on the view. Closing the view detaches the view handlers and the order-service
 * handler.
 */
using System;

using L2.Business.Algos;
using L2.Business.Algos.AlgoOrders;
using L2.Business.Algos.Enumerations;
using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.OrderService;
using L2.Business.Algos.StrategyService;
using L2.Business.Algos.Trade;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;

using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.Algos
{
    public class AlgorithmicDealTicketHostController
    {
        /// <summary>
        /// These fields are protected so that subclasses overriding CreateOrderBasedOnStrategy can
        /// use them; every order the factory builds receives the strategy service.
        /// </summary>
        protected readonly IAlgorithmicDealTicketHostView _algorithmicDealTicketHostView;
        protected readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        protected readonly IAlgorithmicStrategyService _algorithmicStrategyService;
        protected readonly IAlgorithmicOrderService _algorithmicOrderService;
        /// <summary>
        /// When true, Proceed skips the confirmation step and OnDealAcceptedChanged no longer hides
        /// it.
        /// </summary>
        private bool _disableDealConfirmation;
        private bool _propogateExpansionChange;
        private bool _automaticOrderProcessing;
        private string _defaultAccount;

        public AlgorithmicDealTicketHostController(IAlgorithmicDealTicketHostView algorithmicDealTicketHostView, IAlgorithmicEventAggregator algorithmicEventAggregator, IAlgorithmicStrategyService algorithmicStrategyService, IAlgorithmicOrderService algorithmicOrderService)
        {
            _algorithmicDealTicketHostView = algorithmicDealTicketHostView;
            _algorithmicDealTicketHostView.ViewLoaded += AlgorithmicDealTicketHostViewOnViewLoaded;
            _algorithmicDealTicketHostView.ViewClosed += AlgorithmicDealTicketHostViewOnViewClosed;
            _algorithmicEventAggregator = algorithmicEventAggregator;
            _algorithmicEventAggregator.DealAcceptedChanged += AlgorithmicEventAggregatorOnDealAcceptedChanged;
            _algorithmicStrategyService = algorithmicStrategyService;
            _algorithmicOrderService = algorithmicOrderService;
            _algorithmicOrderService.OrderStatusChanged += AlgorithmicOrderServiceOnOrderStatusChanged;
        }

        /// <summary>
        /// Once this runs, order status reports no longer update the view, and a later load will
        /// not clear the report state.
        /// </summary>
        private void AlgorithmicDealTicketHostViewOnViewClosed(object sender, EventArgs eventArgs)
        {
            _algorithmicDealTicketHostView.ViewLoaded -= AlgorithmicDealTicketHostViewOnViewLoaded;
            _algorithmicDealTicketHostView.ViewClosed -= AlgorithmicDealTicketHostViewOnViewClosed;
            _algorithmicOrderService.OrderStatusChanged -= AlgorithmicOrderServiceOnOrderStatusChanged;
        }

        private void AlgorithmicDealTicketHostViewOnViewLoaded(object sender, EventArgs eventArgs)
        {
            // Clears any order report left on the view when it loads.
            _algorithmicDealTicketHostView.SetOrderReportState(EOrderState.NoReport, string.Empty);
        }

        private void AlgorithmicEventAggregatorOnDealAcceptedChanged(object sender, EventArgs eventArgs)
        {
            OnDealAcceptedChanged();
        }

        /// <summary>
        /// Returns null only for None, which the caller logs instead of sending; any strategy
        /// value without a case throws, so a new enum member needs a case here or in an override.
        /// </summary>
        protected virtual L2AlgoOrderBase CreateOrderBasedOnStrategy(AlgorithmicStrategyType strategy)
        {
            L2AlgoOrderBase order;

            switch (strategy)
            {
                case AlgorithmicStrategyType.UbsVolumeWeightedAveragePrice:
                    order = new UbsVolumeWeightedAveragePriceOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsTimeWeightedAveragePrice:
                    order = new UbsTimeWeightedAveragePriceOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsVolumeInLine:
                    order = new UbsVolumeInLineOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsVolumeWeightedAveragePrice:
                    order = new MsVolumeWeightedAveragePriceOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsTimeWeightedAveragePrice:
                    order = new MsTimeWeightedAveragePriceOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsTargetPov:
                    order = new MsTargetPovOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsSwoop:
                    order = new UbsSwoopOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsTap:
                    order = new UbsTapOrder(this._algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.None:
                    order = null;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("strategy");
            }

            return order;
        }

        private void OnDealAcceptedChanged()
        {
            // The confirmation is hidden only when confirmation is enabled, because only then does
            // Proceed show it.
            if (!_disableDealConfirmation)
            {
                _algorithmicDealTicketHostView.HideDealConfirm();
            }

            // This handler also runs when IsDealAccepted is false; in that case it only hides the
            // confirmation and builds no order.
            if (!_algorithmicEventAggregator.IsDealAccepted) return;

            // The trade is read from the aggregator, which is where Proceed stored it.
            AlgorithmicTrade trade = _algorithmicEventAggregator.AlgorithmicTrade;

            L2AlgoOrderBase order = this.CreateOrderBasedOnStrategy(trade.Strategy);
            if (order != null)
            {
                this.CreateAlgoOrder(order, trade);
            }
            else
            {
                // Reached only for AlgorithmicStrategyType.None, since the factory throws for any
                // value it has no case for.
                Logger.LogError("Unknown Algorithmic Strategy");
            }
        }

        private void CreateAlgoOrder(L2AlgoOrderBase algorithmicOrder, AlgorithmicTrade algorithmicTrade)
        {
            algorithmicOrder.Direction = algorithmicTrade.Direction;
            algorithmicOrder.OrderType = algorithmicTrade.OrderType;
            // A missing size or price is sent as zero; for example, a null Size becomes 0.0m.
            algorithmicOrder.Size = algorithmicTrade.Size.HasValue ? algorithmicTrade.Size.Value : 0.0m;
            algorithmicOrder.Price = algorithmicTrade.Price.HasValue ? algorithmicTrade.Price.Value : 0.0m;
            algorithmicOrder.Instrument = algorithmicTrade.Instrument;
            algorithmicOrder.Bid = algorithmicTrade.Bid;
            algorithmicOrder.Ask = algorithmicTrade.Ask;
            // The selected identifier, open override and POA come from the aggregator, not from
            // the trade.
            algorithmicOrder.SelectedIdentifier = _algorithmicEventAggregator.SelectedIdentifier;
            algorithmicOrder.PopulateGeneratedModel(algorithmicTrade);
            algorithmicOrder.OriginalClientOrderId = algorithmicTrade.OriginalClientOrderId;
            algorithmicOrder.IsOpenOverride = this._algorithmicEventAggregator.IsOpenOverride;
            algorithmicOrder.POA = this._algorithmicEventAggregator.POA;
            algorithmicOrder.CommissionOverrideParams = algorithmicTrade.CommissionOverrideParams;
            // Setting NoReport first clears any earlier report text. Sent is then set before
            // SendOrder, so a status report raised during or after sending replaces Sent rather
            // than being overwritten by it.
            _algorithmicDealTicketHostView.SetOrderReportState(EOrderState.NoReport, string.Empty);
            _algorithmicDealTicketHostView.SetOrderReportState(EOrderState.Sent, string.Empty);
            _algorithmicOrderService.SendOrder(algorithmicOrder);
        }

        /// <summary>
        /// New, partly or wholly filled and replaced (FIX "0", "1", "2", "5") show as Accepted;
        /// every other status shows as Rejected.
        /// </summary>
        private void AlgorithmicOrderServiceOnOrderStatusChanged(object sender, OrderStatusChangedEventArgs orderStatusChangedEventArgs)
        {
            // Rejected is the default, so a status of "8", or a null one, shows as Rejected, while
            // "2" shows as Accepted.
            EOrderState eOrderState = EOrderState.Rejected;
            if (Array.IndexOf(new[] { "0", "1", "2", "5" }, orderStatusChangedEventArgs.OrderStatus) >= 0)
            {
                eOrderState = EOrderState.Accepted;
            }

            // The rejection reason is passed even for Accepted states.
            _algorithmicDealTicketHostView.SetOrderReportState(eOrderState, orderStatusChangedEventArgs.RejectionReason);
        }

        /// <summary>
        /// Read when Proceed runs and again when acceptance changes, so changing it between the two
        /// calls changes the behaviour.
        /// </summary>
        public bool DisableDealConfirmation
        {
            get { return _disableDealConfirmation; }
            set { _disableDealConfirmation = value; }
        }

        public bool PropogateExpansionChange
        {
            get { return _propogateExpansionChange; }
            set { _propogateExpansionChange = value; }
        }

        public bool AutomaticOrderProcessing
        {
            get { return _automaticOrderProcessing; }
            set { _automaticOrderProcessing = value; }
        }

        public string DefaultAccount
        {
            get { return _defaultAccount; }
            set { _defaultAccount = value; }
        }

        /// <summary>
        /// Always replaces the aggregator's trade with a newly constructed AlgorithmicTrade before
        /// acceptance.
        /// </summary>
        public void Proceed()
        {
            AlgorithmicTrade algorithmicTrade = new AlgorithmicTrade();
            _algorithmicEventAggregator.AlgorithmicTrade = algorithmicTrade;

            if (_disableDealConfirmation)
            {
                _algorithmicEventAggregator.IsDealAccepted = true;
            }
            else
            {
                _algorithmicDealTicketHostView.ShowDealConfirm();
            }
        }

        /// <summary>
        /// Cancelling is handed entirely to the view.
        /// </summary>
        public void Cancel()
        {
            _algorithmicDealTicketHostView.Cancel();
        }
    }
}
