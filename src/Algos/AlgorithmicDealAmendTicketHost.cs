/*
 * Supplies an amend-mode version of the algorithmic deal ticket: a host subclass that locks most
 * selectors and labels the proceed button "Amend", and the controller that host creates.
 * CreateController builds a strategy service on the shared event aggregator, switches the
 * aggregator to Amend mode, and passes both, with the order service, to the amend controller. That
 * controller turns the chosen strategy type into the matching Amend order class, each built with
 * the strategy service.
 */
using L2.Business;
using L2.Business.Algos.AlgoOrders;
using L2.Business.Algos.Enumerations;
using L2.Business.Algos.StrategyService;

namespace L2.CommonControls.Algos
{
    public class AlgorithmicDealAmendTicketHost : AlgorithmicDealTicketHost
    {
        public AlgorithmicDealAmendTicketHost(IUserManager userManager) : base(userManager)
        {
            // The account, strategy and order type selectors are switched off together with the
            // direction selector below, so on this ticket only the remaining fields can be
            // changed.
            IsAccountSelectorEnabled = false;
            ProceedButtonLabelText = "Amend";
            ComboBoxStrategyEnabled = false;
            ComboBoxOrderTypeEnabled = false;
            
            DisableAlgoDirectionSelector();
            // The POA part of the action panel is hidden on this ticket.
            algorithmicActionPanel.HidePOA();
        }
      
        protected override AlgorithmicDealTicketHostController CreateController()
        {
            var algorithmicStrategyService = new AlgorithmicStrategyService(_eventAggregator);
            // The mode is set on the shared aggregator before the controller is constructed, so it
            // is already Amend when the controller receives that aggregator.
            _eventAggregator.ActionMode = EActionModes.Amend;
            AlgorithmicDealTicketHostController controller =
                new AlgorithmicDealAmendTickethostController(this, _eventAggregator, algorithmicStrategyService,
                    _algorithmicOrderService);
            return controller;
        }
    }

    public class AlgorithmicDealAmendTickethostController : AlgorithmicDealTicketHostController
    {
        public AlgorithmicDealAmendTickethostController(IAlgorithmicDealTicketHostView algorithmicDealTicketHostView,
            Business.Algos.EventAggregator.IAlgorithmicEventAggregator algorithmicEventAggregator,
            IAlgorithmicStrategyService algorithmicStrategyService,
            Business.Algos.OrderService.IAlgorithmicOrderService algorithmicOrderService) : base(
            algorithmicDealTicketHostView, algorithmicEventAggregator, algorithmicStrategyService
            , algorithmicOrderService)
        {
        }

        /// <summary>
        /// Returns null for None, an Amend order for each listed strategy, and throws for any other
        /// value, so a new strategy type needs its own case here or amending it fails.
        /// </summary>
        protected override L2AlgoOrderBase CreateOrderBasedOnStrategy(AlgorithmicStrategyType strategy)
        {
            L2AlgoOrderBase algoOrderBase = null;
            switch (strategy)
            {
                // No order is built for None; the caller receives null and must allow for it.
                case AlgorithmicStrategyType.None:
                    break;
                case AlgorithmicStrategyType.UbsVolumeWeightedAveragePrice:
                    // Each case passes the controller's strategy service into the order it
                    // creates, so every amend order works through the same service as the
                    // controller.
                    algoOrderBase = new UbsVolumeWeightedAveragePriceAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsTimeWeightedAveragePrice:
                    algoOrderBase = new UbsTimeWeightedAveragePriceAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsVolumeInLine:
                    algoOrderBase = new UbsVolumeInLineAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsVolumeWeightedAveragePrice:
                    algoOrderBase = new MsVolumeWeightedAveragePriceAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsTimeWeightedAveragePrice:
                    algoOrderBase = new MsTimeWeightedAveragePriceAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.MsTargetPov:
                    algoOrderBase = new MsTargetPovAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsSwoop:
                    algoOrderBase = new UbsSwoopAmendOrder(_algorithmicStrategyService);
                    break;
                case AlgorithmicStrategyType.UbsTap:
                    algoOrderBase = new UbsTapAmendOrder(_algorithmicStrategyService);
                    break;
                // Any strategy value without a case, including one added to the enumeration later,
                // ends here with an ArgumentOutOfRangeException.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(strategy));
            }
            return algoOrderBase;
        }
    }
}
