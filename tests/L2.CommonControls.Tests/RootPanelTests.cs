/*
 * Drives the mini deal window through its setup calls and simulated mouse input, then checks the
 * panels, ticket and orders it produces. Open builds a RootPanel for a store instrument, hosts it
 * in a shown Form and pumps messages so the panels are built before they are inspected. Every test
 * disposes that form with using. Panel picks the single direct child of a given type. Click
 * invokes Control's protected click handlers by reflection, so no real mouse is needed. Tests that
 * change shared state, namely the one-click configuration or the User element's attributes,
 * restore it in finally so later tests see the defaults.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.DealTicket;
using L2.CommonControls.MiniInstrument.Panels;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The mini deal window, opened as the launcher opens it on an instrument of the store.</summary>
    public class RootPanelTests
    {
        /// <summary>
        /// The steps must run in this order: PluginParam is built from the instrument before
        /// InitialiseControlsOnLoad, and the panel is in the form's Controls before Show. The five
        /// DoEvents passes let queued messages run before the caller reads any control. The root
        /// comes back through out because the caller's using needs the Form.
        /// </summary>
        private static Form Open(string symbol, out RootPanel root)
        {
            root = new RootPanel { UniqueID = Guid.NewGuid().ToString() };
            root.PluginParam = root.CreatePluginParams(InstrumentDefinitionService.Instance.GetInstrument(symbol), string.Empty);
            root.InitialiseControlsOnLoad();
            var window = new Form { AutoSize = true, Controls = { root } };
            window.Show();
            for (int i = 0; i < 5; i++) Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Single throws if the root has no control of type T among its direct children, or more
        /// than one. So every lookup also asserts that the panel appears exactly once.
        /// </summary>
        private static T Panel<T>(RootPanel root) where T : Control
        {
            return root.Controls.OfType<T>().Single();
        }

        /// <summary>Clicks (or double-clicks) a price bar as the mouse would.</summary>
        private static void Click(Control bar, string handler)
        {
            // OnClick and OnDoubleClick are protected on Control, hence the NonPublic instance
            // lookup. Invoking one raises the Click or DoubleClick event on the bar without screen
            // coordinates. The DoEvents afterwards lets messages posted by the handlers run before
            // the asserts.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        [Fact]
        public void AnFXPairShowsTheFXTitleAndTouchPanelsWithTheFeedsPrices()
        {
            RootPanel root;
            // GBPUSD is an FX pair, so the root is expected to hold the FX title, the FX touch
            // panel and exactly one FXDealTicket.
            using (Open("GBPUSD", out root))
            {
                Assert.Equal("GBP/USD", Find<Label>(Panel<FXTitlePanel>(root), "Definition").Text);
                var touch = Panel<FXTouchPanel>(root);
                // AmountText is parsed with the invariant culture, so 1.2712 compares the same
                // whatever the machine's decimal separator. The buy bar shows 1.2712 and the sell
                // bar 1.2710.
                Assert.Equal(1.2712, double.Parse(Find<PriceBarSide>(touch, "priceBarSideBuy").AmountText, CultureInfo.InvariantCulture));
                Assert.Equal(1.2710, double.Parse(Find<PriceBarSide>(touch, "priceBarSideSell").AmountText, CultureInfo.InvariantCulture));
                Assert.Single(root.Controls.OfType<FXDealTicket>());
            }
        }

        [Fact]
        public void OneClickMarketOnTheBuyBarSendsAMarketOrderThatTheServerFills()
        {
            RootPanel root;
            using (Open("GBPUSD", out root))
            {
                var touch = Panel<FXTouchPanel>(root);
                var strip = touch.Controls.OfType<FXOneClickDealing>().Single();
                try
                {
                    // One-click mode is set to Market through the launcher configuration call, and
                    // DoEvents lets the strip react before Qty is typed. The finally block sets it
                    // back to an empty value so other tests open with one-click off.
                    root.ConfigurationOptions.InformLauncherOfConfigChange("FXOneClick", "Market");
                    Application.DoEvents();
                    Find<OrderVolumeSelector>(strip, "Qty").Value = 10000;
                    var answered = new ManualResetEventSlim();
                    // The handler is attached before the click, so an answer that arrives early is
                    // not lost. ManualResetEventSlim stays set once signalled, so Wait returns at
                    // once if the answer came first.
                    strip.FixOrder.BaseOrderUpdateEvent += o => answered.Set();

                    Click(Find<PriceBarSide>(touch, "priceBarSideBuy"), "OnClick");

                    // Waits at most 5000 ms. If it times out, the message names the missing answer
                    // rather than failing later on a null order.
                    Assert.True(answered.Wait(5000), "no answer from the order server");
                    var dealt = (BaseOrder)strip.FixOrder.BaseOrder;
                    // The booked order must have status "2" and the market order type. Its price
                    // must be the 1.2712 shown on the buy bar, and its quantity the 10000 typed
                    // into Qty.
                    Assert.Equal("2", dealt.currentOrderStatus);
                    Assert.Equal(L2.Business.OrderManager.OrderType_Market.Type, dealt.OrderTypeId);
                    Assert.Equal(1.2712m, dealt.Price);
                    Assert.Equal(10000, dealt.Quantity);
                }
                finally
                {
                    root.ConfigurationOptions.InformLauncherOfConfigChange("FXOneClick", "");
                }
            }
        }

        [Fact]
        public void WithOneClickOffADoubleClickStagesALimitAtTheBestPriceOnTheDealTicket()
        {
            RootPanel root;
            using (Open("FTSE.DFB", out root))
            {
                // FTSE.DFB opens the OTC panels. With one-click left off, a double-click on the
                // sell bar stages an order instead of dealing: the ticket's price selector takes
                // the bar's 8120.5 and the order type becomes Limit.
                Click(Find<PriceBarSide>(Panel<OTCTouchPanel>(root), "priceBarSideSell"), "OnDoubleClick");

                var ticket = Panel<OTCDealTicket>(root);
                Assert.Equal(8120.5, Find<OTCPriceSelector>(ticket, "otcPriceSelector").Value);
                Assert.Equal("Limit", Find<ComboBox>(ticket, "orderTypeSelector").Text);
            }
        }

        [Fact]
        public void ALimitedRiskAccountGetsALockedGuaranteedStop()
        {
            // The User element is shared by every test, so the attributes are changed here and put
            // back in finally. Passing null removes limitedRisk, and staff is set back to true.
            var user = StandInData.Document.Root.Element("User");
            user.SetAttributeValue("limitedRisk", "true");
            // a staff user may still choose
            user.SetAttributeValue("staff", "false");
            try
            {
                RootPanel root;
                using (Open("FTSE.DFB", out root))
                {
                    // The combo sits inside the ticket's single OTCStopType control. For a
                    // limited-risk, non-staff user it must have StopType_G selected and be
                    // disabled.
                    var stopType = Find<OTCStopTypeComboBox>(Panel<OTCDealTicket>(root).Controls.OfType<OTCStopType>().Single(), "cbStopType");
                    Assert.Equal(OTCStopTypeComboBox.StopType_G, stopType.SelectedItem);
                    Assert.False(stopType.Enabled);
                }
            }
            finally
            {
                user.SetAttributeValue("limitedRisk", null);
                user.SetAttributeValue("staff", "true");
            }
        }

        [Fact]
        public void SettingTheInstrumentAgainKeepsOneOneClickStrip()
        {
            RootPanel root;
            using (Open("GBPUSD", out root))
            {
                var touch = Panel<FXTouchPanel>(root);
                // Assigning the same instrument runs the setter again. The assertion checks that
                // this does not add a second FXOneClickDealing strip.
                touch.Instrument = touch.Instrument;

                Assert.Single(touch.Controls.OfType<FXOneClickDealing>());
            }
        }
    }
}
