/*
 * SETS version of the equity side grid. It shows six fixed-width columns, the aggregate, volume
 * and price for each side, in bid-to-ask order and hides every other column. SizeCols first adds
 * whichever of the six are missing, then sets widths, order and visibility in three separate
 * passes. CustomBlankLine blanks one side of a row whose volume cell holds the empty-row marker,
 * writing empty strings into that side's volume, price and aggregate cells. After a drag and drop,
 * both aggregate columns are recoloured white. Aggregated is a plain flag that nothing here reads.
 */
using System.Data;
using System.Drawing;
using static L2.CommonControls.Grids.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using System;

namespace L2.CommonControls
{
    public class SideGridDexSETS : SideGridDexEquity
    {
        private bool _aggregated;
        /// <summary>
        /// Maps the BID and ASK side keys to their aggregate columns for CustomBlankLine; any other
        /// key throws.
        /// </summary>
        private readonly Dictionary<string, string> _aggColLookup = new Dictionary<string, string>();

        public SideGridDexSETS()
        {
            _aggColLookup.Add(BID, BID_AGGVOL_COL_NAME);
            _aggColLookup.Add(ASK, ASK_AGGVOL_COL_NAME);
        }

        protected override void Dispose(bool disposing)
        {
            // The map is cleared only on an explicit dispose, not from a finaliser.
            if (disposing)
            {
                if (_aggColLookup != null) _aggColLookup.Clear();
            }
            base.Dispose(disposing);
        }

        public bool Aggregated
        {
            get
            {
                return _aggregated;
            }
            set { _aggregated = value; }
        }

        protected override bool CustomBlankLine(DataRowView row, RowCellCustomDrawEventArgs e, string side)
        {
            var volCol = VolumeColLookup[side];
            var rowValue = row[volCol];

            Dictionary<string, string> listCols = new Dictionary<string, string>();

            // Every grid column with a field name must exist in the row's table and appear only
            // once, since both the row indexer and Add throw otherwise.
            foreach (GridColumn col in gridView.Columns)
            {
                if (!string.IsNullOrEmpty(col.FieldName))
                {
                    listCols.Add(col.FieldName, row[col.FieldName].ToString());
                }
            }

            // A blank is drawn only when the volume text is non-empty and equal to the empty-row
            // marker; in any other case the cell is drawn as usual.
            if (string.IsNullOrEmpty(rowValue.ToString()) || row[volCol].ToString() != Grids.PriceDepthRow.EmptyRowStrVal)
            {
                return false;
            }

            // Same blanking as the futures grid: the side's three cells become empty strings, and
            // Handled stops the default drawing.
            e.CellValue = string.Empty;
            gridView.SetRowCellValue(e.RowHandle, VolumeColLookup[side], e.CellValue);
            gridView.SetRowCellValue(e.RowHandle, PriceColLookup[side], e.CellValue);
            gridView.SetRowCellValue(e.RowHandle, _aggColLookup[side], e.CellValue);
            e.Handled = true;
            return true;

        }

        protected override void SizeCols()
        {
            // Turning off auto width and user resizing lets the fixed widths below hold instead of
            // being stretched to fill the view.
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsCustomization.AllowColumnResizing = false;

            // Any of the six columns missing from the view is added first, with its field name as
            // caption, so the loops below can find it.
            if (gridView.Columns.ColumnByFieldName("BidAgg") == null) gridView.Columns.Add(new GridColumn() { FieldName = "BidAgg", Caption = "BidAgg" });
            if (gridView.Columns.ColumnByFieldName("BidVolume") == null) gridView.Columns.Add(new GridColumn() { FieldName = "BidVolume", Caption = "BidVolume" });
            if (gridView.Columns.ColumnByFieldName("BidPrice") == null) gridView.Columns.Add(new GridColumn() { FieldName = "BidPrice", Caption = "BidPrice" });
            if (gridView.Columns.ColumnByFieldName("AskPrice") == null) gridView.Columns.Add(new GridColumn() { FieldName = "AskPrice", Caption = "AskPrice" });
            if (gridView.Columns.ColumnByFieldName("AskVolume") == null) gridView.Columns.Add(new GridColumn() { FieldName = "AskVolume", Caption = "AskVolume" });
            if (gridView.Columns.ColumnByFieldName("AskAgg") == null) gridView.Columns.Add(new GridColumn() { FieldName = "AskAgg", Caption = "AskAgg" });
            string[] visibleColumns =
            {
                "BidAgg",
                "BidVolume",
                "BidPrice",
                "AskPrice",
                "AskVolume",
                "AskAgg",
            };

            // Widths pair with visibleColumns by index, for example BidAgg 44 and AskPrice 80,
            // adding up to 386 pixels.
            int[] visibleColumnsWidths = { 44, 70, 78, 80, 70, 44 };

            for (int index = 0; index < visibleColumns.Length; index++)
            {
                GridColumn column = gridView.Columns.ColumnByFieldName(visibleColumns[index]);
                if (column == null)
                {
                    continue;
                }

                column.MinWidth = 0;
                column.Width = visibleColumnsWidths[index];
                // Only AskAgg matches here, so it gets a MaxWidth of 44 and cannot grow past it.
                // The other columns get only MinWidth 0 and FixedWidth.
                if (visibleColumns[index].Contains("Spacer") || visibleColumns[index] == "AskAgg")
                {
                    column.MaxWidth = visibleColumnsWidths[index];
                }
                column.OptionsColumn.FixedWidth = true;
            }
            var posInTheView = 0;
            foreach (string columnName in visibleColumns)
            {
                GridColumn column = gridView.Columns.ColumnByFieldName(columnName);
                if (column == null)
                {
                    continue;
                }
                // Columns found are numbered in array order, giving BidAgg 0 through AskAgg 5, and
                // any column that is missing leaves no gap.
                column.VisibleIndex = posInTheView++;
            }
            var visibleFieldSet = new HashSet<string>(visibleColumns);
            foreach (GridColumn col in gridView.Columns)
            {
                // Hides every column outside the six and makes the six visible, whatever their
                // earlier state.
                col.Visible = visibleFieldSet.Contains(col.FieldName);
            }
        }

        protected override int GetColConst()
        {
            return 3;

        }

        protected override void PrepareColumnsForPreDragDrop()
        {
            base.PrepareColumnsForPreDragDrop();
        }

        protected override void PrepareColumnsForPostDragDrop()
        {
            // Runs after the base step, so both aggregate columns end up white whatever colour the
            // base leaves.
            base.PrepareColumnsForPostDragDrop();

            gridView.Columns[BID_AGGVOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
            gridView.Columns[ASK_AGGVOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
        }
    }
}
