/*
 * Tests the exposure hedge blotter as ExposureHedgeService broadcasts advised hedge orders. The
 * static constructor points the dbLocation setting at a fresh temporary folder before any blotter
 * opens, and deletes that folder when the process exits. Rows move between the pending grid and
 * the other grid as updates of different priority arrive. Until waits for a row to appear, and
 * Settle lets a test check that an update left no trace. The last test closes one blotter and
 * opens another to see rows come back from the store.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business.Hedging;
using L2.CommonControls.Hedging;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The hedge-from-exposure blotter: the gateway's broadcasts merged by priority, rejects, and its SQLite store.</summary>
    public class HedgingTests
    {
        static HedgingTests()
        {
            // The store goes to a new temporary folder, through the database location override.
            string folder = Path.Combine(Path.GetTempPath(), "hedging-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // The attribute lives in the shared data document, so every blotter opened later in
            // the process uses this folder.
            StandInData.Document.Root.Element("Config").SetAttributeValue("dbLocation", folder);
            // Deletes the folder with everything the store wrote into it.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(folder, true);
        }

        /// <summary>Opens the blotter as the example does.</summary>
        private static ExposureHedgeViewDex Open()
        {
            var view = (ExposureHedgeViewDex)Launcher.Program.CreateControl("ExposureHedgeViewDex", null);
            view.Show();
            Pump();
            return view;
        }

        /// <summary>The row of the grid ("gridPending" or "gridOther") that shows the exposure, or null.</summary>
        private static DataGridViewRow Row(Form view, string grid, string exposureId)
        {
            // The cell value is cast to string, and the result is null when no row matches, which
            // both the waits and Assert.Null rely on.
            return Find<DataGridView>(view, grid).Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["ExposureId"].Value == exposureId);
        }

        private static AdvisedHedgeOrderUpdateBroadcastEventArgs Advised(string exposureId, string status)
        {
            // Every advised broadcast carries the same symbol, side 1, size 2500, price, account
            // HEDGE01 and fixed sending time, so only the ID and status differ between calls.
            return new AdvisedHedgeOrderUpdateBroadcastEventArgs
            {
                ExposureId = exposureId, OrderStatus = status, Symbol = "VOD.L", Side = 1, Size = 2500m, Price = "72.10",
                Account = "HEDGE01", AssetClass = "Equity", SendingTime = new DateTime(2026, 12, 11, 10, 0, 0)
            };
        }

        /// <summary>Broadcasts a marker row and waits for it, so that every earlier broadcast has been applied.</summary>
        private static void Settle(Form view, string marker)
        {
            // The marker is pending, so it lands in gridPending, where Until looks for it.
            ExposureHedgeService.Instance.Broadcast(Advised(marker, "PENDING"));
            Until(() => Row(view, "gridPending", marker) != null);
        }

        [Fact]
        public void AnAdvisedHedgeIsPendingAndOnlyAnUpdateOfHigherPriorityReplacesIt()
        {
            var view = Open();
            ExposureHedgeService.Instance.Broadcast(Advised("EXP901", "PENDING"));
            Until(() => Row(view, "gridPending", "EXP901") != null);
            Assert.Equal("VOD.L", Row(view, "gridPending", "EXP901").Cells["Symbol"].Value);

            // The trade book's fill outranks the gateway: the row leaves the pending grid.
            view.Model.AddOrUpdateRow(new ExposureHedgeDataRowUpdate("EXP901") { UpdatePriority = ExposureHedgeUpdatePriority.Tradebook, Status = "FILLED" });
            // The FILLED row moves to gridOther.
            Until(() => Row(view, "gridOther", "EXP901") != null);
            Assert.Null(Row(view, "gridPending", "EXP901"));

            // A later gateway update ranks lower and changes nothing.
            ExposureHedgeService.Instance.Broadcast(Advised("EXP901", "PENDING"));
            Settle(view, "EXP902");
            // The row is still absent from pending and still FILLED: the lower-ranked gateway
            // update was dropped.
            Assert.Null(Row(view, "gridPending", "EXP901"));
            Assert.Equal("FILLED", Row(view, "gridOther", "EXP901").Cells["Status"].Value);
            view.Close();
        }

        [Fact]
        public void ARejectForAHedgeNotYetArrivedIsAppliedWhenItArrives()
        {
            var view = Open();
            // This broadcast carries only the lock and reject fields, with no status or symbol,
            // and comes before any row for EXP911 exists.
            ExposureHedgeService.Instance.Broadcast(new AdvisedHedgeOrderUpdateBroadcastEventArgs
            {
                ExposureId = "EXP911", LockedOrRejectedBy = "dealer7", Reason = "Exposure closed", SendingTime = new DateTime(2026, 12, 11, 10, 5, 0)
            });
            Settle(view, "EXP912");
            // The reject alone makes no row.
            Assert.Null(Row(view, "gridOther", "EXP911"));

            // When the advised hedge arrives, the held reject is applied to it: the row goes
            // straight to gridOther as REJECTED and keeps the symbol from the later broadcast.
            ExposureHedgeService.Instance.Broadcast(Advised("EXP911", "PENDING"));
            Until(() => Row(view, "gridOther", "EXP911") != null);
            var row = Row(view, "gridOther", "EXP911");
            Assert.Null(Row(view, "gridPending", "EXP911"));
            Assert.Equal("REJECTED", row.Cells["Status"].Value);
            Assert.Equal("dealer7", row.Cells["LockedBy"].Value);
            Assert.Equal("Exposure closed", row.Cells["Reason"].Value);
            Assert.Equal("VOD.L", row.Cells["Symbol"].Value);
            view.Close();
        }

        [Fact]
        public void TheHedgesStoredWhenTheBlotterClosesComeBackInTheNextOne()
        {
            var view = Open();
            ExposureHedgeService.Instance.Broadcast(Advised("EXP921", "PENDING"));
            Until(() => Row(view, "gridPending", "EXP921") != null);
            // Closing this blotter is what writes its rows to the store.
            view.Close();

            view = Open();
            // Right after Open the row is already there, with no wait, because it is read back
            // from the store.
            var row = Row(view, "gridPending", "EXP921");
            Assert.NotNull(row);
            Assert.Equal("HEDGE01", row.Cells["Account"].Value);
            Assert.Equal(1, row.Cells["Side"].Value);
            Assert.Equal(2500m, row.Cells["Size"].Value);
            Assert.Equal(new DateTime(2026, 12, 11, 10, 0, 0), row.Cells["SendingTime"].Value);
            // The stored values keep their types: side as int, size as decimal, time as DateTime,
            // and priority as the int of ExposureHedgeGateway.
            Assert.Equal((int)ExposureHedgeUpdatePriority.ExposureHedgeGateway, row.Cells["UpdatePriority"].Value);
            view.Close();
        }
    }
}
