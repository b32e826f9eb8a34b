/*
 * Tests the Time and Sales window through the launcher and the trade feed. Open creates the window
 * for a symbol and shows it. TradeIds reads the trade ids from the data table bound to the grid,
 * in row order. The tests then add trades to the feed, or switch the symbol through the search
 * box, and check the order of the rows, a blank date, the switched list and an empty list.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using L2.Business.Pricing.Trades;
using L2.CommonControls.Popup;
using L2.CommonControls.TimeSales;
using L2.StandIn;
using Xunit;

namespace L2.CommonControls.Tests
{
    /// <summary>Time and Sales: the trades of a symbol, newest first, following the trade feed.</summary>
    public class TimeSalesTests
    {
        private static TimeAndSalesForm Open(string symbol)
        {
            // The symbol is passed to the plugin wrapped in SYMBOL tags.
            var form = (TimeAndSalesForm)Launcher.Program.CreatePlugin("TimeAndSalesForm", "<SYMBOL>" + symbol + "</SYMBOL>");
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static string[] TradeIds(Control form)
        {
            // Reads the bound DataTable rather than the painted grid, so the ids come back in the
            // order the window holds them. The cast to string throws if a row has no id.
            var table = (DataTable)form.Controls.Find("gridControl1", true).OfType<GridControl>().Single().DataSource;
            return table.Rows.Cast<DataRow>().Select(r => (string)r["ID"]).ToArray();
        }

        [Fact]
        public void TradesAreListedNewestFirstAndALaterTradeGoesOnTop()
        {
            using (TimeAndSalesForm form = Open("VOD.L"))
            {
                string[] before = TradeIds(form);
                // Only the first three rows are checked, so any older trades below them do not
                // matter.
                Assert.Equal(new[] { "T1003", "T1002", "T1001" }, before.Take(3));

                TradeFeed.AddTrade("VOD.L", new Trade { Date = "20261211", Time = "08:03:00", Price = 72.2, Volume = 100, Type = "AT", TradeId = "T1004", Venue = "LSE" });
                Application.DoEvents();

                string[] after = TradeIds(form);
                // The new trade adds exactly one row and places it above the three earlier ones.
                Assert.Equal(before.Length + 1, after.Length);
                Assert.Equal(new[] { "T1004", "T1003", "T1002", "T1001" }, after.Take(4));
            }
        }

        [Fact]
        public void ATradeWithAnImpossibleDateIsListedWithABlankDate()
        {
            using (TimeAndSalesForm form = Open("VOD.CHI"))
            {
                // The day part of the date cannot exist. The trade is still listed, and only its
                // date cell is blank.
                TradeFeed.AddTrade("VOD.CHI", new Trade { Date = "20261232", Time = "08:03:00", Price = 72.2, Volume = 100, Type = "AT", TradeId = "C2002", Venue = "CHIX" });
                Application.DoEvents();

                Assert.Equal("C2002", TradeIds(form)[0]);
                // The date is read as displayed, from the grid's inner DataGridView, because the
                // bound table may keep the raw value.
                DataGridView rows = form.Controls.Find("gridControl1", true).Single().Controls.OfType<DataGridView>().Single();
                DataGridViewCell date = rows.Rows[0].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == "Date");
                Assert.Equal("", date.FormattedValue);
            }
        }

        [Fact]
        public void ChoosingAnotherInstrumentInTheSearchBoxSwitchesTheList()
        {
            using (TimeAndSalesForm form = Open("VOD.L"))
            {
                var search = (PopupTextBox)form.Controls.Find("textSearch", true).Single();
                search.Text = "BP";
                // Enter is raised through the protected handler, as if the user pressed it. Typing
                // "BP" alone does not switch the list.
                typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(search, new object[] { new KeyEventArgs(Keys.Enter) });
                Application.DoEvents();

                // The search resolves the partial text to the full symbol and shows it in the box.
                Assert.Equal("BP.L", search.Text);
                Assert.Equal(new[] { "B3001" }, TradeIds(form));
            }
        }

        [Fact]
        public void AnUnknownSymbolGivesAnEmptyList()
        {
            int formsBefore = Application.OpenForms.Count;
            using (TimeAndSalesForm form = Open("NOSUCH.L"))
            {
                Assert.Empty(TradeIds(form));
                // Exactly one window more than before means the unknown symbol opened only the
                // Time and Sales window itself, with no extra window such as a message.
                Assert.Equal(formsBefore + 1, Application.OpenForms.Count);
            }
        }
    }
}
