/*
 * Exercises the order window with its positions section. Open creates the window through the
 * launcher plug-in interface on a symbol, shows it and expands the mini positions section, and
 * Positions snapshots the grid's lines. Tick checks a position's Selected box by driving the
 * DataGridView edit cycle and reports whether editing was allowed. Proceed clicks the proceed
 * button and blocks until the order raises BaseOrderUpdateEvent. Tests call FillIn for side, order
 * type and size, may tick a position and set the level, then check the order's position IDs, the
 * report title and the positions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Dordalix;
using L2.CommonControls.MiniPositions;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Launcher;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The order window with positions, opened as the launcher opens it on a symbol.</summary>
    public class DordalixTests
    {
        /// <summary>Opens the window on the symbol and shows its positions section, as the user does.</summary>
        private static DordalixForm Open(string symbol)
        {
            var plugin = new DordalixForm();
            ((IL2DotNetLauncherPlugin2)plugin).CreatePluginParams(symbol, string.Empty);
            plugin.Show();
            Pump();
            Find<SectionControl>(plugin, "sectionControlMiniPos").ExpandState = SectionControl.State.Expanded;
            Pump();
            return plugin;
        }

        private static MiniPositionsGridLine[] Positions(DordalixForm plugin)
        {
            // The array keeps grid order, which Tick uses as the row index.
            return Find<MiniPositionsGridDevExpress>(plugin, "miniPositionsGridDevExpress1").DataSource.ToArray();
        }

        /// <summary>Picks the side and the order type and types the size, as the user does.</summary>
        /// <summary>Ticks the position's box in the grid; false when the grid refuses to edit it.</summary>
        private static bool Tick(DordalixForm plugin, string dealId)
        {
            // Single requires exactly one DataGridView inside the grid control.
            var grid = Find<MiniPositionsGridDevExpress>(plugin, "miniPositionsGridDevExpress1").GridControl.Controls.OfType<DataGridView>().Single();
            // The row index comes from the data source order, so the grid must show lines in that
            // order.
            int row = Array.FindIndex(Positions(plugin), p => p.DealID == dealId);
            grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Selected").Index, row];
            // BeginEdit returns false for a cell that cannot enter edit mode, which is how a
            // locked position shows up here.
            if (!grid.BeginEdit(false)) return false;
            var cell = (IDataGridViewEditingCell)grid.CurrentCell;
            // Setting the formatted value, flagging it changed, marking the cell dirty and ending
            // the edit commits the tick to the bound line, as a mouse click would.
            cell.EditingCellFormattedValue = true;
            cell.EditingCellValueChanged = true;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Pump();
            return true;
        }

        /// <summary>Presses Proceed and waits until the order server's answer has reached the order.</summary>
        private static void Proceed(DordalixForm plugin)
        {
            var answered = new ManualResetEventSlim();
            // Subscribing before the click means a quick answer is not missed, and the event wait
            // works whichever thread raises the update.
            plugin.L2OrderFix.BaseOrderUpdateEvent += o => answered.Set();
            Find<ConfirmButton>(plugin, "proceedButton").PerformClick();
            // Five seconds without an update fails the test with this message.
            Assert.True(answered.Wait(5000), "no answer from the order server");
            Pump();
        }

        [Fact]
        public void TheWindowListsTheAccountsPositionsInTheSymbol()
        {
            using (var plugin = Open("VOD.L"))
            {
                Assert.Equal("Vodafone Group PLC", plugin.Text);
                Assert.Equal("ABC123", plugin.L2OrderFix.AccountProfile.Account);
                Assert.Equal(new[] { "DP101", "DP102" }, Positions(plugin).Select(p => p.DealID));
            }
        }

        [Fact]
        public void ATickedPositionGoesWithTheOrderAndTheDealClosesIt()
        {
            using (var plugin = Open("VOD.L"))
            {
                FillIn(plugin, TradeDirection.Sell, "At Quote", 100);
                Assert.True(Tick(plugin, "DP101"));
                // Ticking records the deal ID on the order straight away, before anything is sent.
                Assert.Equal(new[] { "DP101" }, plugin.L2OrderFix.ListOfPositionOrderIDs);
                Find<OTCPriceSelector>(plugin, "otcPriceSelector").Value = 72.10;
                Pump();

                Proceed(plugin);

                // The position IDs travel with the sent order.
                Assert.Equal(new[] { "DP101" }, ((BaseOrder)plugin.L2OrderFix.LastOrder).PositionIDs);
                Assert.Equal("Dealt", Find<OrderReportControl>(plugin, "orderReportControl1").SectionControl.TitleCenter);
                // Once the deal of 100 is done, the ticked position reads 400.
                Assert.Equal("400", Positions(plugin).Single(p => p.DealID == "DP101").Size);
            }
        }

        [Fact]
        public void APositionWithAStopIsLocked()
        {
            using (var plugin = Open("VOD.L"))
            {
                FillIn(plugin, TradeDirection.Sell, "At Quote", 100);
                MiniPositionsGridLine withStop = Positions(plugin).Single(p => p.DealID == "DP102");
                Assert.True(withStop.Locked);
                Assert.Equal("Locked by Stop/Limit", withStop.LockMessage);
                // The locked position refuses editing, so no ID is recorded.
                Assert.False(Tick(plugin, "DP102"));
                Assert.Empty(plugin.L2OrderFix.ListOfPositionOrderIDs);
            }
        }

        [Fact]
        public void AnOrderTheServerRejectsShowsRejectedInTheReport()
        {
            using (var plugin = Open("VOD.L"))
            {
                FillIn(plugin, TradeDirection.Sell, "Limit", 100);
                // A sell limit may be anywhere above the bid, which the next quote sets.
                PriceFeed.SetPrice("VOD.L", 72.10, 72.14);
                // 200 lies above the 72.10 bid just set, so the ticket passes it on and the
                // rejection comes from the order server.
                Find<OTCPriceSelector>(plugin, "otcPriceSelector").Value = 200;
                Pump();
                Proceed(plugin);

                Assert.Equal("Rejected", Find<OrderReportControl>(plugin, "orderReportControl1").SectionControl.TitleCenter);
            }
        }
    }
}
