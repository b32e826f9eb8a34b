/*
 * Tests the equities deal ticket through its window: filling in the ticket and placing an order,
 * the charges pop-up, cash-amount orders, the holding summary, account checks, the auction panel
 * and the corporate actions view. Open builds a host with automatic processing, shows it and hands
 * it a fresh order for the symbol. The tests then drive the named controls through Ui's FillIn,
 * Find and Pump. Tests that need the order server's reply wrap the final click in WaitForAnswer.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.TradeBook;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.DealTicket.CorporateActions;
using L2.CommonControls.Equities.Controls;
using L2.CommonControls.DealTicket.SharesCharges;
using L2.GeneralFunctionLibrary.EnumTypes;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The equities host in a window, given a new order for the instrument as its program gives it.</summary>
    public class EquitiesTests
    {
        /// <summary>
        /// The cast throws if the order manager returns an order that is not L2Order_Fix. The final
        /// Pump lets the host build and lay out the ticket for the order before the caller touches
        /// its controls.
        /// </summary>
        private static Form Open(string symbol, out L2Order_Fix order, bool considerationOrders = false)
        {
            var host = new DealTicketHostEquities { AutomaticOrderProcessing = true, Name = "host" };
            var window = new Form { AutoSize = true, Controls = { host } };
            window.Show();
            host.GlobalConsiderationOrders = considerationOrders;
            order = (L2Order_Fix)L2OrderManager.GetInstance(false).NewOrder(InstrumentDefinitionService.Instance.GetInstrument(symbol));
            host.L2OrderFix = order;
            Pump();
            return window;
        }

        /// <summary>Runs the action and pumps the window until the order server's answer has reached the order.</summary>
        private static void WaitForAnswer(L2Order order, Action action)
        {
            // The handler is attached before the action runs, so an answer raised during the click
            // itself is not missed. The event stays set once it is set.
            var answered = new ManualResetEventSlim();
            order.BaseOrderUpdateEvent += o => answered.Set();
            action();
            // Each Pump takes about 200 ms, so 250 rounds give the server up to about 50 seconds.
            for (int i = 0; i < 250 && !answered.IsSet; i++) Pump();
            Assert.True(answered.IsSet, "no answer from the order server");
        }

        /// <summary>Picks the side and the order type and types the size and the limit, as the user does.</summary>
        [Fact]
        public void ADmaLimitOrderFromTheHostReachesTheServerWithTheTicketsValues()
        {
            L2Order_Fix order;
            using (Form window = Open("VOD.CHI", out order))
            {
                FillIn(window, TradeDirection.Buy, "Limit", 100, 72.05);
                Find<ConfirmButton>(window, "proceedButton").PerformClick();
                var confirm = Application.OpenForms.OfType<DealConfirmForm>().Single();
                WaitForAnswer(order, () => Find<Button>(confirm, "buttonAccept").PerformClick());

                // The placed order is read back from the trade book by the id of the ticket's
                // order, not taken from the ticket itself.
                BaseOrder placed = TradeBook.Instance.Repository.GetOrder(((BaseOrder)order.BaseOrder).OrderId);
                // The values are compared as boxed objects, so the numbers are decimal literals: a
                // boxed int 100 would not equal a decimal 100.
                Assert.Equal(new object[] { "XYZ789", "VOD.CHI", TradeDirection.Buy, 100m, OrderType_Limit.Type, 72.05m },
                             new object[] { placed.Account, placed.Symbol, placed.Side.Direction, placed.Quantity, placed.OrderTypeId, placed.Price });
            }
        }

        [Fact]
        public void TheChargesPopUpShowsTheChargesComputedFromTheOrder()
        {
            L2Order_Fix order;
            using (Form window = Open("VOD.CHI", out order))
            {
                FillIn(window, TradeDirection.Buy, "Limit", 100, 72.05);
                SharesChargesForm charges = Find<DepositControl>(window, "depositControl").ChargesForm;
                // commission 8.00 and stamp duty 0.5% of 100 x 72.05
                Assert.Equal(44.02m, charges.ChargesGrid.TotalAmount);
                Label firstCharge = Find<FlowLayoutPanel>(charges.ChargesGrid, "flowLayoutPanel").Controls.OfType<Label>().First();

                // a new size is charged again once the user leaves it
                var size = Find<OrderVolumeSelector>(window, "orderVolumeSelector");
                size.Focus();
                size.Value = 200;
                Find<PriceSelector_WithLimit>(window, "orderLimitSelector").Focus();
                Pump();
                // Doubling the size doubles only the duty: 200 x 72.05 = 14,410 and 0.5% of it is
                // 72.05, plus the 8.00 commission gives 80.05. The first total traced the same way
                // is 7,205 x 0.5% = 36.025, shown as 36.02, plus 8.00 = 44.02.
                Assert.Equal(80.05m, charges.ChargesGrid.TotalAmount);
                // The grid rebuilds its labels on a recalculation rather than updating them, so
                // the label taken before is disposed.
                Assert.True(firstCharge.IsDisposed);
            }
        }

        [Fact]
        public void ACashAmountOrderGetsItsSizeFromTheEstimate()
        {
            L2Order_Fix order;
            // Passing true turns on consideration orders before the order is assigned, which is
            // what makes the cash-amount control appear.
            using (Form window = Open("VOD.CHI", out order, true))
            {
                // Size 0 leaves the quantity to be derived from the cash amount.
                FillIn(window, TradeDirection.Buy, "Limit", 0, 72.14);
                var consideration = Find<ConsiderationOrderControl>(window, "considerationCtl");
                Assert.True(consideration.Visible);
                Find<PriceSelector>(consideration, "priceSelector").Value = 1000;
                // The estimate arrives asynchronously, so the test pumps until a quantity appears,
                // for at most 100 rounds.
                for (int i = 0; i < 100 && order.Quantity == 0; i++) Pump();

                // 1000 / 72.14 is about 13.86 shares, and the expected 13 means the fraction is
                // dropped.
                Assert.Equal(13m, order.Quantity);
            }
        }

        [Fact]
        public void TheShareHoldingSummarySumsTheAccountsHoldingsOfTheInstrument()
        {
            L2Order_Fix order;
            using (Form window = Open("VOD.CHI", out order))
            {
                // The labels are read straight after Open, with nothing typed, so the summary
                // comes from the order's account alone.
                Assert.Equal("1500", Find<Label>(window, "labelQuantityData").Text);
                Assert.Equal("70.40", Find<Label>(window, "labelAveragePriceData").Text);
            }
        }

        [Fact]
        public void ANonPhysicalAccountIsRefusedOnTheSharesTicket()
        {
            L2Order_Fix order;
            using (Form window = Open("VOD.CHI", out order))
            {
                FillIn(window, TradeDirection.Buy, "Limit", 100, 72.05);
                Assert.True(Find<ConfirmButton>(window, "proceedButton").Enabled);

                // The account is swapped on the order itself, not picked in the selector. The
                // ticket has to react to the order's change.
                order.AccountProfile = AccountManager.Instance.SubAccounts.Single(a => a.Account == "ABC123");
                Pump();

                // The selector is marked invalid and the proceed button is disabled, so the order
                // cannot go on.
                Assert.False(Find<OrderAccountSelector>(window, "orderAccountSelector").IsValid);
                Assert.False(Find<ConfirmButton>(window, "proceedButton").Enabled);
            }
        }

        [Fact]
        public void TheAuctionPanelShowsTheMatchingPriceAndAuctionVolumeOfAnInstrumentInItsAuction()
        {
            var panel = new AuctionPanel();
            using (var window = new Form { Controls = { panel } })
            {
                window.Show();
                panel.Instrument = InstrumentDefinitionService.Instance.GetInstrument("BP.L");
                Pump();

                // Both labels are compared in one assertion: the matching price and the auction
                // volume, with a thousands separator.
                Assert.Equal(new[] { "480.20", "250,000" }, new[] { Find<PriceLabel>(window, "lblMatchingPrice").Text, Find<PriceLabel>(window, "lblAuction").Text });
            }
        }

        [Fact]
        public void TheCorporateActionsOfTheAccountAreListedAndOneIsChosen()
        {
            // The view is a form in its own right, so it is shown and disposed directly.
            using (var view = new CorporateActionsView { Account = "XYZ789" })
            {
                view.Show();
                Pump();
                var actions = Find<ComboBox>(view, "corporateActionsComboBox");
                Assert.Equal(3, actions.Items.Count);
                actions.SelectedIndex = 1;
                Find<GraphicsButton>(view, "btnOk").PerformClick();

                // Index 1 of the three listed actions becomes the current action only when OK is
                // clicked.
                Assert.Equal("Scrip Dividend", view.CurrentCorporateAction.DisplayName);
            }
        }
    }
}
