/*
 * Exercises the depth strip factory and the RSP depth control against in-process price, level 2
 * and instrument feeds. Each control is hosted on a shown form, and the message loop is pumped so
 * feed updates reach the labels and grids. Each test sets an instrument, checks which strip was
 * built and what it displays, and pushes a feed change where needed. It then raises a protected
 * double-click handler by reflection and captures the price, volume and direction the control
 * reports.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1.Tier;
using L2.CommonControls.DepthYellowStrip;
using L2.CommonControls.Grids;
using L2.CommonControls.RSP;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The yellow strips, the RSP depth and the price/size ladder on the stand-in feeds.</summary>
    public class YellowStripTests
    {
        /// <summary>
        /// Shows the control on a real form and pumps pending messages so handles exist and layout
        /// has run before anything is asserted. The caller disposes the returned form, which
        /// disposes the hosted control with it.
        /// </summary>
        private static Form Host(Control control)
        {
            var form = new Form { Width = 500, Height = 300 };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Calls the protected OnMouseDoubleClick through reflection, because the test cannot
        /// produce a real double-click. The args carry a click count of 2 at the given client
        /// coordinates.
        /// </summary>
        private static void DoubleClick(Control control, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, y, 0) });
        }

        [Fact]
        public void TheStripShowsTheBestPricesFollowsTheFeedAndADoubleClickOnTheBidSells()
        {
            var factory = new DepthYellowStripFactory();
            using (Host(factory))
            {
                // Setting Instrument is what makes the factory build a strip, and DoEvents lets it
                // be created and filled before the type check.
                factory.Instrument = InstrumentDefinitionService.Instance.GetInstrument("FTSE.DFB");
                Application.DoEvents();
                Assert.IsType<InternationalDepthYellowStrip>(factory.Strip);
                Label bid = Find<Label>(factory, "_lblBidPx");
                // The labels are expected with group separators and one decimal place, so 8120.5
                // reads "8,120.5".
                Assert.Equal("8,120.5", bid.Text);
                Assert.Equal("8,121.5", Find<Label>(factory, "_lblAskPx").Text);

                PriceFeed.SetPrice("FTSE.DFB", 8130.0, 8131.0);
                Application.DoEvents();
                Assert.Equal("8,130.0", bid.Text);

                object[] clicked = null;
                factory.OnDoubleClicked += (price, volume, direction) => clicked = new object[] { price, volume, direction };
                // Raises OnDoubleClick on the bid label itself. The handler should report a Sell
                // at the bid the feed just set, 8130.0, with volume 50.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bid, new object[] { EventArgs.Empty });
                Assert.Equal(new object[] { 8130.0, 50m, TradeDirection.Sell }, clicked);
                // Puts the feed back to its starting prices so other tests reading FTSE.DFB see
                // 8,120.5 and 8,121.5 again. This line only runs if every assertion above passes.
                PriceFeed.SetPrice("FTSE.DFB", 8120.5, 8121.5);
            }
        }

        [Fact]
        public void AQuoteBookStripShowsTheMarketMakersAtTheBestPriceAndFollowsTheLevel2Feed()
        {
            var factory = new DepthYellowStripFactory();
            using (Host(factory))
            {
                factory.Instrument = InstrumentDefinitionService.Instance.GetInstrument("TSCO.L");
                Application.DoEvents();
                Assert.IsType<QuoteBasedDepthYellowStrip>(factory.Strip);
                Label makers = Find<Label>(factory, "_lblBidMarket");
                // At the starting book two makers share the best bid, and the count label agrees
                // with the names.
                Assert.Equal("WINS, PEEL", makers.Text);
                Assert.Equal("2", Find<Label>(factory, "_lblBidCount").Text);

                // At 310.30 JPMS alone holds the best price, so the label shows only JPMS. Setting
                // it back to 310.10 with 3000, the level the RSP test expects, restores the
                // two-maker touch.
                Level2Feed.SetLevel("TSCO.L", true, "JPMS", 310.30, 3000);
                Application.DoEvents();
                Assert.Equal("JPMS", makers.Text);
                Level2Feed.SetLevel("TSCO.L", true, "JPMS", 310.10, 3000);
                Application.DoEvents();
                Assert.Equal("WINS, PEEL", makers.Text);
            }
        }

        [Fact]
        public void AnOrderLargerThanTheTouchIsPricedFromTheBookAndTheLadderListsTheTiers()
        {
            var factory = new DepthYellowStripFactory();
            using (Host(factory))
            {
                var instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L");
                // The order and its 10000 quantity are in place before Instrument is set, and
                // setting Instrument is what builds the strip.
                var order = (L2Order_Fix)Business.OrderManager.L2OrderManager.GetInstance(false).NewOrder(instrument);
                order.Quantity = 10000;
                factory.L2Order = order;
                factory.Instrument = instrument;
                Application.DoEvents();
                var strip = Assert.IsType<PriceAndSizeStrip>(factory.Strip);
                // These are the book-derived values for a 10000 order rather than top-of-book
                // prices.
                Assert.Equal(72.08, strip.Bid);
                Assert.Equal(17000m, strip.BidVol);
                Assert.Equal(72.16, strip.Ask);

                var ladder = Find<PriceAndSizeDepthPanel>(factory, "PriceAndSizeDepthPanel");
                var tiers = (BindingList<TierModel>)ladder.gridControl1.DataSource;
                // The ladder binds one TierModel per tier; two tiers are expected, with bid prices
                // falling.
                Assert.Equal(new[] { 72.08, 72.06 }, tiers.Select(t => t.BidPrice));
                Assert.Equal(new[] { 14000m, 39000m }, tiers.Select(t => t.AskSize));

                object[] clicked = null;
                ladder.OnDoubleClickedControl += (price, direction) => clicked = new object[] { price, direction };
                var grid = ladder.gridControl1.Controls.OfType<DataGridView>().Single();
                // Takes the display rectangle of the AskPriceScaled cell on row 1, the second
                // tier, and clicks just inside its corner. The expected result is a Buy at 72.18.
                var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "AskPriceScaled").Index, 1, false);
                DoubleClick(grid, cell.X + 2, cell.Y + 2);
                Assert.Equal(new object[] { 72.18, TradeDirection.Buy }, clicked);
            }
        }

        [Fact]
        public void RspDepthListsOneSidedEntriesAndADoubleClickOnABidGivesItsPriceAndVolume()
        {
            var depth = new RSPLevel2DepthDex();
            using (Host(depth))
            {
                depth.Instrument = InstrumentDefinitionService.Instance.GetInstrument("TSCO.L");
                Application.DoEvents();
                // Entries are split across the left and right grids, so joining the two gives all
                // three makers.
                var rows = ((BindingList<RSPDisplayEntry>)depth.gridControlLeft.DataSource)
                    .Concat((BindingList<RSPDisplayEntry>)depth.gridControlRight.DataSource).ToList();
                Assert.Equal(new[] { "JPMS", "PEEL", "WINS" }, rows.Select(r => r.OrderID));
                // Volumes read as two sizes in thousands joined by x, so JPMS's 3000 bid with
                // nothing opposite shows "3x0".
                Assert.Equal("3x0", rows[0].Volume);
                Assert.Equal("2x1.5", rows[2].Volume);

                object[] clicked = null;
                depth.OnDoubleClickedControl += (price, volume, direction) => clicked = new object[] { price, volume, direction };
                var grid = depth.gridControlLeft.Controls.OfType<DataGridView>().Single();
                int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "BidPx").Index;
                // Raises the grid's cell double-click on row 0 of the BidPx column, JPMS's entry.
                // It should report 310.10, 3000 and Buy.
                typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, 0, 2, 2, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                Assert.Equal(new object[] { 310.10, 3000m, TradeDirection.Buy }, clicked);
            }
        }
    }
}
