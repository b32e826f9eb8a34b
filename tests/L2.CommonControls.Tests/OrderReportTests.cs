/*
 * Checks what OrderReportControl shows once the order server answers. Order builds a buy of the
 * FTSE.DFB instrument for an account, at quote unless another type is given. PlaceAndWait hosts
 * the report in a shown form, connects and expands it, places the order, waits for the update
 * event and then runs DoEvents. Tests cover a dealt order, an accepted working order stored in the
 * trade book, two rejection reasons, and a multiple order across three accounts whose summary
 * label is polled.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.Business.TradeBook;
using L2.GeneralFunctionLibrary.EnumTypes;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The order report follows what the order server answers for the connected order.</summary>
    public class OrderReportTests
    {
        private static L2Order_Fix Order(string account, decimal quantity, OrderType type = null)
        {
            var order = (L2Order_Fix)L2OrderManager.GetInstance(false).NewOrder(InstrumentDefinitionService.Instance.GetInstrument("FTSE.DFB"));
            // With no type given, the order goes at quote.
            order.Type = type ?? new OrderType_AtQuote(order.Instrument);
            order.Side.Direction = TradeDirection.Buy;
            order.Quantity = quantity;
            order.AccountProfile = new AccountDefinition(account, "C");
            return order;
        }

        /// <summary>Connects the order to a shown report, places it and waits until the report has shown the server's answer.</summary>
        private static Form PlaceAndWait(OrderReportControl report, L2Order_Fix order)
        {
            var form = new Form();
            form.Controls.Add(report);
            form.Show();
            report.ConnectOrder(order);
            report.SectionControl.ExpandState = SectionControl.State.Expanded;
            // Subscribed after the report, so once it has run the report's updates are queued.
            var answered = new System.Threading.ManualResetEventSlim();
            order.BaseOrderUpdateEvent += o => answered.Set();
            // With no ID passed, the reference comes from the order side, which the dealt test
            // expects to start with "ORD".
            order.PlaceOrderWithOptionalOrderId(null);
            Assert.True(answered.Wait(5000), "no answer from the order server");
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void AnOrderDealtAtQuoteShowsDealtWithItsLevelAndDetails()
        {
            var report = new OrderReportControl();
            using (PlaceAndWait(report, Order("ABC123", 2)))
            {
                Assert.Equal(EOrderState.Dealt, report.OrderState);
                Assert.Equal("Dealt", report.SectionControl.TitleCenter);
                Assert.Equal(SectionControl.State.Expanded, report.ExpandState);
                // Expanded height is 22 plus ExpansionSize; with an expansion of 150 the report
                // stands 172 high.
                Assert.Equal(22 + report.ExpansionSize, report.Height);
                Assert.Equal("8121.5", Find<Label>(report, "levelDataLbl").Text);
                Assert.Equal("FTSE 100 Cash", Find<Label>(report, "marketDataLbl").Text);
                Assert.Equal("At Quote", Find<Label>(report, "orderTypeDataLbl").Text);
                Assert.StartsWith("ORD", Find<Label>(report, "referenceDataLbl").Text);
            }
        }

        [Fact]
        public void AWorkingOrderIsAcceptedAndKeptInTheTradeBook()
        {
            var report = new OrderReportControl();
            // A limit at 8050 does not deal, so the server accepts the order as working, and the
            // report shows the limit as its level.
            var order = Order("ABC123", 3, new OrderType_LimitOTC(null) { LimitPrice = 8050 });
            using (PlaceAndWait(report, order))
            {
                Assert.Equal("Accepted", report.SectionControl.TitleCenter);
                Assert.Equal("8050", Find<Label>(report, "levelDataLbl").Text);
                // The trade book is looked up by the ID on the order's BaseOrder.
                var stored = TradeBook.Instance.Repository.GetOrder(((BaseOrder)order.BaseOrder).OrderId);
                Assert.Equal(8050, stored.Price);
            }
        }

        [Theory]
        [InlineData("NOPE99", 2, "Unknown account NOPE99")]
        [InlineData("ABC123", 0, "The quantity must be above zero")]
        public void ARejectedOrderShowsRejectedWithTheReason(string account, decimal quantity, string reason)
        {
            var report = new OrderReportControl();
            using (PlaceAndWait(report, Order(account, quantity)))
            {
                Assert.Equal("Rejected", report.SectionControl.TitleCenter);
                Label error = Find<Label>(report, "errorLabel");
                Assert.True(error.Visible);
                Assert.Equal(reason, error.Text);
            }
        }

        [Fact]
        public void AMultipleOrderShowsItsCountsAndTheRejectedAccounts()
        {
            var report = new OrderReportControl();
            // Three child orders, the last for an account the server does not know.
            var order = new MultipleOrder(new[] { Order("ABC123", 1), Order("DEF456", 1), Order("NOPE99", 1) });
            var form = new Form();
            form.Controls.Add(report);
            form.Show();
            using (form)
            {
                report.ConnectOrder(order);
                order.PlaceOrderWithOptionalOrderId(null);
                Label summary = Find<Label>(report, "lblSummary");
                var clock = Stopwatch.StartNew();
                while (summary.Text != "2 accepted, 0 pending, 1 rejected" && clock.ElapsedMilliseconds < 5000) Application.DoEvents();
                Assert.Equal("2 accepted, 0 pending, 1 rejected", summary.Text);
                // Each rejected child adds its account, a colon, the reason and a newline.
                Assert.Equal("NOPE99 : Unknown account NOPE99\n", Find<Label>(report, "lblRejects").Text);
            }
        }
    }
}
