using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using L2.Business.DataRepository;
using L2.Business.FilterTypes;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.TradeBook;
using L2.CommonControls.Grids;
using L2.CommonControls.Dialogs;
using L2.CommonControls.Constants;
using L2.Business.TradeBook.DataModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using LinqExtender;
using System.Windows.Forms;
using TradeBook = L2.Business.TradeBook.TradeBook;

namespace L2.CommonControls
{
#if BESPOKE_DRALEVAN
    public class SideGridSETS : SideGridEquity
    {
        private readonly Dictionary<string, string> _aggColLookup = new Dictionary<string, string>();
        public SideGridSETS()
        {
            _aggColLookup.Add("Bid", Common.BID_AGGVOL_COL_NAME);
            _aggColLookup.Add("Ask", Common.ASK_AGGVOL_COL_NAME);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_aggColLookup != null)
                    _aggColLookup.Clear();
            }
            base.Dispose(disposing);
        }
        private bool _aggregated = false;
        public bool Aggregated
        {
            get
            {
                return _aggregated;
            }
            set
            {
                _aggregated = value;
            }
        }
        // Bespoke method to hide volumes based on different aggregation
        protected override bool CustomBlankLine(Record record, GridTableCellStyleInfoEventArgs e, string side)
        {
            if ((double)record.GetValue(string.Format("{0}Volume", side)) == -5d)
            {
                if (    string.Compare(e.TableCellIdentity.Column.Name, VolumeColLookup[side]) == 0
                        || string.Compare(e.TableCellIdentity.Column.Name, PriceColLookup[side]) == 0
                        || string.Compare(e.TableCellIdentity.Column.Name, _aggColLookup[side]) == 0
                    )
                {
                    e.Style.CellValue = "";
                    e.Handled = true;
                    return true;
                }
            }
            return false;
        }
        protected override void SizeCols()
        {
            GridMarginsInfo bidMarginInfo = new GridMarginsInfo(1, 0, 1, 0);
            TableDescriptor.Columns[Common.BID_AGGVOL_COL_NAME].Width = 46;
            TableDescriptor.Columns[Common.BID_AGGVOL_COL_NAME].Appearance.AnyCell.BorderMargins =
                bidMarginInfo;
            TableDescriptor.Columns[Common.BID_VOL_COL_NAME].Width = 58;
            TableDescriptor.Columns[Common.BID_VOL_COL_NAME].Appearance.AnyCell.BorderMargins =
                bidMarginInfo;
            TableDescriptor.Columns[Common.BID_PRICE_COL_NAME].Width = 66;
            TableDescriptor.Columns[Common.BID_PRICE_COL_NAME].Appearance.AnyCell.BorderMargins = bidMarginInfo;
            TableDescriptor.Columns[Common.ASK_PRICE_COL_NAME].Width = 56;
            TableDescriptor.Columns[Common.ASK_PRICE_COL_NAME].Appearance.AnyCell.BorderMargins = bidMarginInfo;
            TableDescriptor.Columns[Common.ASK_VOL_COL_NAME].Width = 68;
            TableDescriptor.Columns[Common.ASK_VOL_COL_NAME].Appearance.AnyCell.BorderMargins = bidMarginInfo;
            TableDescriptor.Columns[Common.ASK_AGGVOL_COL_NAME].Width = 47;
            TableDescriptor.Columns[Common.ASK_AGGVOL_COL_NAME].Appearance.AnyCell.BorderMargins = bidMarginInfo;
        }
        protected override int GetColConst()
        {
            return 5;
        }

        protected override void PrepareColumnsForPreDragDrop()
        {
            base.PrepareColumnsForPreDragDrop();
            TableDescriptor.Columns[Common.BID_AGGVOL_COL_NAME].Appearance.AnyRecordFieldCell.TextColor = Color.Gray;
            TableDescriptor.Columns[Common.ASK_AGGVOL_COL_NAME].Appearance.AnyRecordFieldCell.TextColor = Color.Gray;
        }
        protected override void PrepareColumnsForPostDragDrop()
        {
            base.PrepareColumnsForPostDragDrop();
            TableDescriptor.Columns[Common.BID_AGGVOL_COL_NAME].Appearance.AnyRecordFieldCell.TextColor = Color.White;
            TableDescriptor.Columns[Common.ASK_AGGVOL_COL_NAME].Appearance.AnyRecordFieldCell.TextColor = Color.White;
        }

        // Friendly Alternative instead of using TradeBook.GetFirstOrderMatchingPredicate
        protected override int TryGetTradeBookRowFromTB(Record record, GridTableCellStyleInfo style, ref DragDropAmendControl.RowDetails TBrow)
        {
            if (style.TableCellIdentity.Column.Name != Common.ASK_PRICE_COL_NAME && style.TableCellIdentity.Column.Name != Common.BID_PRICE_COL_NAME ||
                InstrumentDefinition == null)
                return 0;

            string orderID = record.GetValue((style.TableCellIdentity.Column.Name == Common.ASK_PRICE_COL_NAME ?
                                Common.ASK_ORDERID_COL_NAME : Common.BID_ORDERID_COL_NAME)) as string;

            if (orderID != null && orderID.Length > 0)
            {
                Predicate<BaseOrder> predicate = order =>
                    order.Symbol == InstrumentDefinition.Symbol &&
                    (order.OrderTypeLiteral.Contains("Limit") || order.OrderTypeLiteral.Contains("Iceberg") || order.OrderTypeLiteral.Contains("Market")) &&
                    order.IcebergPublicCode == orderID; ;

                var orders = TradeBook.Instance.Repository.OrderPredicateGetList(InstrumentDefinition.Symbol, predicate);

                if (orders.Count == 0)
                    return 0;
                if (orders.Count > 1)
                    return 5;

                TBrow = new DragDropAmendControl.RowDetails(orders[0], ((L2.Business.TradeBook.DataModel.BaseOrder)(orders[0])).ClientOrderId);
                return 1;
            }
            return 0;
        }
    }
    #endif
}
