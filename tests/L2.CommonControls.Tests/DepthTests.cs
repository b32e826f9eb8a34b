/*
 * Drives the equity depth panel in a shown form: Open builds the panel, points it at an instrument
 * and returns the window for the test to dispose. The tests read the bid grid's DataTable back to
 * check prices, volumes and the highlight column. DragOwnOrder replays a press, a drag-over and a
 * drop on that grid through Control's non-public event raisers, while a timer answers the amend
 * confirmation box. The tests change shared state: a feed level, the order ORD902 and the user's
 * compliance attribute. The first two restore it only when they reach their last line; the
 * compliance change is undone in a finally block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using L2.Business;
using L2.Business.TradeBook;
using L2.CommonControls.Grids;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    using static Ui;

    /// <summary>The equity depth panel on the stand-in level-two feed, and the drag-and-drop amend of an own working order in it.</summary>
    public class DepthTests
    {
        private static Form Open(out DepthPanelEquitySmall panel)
        {
            panel = new DepthPanelEquitySmall();
            var window = new Form { Width = 440, AutoSize = true, Controls = { panel } };
            window.Show();
            panel.Instrument = InstrumentDefinitionService.Instance.GetInstrument("VOD.L");
            Pump();
            return window;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Reflection is needed because the On... raisers are protected on Control. GetMethod
            // returns null for a wrong name, so a typo ends in a NullReferenceException at Invoke.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>The centre of the grid cell showing the price, in the grid's coordinates.</summary>
        private static Point Cell(SideGridDex grid, string column, double price)
        {
            DataGridView shown = grid.Controls.OfType<DataGridView>().Single();
            // Takes the first row whose value equals the price as a boxed double, so the match
            // must be exact and DBNull cells never match. The table index serves as the display
            // row, which holds only while the grid shows rows in table order.
            int row = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => Equals(r[column], price));
            // Single throws unless exactly one column is bound to the named property.
            Rectangle cell = shown.GetCellDisplayRectangle(shown.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == column).Index, row, false);
            // Example: a cell at X 100 with width 60 gives a centre X of 100 + 30 = 130.
            return new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
        }

        /// <summary>Presses on the own order's price, drags it over the target price and drops it, answering the confirm box with OK.</summary>
        private static bool DragOwnOrder(SideGridDex grid, double targetPrice)
        {
            // The own order sits at ask 73.50, the row the first test sees marked "R", so every
            // drag starts there.
            Point from = Cell(grid, "AskPrice", 73.50);
            // Only the drop point goes to screen coordinates, because DragEventArgs carries screen
            // coordinates while MouseEventArgs carries client ones.
            Point to = grid.PointToScreen(Cell(grid, "AskPrice", targetPrice));
            bool confirmed = false;
            // A Forms timer ticks on the UI thread, so it can answer a box shown modally during
            // the drop, whose message loop keeps ticks running.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "L2 Amend Order");
                if (box == null) return;
                confirmed = true;
                // Setting DialogResult on a modal form closes it; confirmed stays false when no
                // box with that title ever appears.
                box.DialogResult = DialogResult.OK;
            };
            answer.Start();
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            var data = new DataObject(73.50);
            // Key state 1 is the left button held during the drag; the drop passes 0 for its
            // release.
            Raise(grid, "OnDragOver", new DragEventArgs(data, 1, to.X, to.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Raise(grid, "OnDragDrop", new DragEventArgs(data, 0, to.X, to.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            answer.Dispose();
            return confirmed;
        }

        [Fact]
        public void TheEquityPanelListsTheBookWithTheOwnOrderMarkedAndFollowsALevelChange()
        {
            using (Open(out DepthPanelEquitySmall panel))
            {
                // The bidPanel table holds bid and ask columns side by side: four rows, with the
                // fourth bid empty.
                var lines = ((DataTable)Find<SideGridDexEquitySmall>(panel, "bidPanel").DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new object[] { 72.10, 72.08, 72.06, DBNull.Value }, lines.Select(l => l["BidPrice"]));
                Assert.Equal(new object[] { 72.14, 72.16, 72.18, 73.50 }, lines.Select(l => l["AskPrice"]));
                // Convert.ToString turns DBNull into "", so only the own order's row shows its
                // marker.
                Assert.Equal(new[] { "", "", "", "R" }, lines.Select(l => Convert.ToString(l["AskHighlight"])));

                // Moving level V2 from 72.08 to 72.12 reorders the bids to 72.12, 72.10, 72.06,
                // and the 72.08 line leaves the top three.
                Level2Feed.SetLevel("VOD.L", true, "V2", 72.12, 7000);
                Pump();
                lines = ((DataTable)Find<SideGridDexEquitySmall>(panel, "bidPanel").DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new object[] { 72.12, 72.10, 72.06 }, lines.Take(3).Select(l => l["BidPrice"]));
                Assert.Equal(7000m, lines[0]["BidVolume"]);
                Assert.True((DateTime.Now - (DateTime)lines[0]["BidTimeStamp"]).TotalSeconds < 1);
                // Puts V2 back at 72.08, where the first assertions found it.
                Level2Feed.SetLevel("VOD.L", true, "V2", 72.08, 12000);
            }
        }

        [Fact]
        public void DroppingTheOwnOrderOnAnotherPriceSendsAnAmendWithTheNewLimitPrice()
        {
            using (Open(out DepthPanelEquitySmall panel))
            {
                Assert.True(DragOwnOrder(Find<SideGridDexEquitySmall>(panel, "bidPanel"), 72.16));
                // Polls at most 100 times, calling Pump each time, until the stored price becomes
                // 72.16.
                for (int i = 0; i < 100 && TradeBook.Instance.Repository.GetOrder("ORD902").Price != 72.16m; i++) Pump();

                BaseOrder amended = TradeBook.Instance.Repository.GetOrder("ORD902");
                Assert.Equal(72.16m, amended.Price);
                // Only the price moves; the quantity stays 5000.
                Assert.Equal(5000m, amended.Quantity);
                // Reloading the data file brings ORD902 back to its stored price for the other
                // tests.
                StandInData.Load(StandInData.FilePath);
            }
        }

        [Fact]
        public void ANonCompliantUsersDropSendsNothing()
        {
            XElement user = StandInData.Document.Root.Element("User");
            user.SetAttributeValue("mifid2Compliant", "false");
            try
            {
                using (Open(out DepthPanelEquitySmall panel))
                {
                    // False means no confirm box opened, so no amend was offered.
                    Assert.False(DragOwnOrder(Find<SideGridDexEquitySmall>(panel, "bidPanel"), 72.16));
                    Pump();
                    Assert.Equal(73.50m, TradeBook.Instance.Repository.GetOrder("ORD902").Price);
                }
            }
            finally
            {
                user.SetAttributeValue("mifid2Compliant", "true");
            }
        }
    }
}
