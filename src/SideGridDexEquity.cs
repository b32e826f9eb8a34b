/*
 * Equity version of the side depth grid. It overrides the base grid's column sizing so that only
 * the bid and ask volume and price columns stay visible, and it reports a column constant of 2 to
 * the base. A private helper picks the symbol to use, taking the instrument's SOR_Value in place
 * of a symbol that ends in "ALL".
 */
using static L2.CommonControls.Grids.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace L2.CommonControls
{
    public class SideGridDexEquity : SideGridDex
    {
        public SideGridDexEquity()
        {
        }

        /// <summary>
        /// Returns InstrumentDefinition.Symbol unless it ends in "ALL" and SOR_Value is non-empty.
        /// For example, "ABCALL" with SOR_Value "S1" gives "S1", while "ABCALL" with an empty
        /// SOR_Value stays "ABCALL".
        /// </summary>
        private string GetSymbolToUse()
        {
            string symbol = InstrumentDefinition.Symbol;

            if (symbol.EndsWith("ALL"))
            {
                if (!string.IsNullOrEmpty(InstrumentDefinition.SOR_Value))
                {
                    symbol = InstrumentDefinition.SOR_Value;
                }
            }

            return symbol;
        }

        protected override void SizeCols()
        {
            gridView.Columns[BID_VOL_COL_NAME].Width = 95;
            gridView.Columns[BID_PRICE_COL_NAME].Width = 80;
            gridView.Columns[ASK_PRICE_COL_NAME].Width = 80;
            gridView.Columns[ASK_VOL_COL_NAME].Width = 100;
            // Visibility goes by literal field names, not the width constants above, so any column
            // outside these four names is hidden.
            foreach (GridColumn col in gridView.Columns)
            {
                if (col.FieldName == "BidVolume")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "BidPrice")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "AskVolume")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "AskPrice")
                {
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
        }

        protected override int GetColConst()
        {
            return 2; // four std cols (2 for equity)

        }
    }
}
