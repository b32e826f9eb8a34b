/*
 * Tests the OTC amend window on working orders taken from the trade book. WorkingOrder wraps a
 * stored order as an L2Order_OTC through L2OrderManager, and Open hands it to the window through
 * the plug-in interface and shows it. WaitForAnswer subscribes to the order's update event, runs
 * the action and waits up to five seconds, so each test can check the report title and the trade
 * book after the server has answered. Tests cover the initial level and size, an accepted amend, a
 * level the ticket refuses, and a delete.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.TradeBook;
using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary.Launcher;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The OTC working-order amend window, opened as the launcher opens it on a working order of the trade book.</summary>
    public class OTCWorkingAmendTests
    {
        private static L2Order_OTC WorkingOrder(string orderId)
        {
            // The cast throws InvalidCastException if NewOrder returns any other order type.
            return (L2Order_OTC)L2OrderManager.GetInstance(true).NewOrder(TradeBook.Instance.Repository.GetOrder(orderId));
        }

        private static OTCWorkingAmend Open(L2Order_OTC order)
        {
            var plugin = new OTCWorkingAmend();
            ((IL2DotNetLauncherPlugin2)plugin).CreatePluginParams(order, string.Empty);
            plugin.Show();
            Application.DoEvents();
            Application.DoEvents();
            return plugin;
        }

        /// <summary>Runs the action and waits until the order server's answer has reached the order.</summary>
        private static void WaitForAnswer(L2Order order, Action action)
        {
            var answered = new ManualResetEventSlim();
            // The handler is attached before the action runs, so an answer that comes at once is
            // not missed.
            order.BaseOrderUpdateEvent += o => answered.Set();
            action();
            Assert.True(answered.Wait(5000), "no answer from the order server");
            Application.DoEvents();
        }

        [Fact]
        public void TheWorkingOrderShowsItsLevelAndSizeInTheTicket()
        {
            using (var plugin = Open(WorkingOrder("ORD901")))
            {
                // ORD901 opens with its stored level 8000 and size 10, and the ticket is ready to
                // proceed.
                Assert.Equal(8000, Find<OTCPriceSelector>(plugin, "otcPriceSelector").Value);
                Assert.Equal("10", Find<OrderVolumeSelector>(plugin, "orderVolumeSelector").Text);
                Assert.True(Find<ConfirmButton>(plugin, "proceedButton").Enabled);
            }
        }

        [Fact]
        public void ProceedWithANewLevelSendsAnAmendThatTheServerAcceptsAndTheReportShows()
        {
            var order = WorkingOrder("ORD901");
            using (var plugin = Open(order))
            {
                Find<OTCPriceSelector>(plugin, "otcPriceSelector").Value = 8050;
                // A size typed as one keystroke is taken.
                var size = Find<OrderVolumeSelector>(plugin, "orderVolumeSelector");
                size.Focus();
                size.Text = "6";
                Find<ConfirmButton>(plugin, "proceedButton").PerformClick();
                // Proceed opens a confirm form, and Single requires exactly one; its Accept button
                // is what sends the amend.
                var confirm = Application.OpenForms.OfType<DealConfirmForm>().Single();
                WaitForAnswer(order, () => Find<Button>(confirm, "buttonAccept").PerformClick());

                Assert.Equal("Accepted", Find<OrderReportControl>(plugin, "orderReportControl").SectionControl.TitleCenter);
                // The trade book holds the amended level and size once the server has accepted
                // them.
                Assert.Equal(8050, TradeBook.Instance.Repository.GetOrder("ORD901").Price);
                Assert.Equal(6, TradeBook.Instance.Repository.GetOrder("ORD901").Quantity);
            }
        }

        [Fact]
        public void ABuyLevelAboveTheOfferKeepsTheTicketInvalid()
        {
            using (var plugin = Open(WorkingOrder("ORD901")))
            {
                var level = Find<OTCPriceSelector>(plugin, "otcPriceSelector");
                // ORD901 is a buy, so a level of 8200, above the offer, fails validation and
                // proceed stays disabled.
                level.Value = 8200;
                Application.DoEvents();

                Assert.False(level.IsValid);
                Assert.False(Find<ConfirmButton>(plugin, "proceedButton").Enabled);
            }
        }

        [Fact]
        public void DeleteSendsADeleteThatTheServerCancels()
        {
            var order = WorkingOrder("ORD903");
            // The delete mode is set before Open, so the window shows its delete button.
            order.ActionMode = EActionModes.Delete;
            using (var plugin = Open(order))
            {
                var delete = Find<GraphicsButton>(plugin, "deleteButton");
                Assert.True(delete.Visible);
                // The user answers OK to "Are you sure?".
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (sender, e) =>
                {
                    // Any modal form is answered OK, not only the question.
                    Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (question != null) question.DialogResult = DialogResult.OK;
                };
                answer.Start();
                // The timer answers the question while the click waits inside it, and the server's
                // cancel then sets the event.
                WaitForAnswer(order, delete.PerformClick);
                answer.Stop();

                Assert.Equal("Cancelled", Find<OrderReportControl>(plugin, "orderReportControl").SectionControl.TitleCenter);
                // A cancelled order is gone from the trade book.
                Assert.Null(TradeBook.Instance.Repository.GetOrder("ORD903"));
            }
        }
    }
}
