/*
 * Futures side depth grid that adds an aggregate volume column to each side, next to volume and
 * price. Once the base has set up the data source, it colours the aggregate columns lime and the
 * volume columns white, and it centres all six columns. When a cell is drawn, an aggregate cell
 * whose row timestamp is under a second old gets the flash colour, and a side whose volume holds
 * the empty-row marker is blanked. The aggColLookup map is filled in the constructor and links
 * each side key to its aggregate column. Both drawing paths use it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using static L2.CommonControls.Grids.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace L2.CommonControls
{
    public class SideGridDexFutures : SideGridDex
    {
        public const string ComponentNameDebugPrefix = "(FuturesSideGrid): ";

        /// <summary>
        /// Keyed only by BID and ASK, so any other side value makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, string> aggColLookup = new Dictionary<string, string>();

        public SideGridDexFutures()
        {
            aggColLookup.Add(BID, BID_AGGVOL_COL_NAME);
            aggColLookup.Add(ASK, ASK_AGGVOL_COL_NAME);
        }

        protected override void PostDataSourceSetup()
        {
            // The base setup runs first, so the colours and alignments set below take effect after
            // anything the base sets on the same columns.
            base.PostDataSourceSetup();
            gridView.Columns[BID_AGGVOL_COL_NAME].AppearanceCell.ForeColor = Color.Lime;
            gridView.Columns[BID_VOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
            gridView.Columns[ASK_AGGVOL_COL_NAME].AppearanceCell.ForeColor = Color.Lime;
            gridView.Columns[ASK_VOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
            gridView.Columns[BID_AGGVOL_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns[BID_VOL_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns[BID_PRICE_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns[ASK_PRICE_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns[ASK_VOL_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns[ASK_AGGVOL_COL_NAME].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        }

        protected override void Render(RowCellCustomDrawEventArgs e, string side)
        {
            base.Render(e, side);

            // GetRow gives something other than a DataRowView for handles with no data row behind
            // them, and the as-cast then yields null, so nothing more is drawn.
            DataRowView row = gridView.GetRow(e.RowHandle) as DataRowView;

            if (row == null)
            { return; }

            // Only the aggregate column for the side being drawn is recoloured; other cells keep
            // whatever the base render set.
            if (string.Compare(e.Column.FieldName, aggColLookup[side]) == 0)
            {
                // The side's timestamp column must hold a DateTime, because a DBNull value there
                // makes this cast throw.
                DateTime timestamp = (DateTime)(row[TimestampColLookup[side]]);

                // Timestamp 10:00:00.400 and now 10:00:01.100 give 0.7 s, so the cell flashes; at
                // 10:00:01.500 it is 1.1 s and the cell goes black.
                if ((DateTime.Now - timestamp).TotalSeconds < 1)
                {
                    e.Appearance.BackColor = FlashColour;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Black;
                }

            }
        }

        protected override int GetColConst()
        {
            return 4;
        }


        /////////////////////////////////
        //column widths
        /////////////////////////////////
        protected override void SizeCols()
        {
            // The six widths add up to 337 pixels, with the bid aggregate column the widest at 65.
            gridView.Columns[BID_AGGVOL_COL_NAME].Width = 65;
            gridView.Columns[BID_VOL_COL_NAME].Width = 50;
            gridView.Columns[BID_PRICE_COL_NAME].Width = 61;
            gridView.Columns[ASK_PRICE_COL_NAME].Width = 61;
            gridView.Columns[ASK_VOL_COL_NAME].Width = 50;
            gridView.Columns[ASK_AGGVOL_COL_NAME].Width = 50;
        }

        protected override bool CustomBlankLine(DataRowView row, RowCellCustomDrawEventArgs e, string side)
        {
            // The volume column name is built as the side followed by "Volume", so the side key
            // must be that column's prefix. The cells written below use the lookup tables instead.
            if (row[string.Format("{0}Volume", side)].ToString() == Grids.PriceDepthRow.EmptyRowStrVal)
            {
                // Clears the drawn text and writes empty strings into this side's volume, price
                // and aggregate cells. Setting Handled and returning true tells the caller that
                // the cell is already dealt with.
                e.CellValue = "";
                gridView.SetRowCellValue(e.RowHandle, VolumeColLookup[side], e.CellValue);
                gridView.SetRowCellValue(e.RowHandle, PriceColLookup[side], e.CellValue);
                gridView.SetRowCellValue(e.RowHandle, aggColLookup[side], e.CellValue);
                e.Handled = true;
                return true;
            }
            return false;
        }
    }
}
