/*
 * Checks two behaviours of the shared grid controls without a real mouse: drag range-selection on
 * L2GridControl, and the coloured Buy/Sell items of the Watchlist Pro side combo. Raise calls
 * Control's protected mouse handlers by reflection with a MouseEventArgs at a chosen point. Row
 * turns a row index into a point inside that row's first displayed cell. The colour test paints
 * items into a bitmap and reads back pixels, so it needs no shown window.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.Grids;
using L2.CommonControls.Grids.WatchlistProGrid;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using Xunit;

namespace L2.CommonControls.Tests
{
    /// <summary>The shared grids: range drag-select of L2GridControl's view and the Watchlist Pro side list.</summary>
    public class SharedGridTests
    {
        private static void Raise(Control control, string method, MouseButtons button, Point at)
        {
            // The MouseEventArgs carries one click and zero wheel delta. The point is passed as
            // given, with no conversion between controls.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
        }

        [Fact]
        public void DraggingOverTheRowsSelectsTheRangeFromThePressedRowAndShrinksBack()
        {
            var grid = new L2GridControl { Dock = DockStyle.Fill };
            var table = new DataTable();
            table.Columns.Add("Symbol");
            foreach (string symbol in new[] { "VOD.L", "BARC.L", "BP.L", "HSBA.L", "TSCO.L" }) table.Rows.Add(symbol);
            using (var window = new Form { Width = 300, Height = 300, Controls = { grid } })
            {
                window.Show();
                // The data is bound after Show, and DoEvents runs, before any cell rectangle is
                // read. GetCellDisplayRectangle returns an empty rectangle for cells not on
                // screen, so all five rows must be laid out inside the 300-pixel window.
                grid.DataSource = table;
                Application.DoEvents();
                Assert.IsType<L2GridView>(grid.MainView);
                var view = (GridView)grid.MainView;
                DataGridView shown = grid.Controls.OfType<DataGridView>().Single();
                // Aims 5 pixels in from the cell's left edge at its vertical middle. For example,
                // a cell at Y=22 with height 20 gives the point (X+5, 32).
                Point Row(int row)
                {
                    Rectangle cell = shown.GetCellDisplayRectangle(0, row, false);
                    return new Point(cell.X + 5, cell.Y + cell.Height / 2);
                }

                // Pressing on row 1 and moving to row 3 selects rows 1 to 3 inclusive. Moving back
                // to row 2 shrinks the range to 1 and 2 instead of keeping 3.
                Raise(grid, "OnMouseDown", MouseButtons.Left, Row(1));
                Raise(grid, "OnMouseMove", MouseButtons.Left, Row(3));
                Assert.Equal(new[] { 1, 2, 3 }, view.GetSelectedRows());
                Raise(grid, "OnMouseMove", MouseButtons.Left, Row(2));
                Assert.Equal(new[] { 1, 2 }, view.GetSelectedRows());
                // After the button is released, a later move that still reports the left button
                // must not extend the selection, so it stays 1 and 2 with the pointer over row 4.
                Raise(grid, "OnMouseUp", MouseButtons.Left, Row(2));
                Raise(grid, "OnMouseMove", MouseButtons.Left, Row(4));
                Assert.Equal(new[] { 1, 2 }, view.GetSelectedRows());
            }
        }

        [Fact]
        public void TheWatchlistSideListPaintsBuyInTheBuyColourAndSellInTheSellColour()
        {
            var grid = new L2GridControlWLP();
            var table = new DataTable();
            table.Columns.Add("Side");
            grid.DataSource = table;
            // The combo is built for the bound table's Side column and must list exactly Buy, then
            // Sell.
            RepositoryItemComboBox sides = grid.CreateSideComboBox(grid.Column("Side"));
            using (var bitmap = new Bitmap(40, 20))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Assert.Equal(new object[] { "Buy", "Sell" }, sides.Items.ToArray());
                sides.PaintItem(graphics, "Buy", new Rectangle(0, 0, 40, 10));
                sides.PaintItem(graphics, "Sell", new Rectangle(0, 10, 40, 10));
                // Each item is painted in its own 40x10 band, and x=39 is the band's right-most
                // column. Row 2 lies in the Buy band (rows 0 to 9) and row 12 in the Sell band
                // (rows 10 to 19). ToArgb compares the colour values, since a named Color and the
                // same colour read from a bitmap are not equal as Color.
                Assert.Equal(L2TradeColours.Buy.ToArgb(), bitmap.GetPixel(39, 2).ToArgb());
                Assert.Equal(L2TradeColours.Sell.ToArgb(), bitmap.GetPixel(39, 12).ToArgb());
            }
        }
    }
}
