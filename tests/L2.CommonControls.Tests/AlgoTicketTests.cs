/*
 * Puts the algorithmic deal ticket and its amend ticket in a window and works them as a user
 * would, through the side buttons, the size and price boxes, Proceed and the confirmation. The
 * results are checked in the state label and in the orders stored in
 * TradeBook.Instance.Repository. Open builds the window and then runs a load step that gives the
 * host its instrument or working order, and Deal fills in and sends a ticket. One test replaces
 * the host's order service, through a subclass that overrides CreateController, to force an answer
 * other than accepted.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Algos;
using L2.Business.Algos.AlgoOrders;
using L2.Business.Algos.OrderService;
using L2.Business.Algos.StrategyService;
using L2.Business.TradeBook;
using L2.CommonControls.Algos;
using L2.CommonControls.Algos.AlgoGraphicsButton;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The algorithmic order ticket and its amend, shown as the example shows them.</summary>
    public class AlgoTicketTests
    {
        private static Form Open(AlgorithmicDealTicketHost host, Action<AlgorithmicDealTicketHost> load)
        {
            // The host is added through a collection initializer. Show runs before load, so the
            // instrument or working order is set on a host that is already on screen.
            var window = new Form { AutoSize = true, Controls = { host } };
            window.Show();
            load(host);
            Pump();
            return window;
        }

        /// <summary>Picks the side, types size and price, presses Proceed and accepts the confirmation.</summary>
        private static void Deal(Form window, string side, decimal size, decimal price)
        {
            // A null side skips the side buttons. The amend ticket and the no-side test rely on
            // this.
            if (side != null) Find<GraphicsButton>(window, side).PerformClick();
            Find<NumericUpDown>(window, "numericUpDownSize").Value = size;
            Find<NumericUpDown>(window, "algorithmicPriceSelector").Value = price;
            Pump();
            Find<AlgorithmicGraphicsButtonView>(window, "algorithmicGraphicsButtonProceed").PerformClick();
            Pump();
            // The accept button is pressed only when the confirmation panel is visible, so the
            // same helper works whether or not the ticket asks for confirmation.
            if (Find<Panel>(window, "panelConfirm").Visible) Find<Button>(window, "buttonAccept").PerformClick();
            Pump();
        }

        private static string State(Form window)
        {
            return Find<Label>(window, "labelOrderState").Text;
        }

        [Fact]
        public void AVwapBuyFromTheTicketReachesTheServerWithTheTicketsSizeAndPriceAndShowsAccepted()
        {
            using (var window = Open(new AlgorithmicDealTicketHost(UserManager.Instance), h => h.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L")))
            {
                Deal(window, "buttonBuy", 1234, 72.12m);

                // The size 1234 is used only by this test, so Single finds exactly the order this
                // ticket sent.
                var sent = TradeBook.Instance.Repository.OrderPredicateGetList("VOD.L", o => o.Quantity == 1234).Single();
                // No strategy is picked on the ticket, so VWAP must be the one the ticket starts
                // with.
                Assert.Equal("UbsVolumeWeightedAveragePrice", sent.Strategy);
                Assert.Equal(72.12m, sent.Price);
                Assert.Equal(L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy, sent.Direction);
                Assert.Equal("Accepted", State(window));
            }
        }

        [Fact]
        public void TheAmendTicketLocksTheStrategyAndSendsTheStrategysAmendOfTheWorkingOrder()
        {
            using (var window = Open(new AlgorithmicDealAmendTicketHost(UserManager.Instance), h => h.WorkingOrder = TradeBook.Instance.Repository.GetOrder("ALG901")))
            {
                Assert.False(Find<ComboBox>(window, "comboBoxStrategy").Enabled);
                Assert.False(Find<ComboBox>(window, "comboBoxAccount").Enabled);
                Assert.Equal("UBS VWAP", Find<ComboBox>(window, "comboBoxStrategy").Text);
                Assert.Equal("Amend", Find<AlgorithmicGraphicsButtonView>(window, "algorithmicGraphicsButtonProceed").LabelText);

                // Side is null because an amend keeps the working order's side.
                Deal(window, null, 20000, 310.20m);

                BaseOrder amended = TradeBook.Instance.Repository.GetOrder("ALG901");
                Assert.Equal(310.20m, amended.Price);
                // In FIX, order status 5 means Replaced, so this shows the amend was applied to
                // ALG901 rather than sent as a new order.
                Assert.Equal("5", amended.currentOrderStatus);
                Assert.Equal("Accepted", State(window));
            }
        }

        [Fact]
        public void WithoutASideProceedSendsNothing()
        {
            using (var window = Open(new AlgorithmicDealTicketHost(UserManager.Instance), h => h.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L")))
            {
                Deal(window, null, 4321, 72.12m);

                Assert.Empty(TradeBook.Instance.Repository.OrderPredicateGetList("VOD.L", o => o.Quantity == 4321));
                // The state label stays empty, so no answer was ever shown.
                Assert.Equal(string.Empty, State(window));
            }
        }

        [Fact]
        public void AnEmptyPriceStepsFromTheBidForASellAndFromTheAskForABuy()
        {
            using (var window = Open(new AlgorithmicDealTicketHost(UserManager.Instance), h => h.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L")))
            {
                var price = Find<NumericUpDown>(window, "algorithmicPriceSelector");
                Find<GraphicsButton>(window, "buttonSell").PerformClick();
                // The price box starts empty. After Sell, one step up gives 72.11, stepped from
                // the bid.
                price.UpButton();
                Assert.Equal(72.11m, price.Value);

                Find<GraphicsButton>(window, "buttonBuy").PerformClick();
                // The box is reset to 0 so that the next step starts from an empty price and not
                // from 72.11. Stepping up for a Buy then gives 72.15, stepped from the ask.
                price.Value = 0;
                price.UpButton();
                Assert.Equal(72.15m, price.Value);
            }
        }

        /// <summary>An order service that answers every order as cancelled (FIX status 4).</summary>
        private class CancellingOrderService : IAlgorithmicOrderService
        {
            public event EventHandler<OrderStatusChangedEventArgs> OrderStatusChanged;

            public void SendOrder(L2AlgoOrderBase order)
            {
                // The answer is raised inside SendOrder, before it returns, with no reason text.
                OrderStatusChanged(this, new OrderStatusChangedEventArgs("4", null));
            }
        }

        private class CancellingHost : AlgorithmicDealTicketHost
        {
            public CancellingHost() : base(UserManager.Instance)
            {
            }

            protected override AlgorithmicDealTicketHostController CreateController()
            {
                // Keeps the host's event aggregator and the usual strategy service, so only the
                // order answers differ from the normal ticket.
                return new AlgorithmicDealTicketHostController(this, _eventAggregator, new AlgorithmicStrategyService(_eventAggregator), new CancellingOrderService());
            }
        }

        [Fact]
        public void AnAnswerOtherThanAcceptedShowsRejectedAndTheServersReasonShows()
        {
            // The cancelling service answers with status 4 and no reason, so the state is a bare
            // "Rejected".
            using (var window = Open(new CancellingHost(), h => h.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L")))
            {
                Deal(window, "buttonSell", 100, 72.10m);
                Assert.Equal("Rejected", State(window));
            }
            // The usual service gets a price of 200, outside VOD.L's limits, and its reason is
            // appended after "Rejected: ".
            using (var window = Open(new AlgorithmicDealTicketHost(UserManager.Instance), h => h.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L")))
            {
                Deal(window, "buttonSell", 100, 200m);
                Assert.Equal("Rejected: The level 200 is outside the instrument's limits", State(window));
            }
        }
    }
}
