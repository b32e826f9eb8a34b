/*
 * Drives the trade report windows end to end: fill in the ticket, press proceed, accept the
 * confirmation form, then read the booked order back from the trade book. AsUser changes one
 * attribute of the User element for the length of a test and restores it afterwards. Staff status
 * and features set this way decide which report control and order id are used. OpenReport shows
 * the report window before setting its instrument. Accept clicks the confirmation's proceed button
 * and waits for the server's answer. The amend test starts from an order already in the trade book
 * and checks that the amend is written back to it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.TradeBook;
using L2.CommonControls.DealTicket;
using L2.CommonControls.TradeReport;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The trade report plug-ins, opened as the launcher opens them.</summary>
    public class TradeReportTests
    {
        /// <summary>Runs the test with the user's attribute set, as the data file would set it.</summary>
        private static void AsUser(string attribute, string value, Action test)
        {
            var user = StandInData.Document.Root.Element("User");
            // A missing attribute reads as null. Setting null again in finally removes the
            // attribute, so the element is left as it was.
            string before = (string)user.Attribute(attribute);
            user.SetAttributeValue(attribute, value);
            try
            {
                test();
            }
            finally
            {
                user.SetAttributeValue(attribute, before);
            }
        }

        /// <summary>The report window on the instrument, as a search sets it.</summary>
        private static L2.CommonControls.TradeReport.TradeReport OpenReport(string symbol)
        {
            var window = new L2.CommonControls.TradeReport.TradeReport();
            window.Show();
            Pump();
            // The instrument is set only after the window is shown and pumped.
            window.Instrument = InstrumentDefinitionService.Instance.GetInstrument(symbol);
            Pump();
            return window;
        }

        /// <summary>Accepts the confirmation and waits until the order has the server's answer.</summary>
        private static BaseOrder Accept(L2Order_Fix order)
        {
            // Single requires exactly one open form named TRConfirmForm, so a confirmation left
            // over from another test makes this throw.
            Form confirm = Application.OpenForms.Cast<Form>().Single(f => f.Name == "TRConfirmForm");
            var proceed = Find<GraphicsButton>(confirm, "btnProceed");
            // Proceed is a GraphicsButton. It is clicked by invoking Control's protected
            // OnMouseClick with a left-button click at (1, 1).
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(proceed, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            // Until pumps up to 250 times, and each Pump sleeps 10 times 20 ms. That gives the
            // server about 50 seconds to answer before the assert fails.
            Assert.True(Until(() => order.BaseOrder != null));
            // The order is reread from the trade book by its id, so the asserts check what was
            // booked rather than the ticket's copy.
            return TradeBook.Instance.Repository.GetOrder(((BaseOrder)order.BaseOrder).OrderId);
        }

        [Theory]
        [InlineData(null, "ORD")]
        [InlineData("TradeCapture", "TC")]
        public void AStaffTradeReportReachesTheServerWithTheTicketsValues(string features, string idPrefix)
        {
            AsUser("features", features, () =>
            {
                using (var window = OpenReport("VOD.L"))
                {
                    L2Order_Fix order = ((ITradeReportInternalControl)Find<InternalTradeReportControl>(window, "InternalTradeReportControl")).Order;
                    Find<OrderSideSelector>(window, "orderSideSelector").Side = TradeDirection.Buy;
                    Find<VolumeSelector>(window, "sizeSelector").Value = 1000;
                    Find<LadderPriceSelector>(window, "ladderPriceSelector").Value = 72.12;
                    var counterparty = Find<ComboBox>(window, "counterpartyCombo");
                    // The counterparty list fills later. Waiting for more than three items shows
                    // it has arrived before CITI is picked by its text prefix.
                    Assert.True(Until(() => counterparty.Items.Count > 3));
                    counterparty.SelectedItem = counterparty.Items.Cast<object>().Single(p => p.ToString().StartsWith("CITI"));
                    var conditions = Find<ListBox>(window, "conditionsBox");
                    // The first two conditions are selected, and the booked order must carry BT
                    // and LC once each.
                    conditions.SetSelected(0, true);
                    conditions.SetSelected(1, true);
                    Find<ConfirmButton>(window, "btnProceed").PerformClick();

                    BaseOrder booked = Accept(order);

                    Assert.StartsWith(idPrefix, booked.OrderId);
                    Assert.Equal(new object[] { TradeDirection.Buy, 1000m, 72.12m, "CITI", "O", OrderType_InternalTradeReport.Type },
                                 new object[] { booked.Side.Direction, booked.Quantity, booked.Price, booked.Counterparty, booked.TradeType, booked.OrderTypeId });
                    // each condition once, however often the selection changed
                    Assert.Equal(new[] { "BT", "LC" }, booked.BargainConditions);
                }
            });
        }

        [Fact]
        public void AClientTradeReportReachesTheServerAsAClientTradeReport()
        {
            // For a non-staff user, the window holds a ClientTradeReportControl, and the order is
            // booked as a client trade report.
            AsUser("staff", "false", () =>
            {
                using (var window = OpenReport("VOD.L"))
                {
                    L2Order_Fix order = ((ITradeReportInternalControl)Find<ClientTradeReportControl>(window, "ClientTradeReportControl")).Order;
                    Find<OrderSideSelector>(window, "orderSideSelector").Side = TradeDirection.Sell;
                    Find<TROrderVolumeSelector>(window, "sizeSelector").Value = 500;
                    Find<LadderPriceSelector>(window, "ladderPriceSelector").Value = 72.10;
                    // The pump lets the ticket take in the size and price before proceed is
                    // pressed.
                    Pump();
                    Find<ConfirmButton>(window, "btnProceed").PerformClick();

                    BaseOrder booked = Accept(order);

                    Assert.Equal(new object[] { OrderType_ClientTradeReport.Type, TradeDirection.Sell, 500m, 72.10m },
                                 new object[] { booked.OrderTypeId, booked.Side.Direction, booked.Quantity, booked.Price });
                }
            });
        }

        [Fact]
        public void AmendingABookedReportsPriceSendsTheAmendAndUpdatesTheTradeBook()
        {
            // TR801 is read from the trade book and wrapped as an order by the order manager. It
            // reaches the amend window as its plug-in parameter before Show.
            var booked = L2OrderManager.GetInstance(true).NewOrder(TradeBook.Instance.Repository.GetOrder("TR801"));
            using (var window = new TradeReportAmend())
            {
                window.CreatePluginParams(new object[] { booked }, string.Empty);
                window.Show();
                Pump();
                // The booked counterparty stays shown after the list arrives.
                var counterparty = Find<ComboBox>(window, "counterpartyCombo");
                // A list longer than the requester's counterparty ids means the list has arrived.
                // The booked BARC must still be selected afterwards.
                Assert.True(Until(() => counterparty.Items.Count > L2.Business.PartyDetailsManagement.PartyDetailsRequester.Instance().CounterPartyIds.Count));
                Assert.Equal("BARC", ((L2.Business.PartyDetailsManagement.IPartyDetails)counterparty.SelectedItem).PartyId);
                var amend = Find<ConfirmButton>(window, "btnAmend");
                // Amend starts disabled and becomes enabled once the price is changed to 480.25.
                Assert.False(amend.Enabled);

                Find<LadderPriceSelector>(window, "ladderPriceSelector").Value = 480.25;
                Pump();
                Assert.True(amend.Enabled);
                amend.PerformClick();
                Form confirm = Application.OpenForms.Cast<Form>().Single(f => f is TRConfirmAmendForm);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Find<GraphicsButton>(confirm, "btnProceed"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                // Waits for TR801's status in the trade book to read "5". The stored order must
                // then have the new price, the booked quantity of 2000 and counterparty BARC.
                Assert.True(Until(() => TradeBook.Instance.Repository.GetOrder("TR801").currentOrderStatus == "5"));

                BaseOrder amended = TradeBook.Instance.Repository.GetOrder("TR801");
                Assert.Equal(new object[] { 480.25m, 2000m, "BARC" }, new object[] { amended.Price, amended.Quantity, ((OrderType_InternalTradeReport)((L2Order_Fix)booked).Type).PartyDetails.PartyId });
            }
        }
    }
}
