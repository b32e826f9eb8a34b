/*
 * Tests drive the bet-input and futures deal-ticket hosts the way a user does. Open puts a host in
 * a shown form with automatic order processing on and hands it an order. StackTwice and
 * ProceedTheStack then take a bet-input order through the Stacker and its cap-check confirmation.
 * The tests check the stacked sizes, the final order states or the refusal text, the back-dated
 * time written into the order, and the fields of the futures order the server receives.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.CommonControls.BetInput;
using L2.CommonControls.BetInput.Stacker;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary.EnumTypes;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The bet-input host and the Stacker it stacks orders in; the futures host.</summary>
    public class BetInputTests
    {
        private static Form Open(DealTicketHostControl host, L2Order_Fix order)
        {
            host.AutomaticOrderProcessing = true;
            // The host goes into a form that is shown before the order is assigned, so the order
            // reaches a host whose controls already exist.
            var window = new Form { AutoSize = true, Controls = { host } };
            window.Show();
            host.L2OrderFix = order;
            Pump();
            return window;
        }

        /// <summary>Picks the side and the order type and types the size, as the user does.</summary>
        private static DataGridView StackerRows(Form stacker)
        {
            // The grid is the only DataGridView inside the control named gridControl1; Single
            // throws if there are none or several, which fails the test.
            return Find<Control>(stacker, "gridControl1").Controls.OfType<DataGridView>().Single();
        }

        /// <summary>Stacks the bet-input ticket's order twice, with the two sizes, and returns the Stacker.</summary>
        private static Form StackTwice(Form window, decimal firstSize, decimal secondSize)
        {
            FillIn(window, TradeDirection.Buy, "At Quote", firstSize);
            // Both stacked orders use this same price, so the two Stacker rows differ only in
            // size.
            Find<OTCPriceSelector>(window, "otcPriceSelector").Value = 8121.5;
            Pump();
            Find<GraphicsButton>(window, "_btnStack").PerformClick();
            Find<OrderVolumeSelector>(window, "orderVolumeSelector").Value = secondSize;
            Find<OTCPriceSelector>(window, "otcPriceSelector").Value = 8121.5;
            Pump();
            Find<GraphicsButton>(window, "_btnStack").PerformClick();
            Pump();
            // Exactly one Stacker form must be open after the second stack; Single throws
            // otherwise.
            return Application.OpenForms.OfType<Stacker>().Single();
        }

        private static Form ProceedTheStack(Form stacker)
        {
            Find<GraphicsButton>(stacker, "btnProceed").PerformClick();
            Pump();
            // The cap-check confirmation comes from Stacker.Factory, not from the open forms. It
            // is returned so the caller can read its grid and label and dispose it.
            var confirm = (Form)Stacker.Factory.GetStackerConfirmCapCheck();
            Find<GraphicsButton>(confirm, "btnProceed").PerformClick();
            return confirm;
        }

        [Fact]
        public void ABetInputOrderStackedTwiceGivesTwoRowsAndProceedSendsBothAfterTheCapCheck()
        {
            var instrument = InstrumentDefinitionService.Instance.GetInstrument("FTSE.DFB");
            var order = new L2Order_BetInput(instrument) { AccountProfile = AccountManager.Instance.SubAccounts.Single(a => a.Account == "ABC123") };
            using (Form window = Open(new DealTicketHostBetInput(), order))
            {
                Form stacker = StackTwice(window, 2, 3);
                // Rows keep the order they were stacked in, so sizes 2 then 3 read back as "2",
                // "3".
                Assert.Equal(new[] { "2", "3" }, StackerRows(stacker).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Size"].Value.ToString()));

                Form confirm = ProceedTheStack(stacker);
                var states = Find<DataGridView>(confirm, "gridOrders");
                // Until waits for every row to reach Dealt, so the assertion below only runs once
                // the answers are in.
                Until(() => states.Rows.Cast<DataGridViewRow>().All(r => "Dealt".Equals(r.Cells["State"].Value)));

                Assert.All(states.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("Dealt", r.Cells["State"].Value));
                confirm.Dispose();
            }
        }

        [Fact]
        public void AStackAboveTheCapIsRefusedWithTheServersTextAndNotSent()
        {
            var instrument = InstrumentDefinitionService.Instance.GetInstrument("FTSE.DFB");
            var order = new L2Order_BetInput(instrument) { AccountProfile = AccountManager.Instance.SubAccounts.Single(a => a.Account == "ABC123") };
            using (Form window = Open(new DealTicketHostBetInput(), order))
            {
                // Sizes 10 and 10 are expected to break the account's cap, while 2 and 3 in the
                // test above pass it.
                Form stacker = StackTwice(window, 10, 10);
                Form confirm = ProceedTheStack(stacker);
                var message = Find<Label>(confirm, "labelMessage");
                // The refusal text starts with "Refused" and carries the server's reason, which is
                // checked next; no row may have been dealt.
                Until(() => message.Text.StartsWith("Refused"));

                Assert.Contains("Cap exceeded on account ABC123", message.Text);
                Assert.All(Find<DataGridView>(confirm, "gridOrders").Rows.Cast<DataGridViewRow>(), r => Assert.NotEqual("Dealt", r.Cells["State"].Value));
                confirm.Dispose();
            }
        }

        [Fact]
        public void ABackDatedTradeCarriesTheChosenLocalDateAndTime()
        {
            var order = new L2Order_BetInput(InstrumentDefinitionService.Instance.GetInstrument("FTSE.DFB"));
            var picker = new DateAndTimePicker();
            var box = new L2CheckBox();
            using (var window = new Form { Controls = { picker, box, new L2Label() } })
            {
                window.Show();
                var view = new BackDatedView(picker, box, window.Controls.OfType<L2Label>().Single(), new BackDatedTradesViewController());
                view.SetOrder(order);
                // Ticking the box turns back-dating on. The chosen day and the typed "1430" then
                // combine into 14:30 local time on that day.
                box.Checked = true;
                ((DateTimePicker)picker.Controls.Find("dateSelector", true)[0]).Value = new DateTime(2026, 12, 11);
                ((MaskedTextBox)picker.Controls.Find("timeSelector", true)[0]).Text = "1430";
                Pump();

                Assert.Equal(new DateTime(2026, 12, 11, 14, 30, 0, DateTimeKind.Local), order.BackdatedDateAndTime);
            }
        }

        [Fact]
        public void AFuturesOrderFromTheFuturesHostReachesTheServer()
        {
            // The order comes from the order manager, not a constructor; it is cast to L2Order_Fix
            // for Open and to L2Order_Future for ClientTrade.
            var order = (L2Order_Fix)L2OrderManager.GetInstance(false).NewOrder(InstrumentDefinitionService.Instance.GetInstrument("FFI.Z26"));
            using (Form window = Open(new DealTicketHostFutures(), order))
            {
                // The sample user is no internal user, so a new order is a client trade.
                Assert.True(Find<CheckBox>(window, "checkClientTrade").Checked);
                Assert.True(((L2Order_Future)order).ClientTrade);
                FillIn(window, TradeDirection.Buy, "Limit", 3);
                Find<PriceSelector_WithLimit>(window, "orderLimitSelector").Value = 8130;
                Pump();
                Find<ConfirmButton>(window, "proceedButton").PerformClick();
                var answered = false;
                // The handler is attached before Accept is pressed, so the update that answers the
                // acceptance is not missed.
                order.BaseOrderUpdateEvent += o => answered = true;
                Find<Button>(Application.OpenForms.OfType<DealConfirmForm>().Single(), "buttonAccept").PerformClick();
                Until(() => answered);

                BaseOrder placed = (BaseOrder)order.BaseOrder;
                // Account, symbol, size 3 and limit 8130 on the placed order must match what the
                // ticket was given.
                Assert.Equal(new object[] { "ABC123", "FFI.Z26", 3m, 8130m }, new object[] { placed.Account, placed.Symbol, placed.Quantity, placed.Price });
            }
        }
    }
}
