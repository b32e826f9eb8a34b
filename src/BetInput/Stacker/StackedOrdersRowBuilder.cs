using L2.Business;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// Writes one stacked order as a row of the Stacker's table: its values as text, numbered
    /// after the rows already there.
    /// </summary>
    public class StackedOrdersRowBuilder
    {
        private readonly StackerDataSet.StackedOrdersDataTable _table;
        private readonly L2Order_BetInput _order;

        public StackedOrdersRowBuilder(StackerDataSet.StackedOrdersDataTable table, L2Order_BetInput order)
        {
            _table = table;
            _order = order;
        }

        /// <summary>
        /// The index of the last row: the number of rows, as the rows are numbered 1, 2, 3...
        /// </summary>
        public int GetCurrentIndex()
        {
            return _table.Count;
        }

        /// <summary>
        /// Adds the order's row after the others and returns its index.
        /// </summary>
        public int AddStackedOrdersRow()
        {
            int index = GetCurrentIndex() + 1;
            _table.AddStackedOrdersRow(
                string.Format("{0}.", index),
                index,
                _order.AccountProfile == null ? string.Empty : _order.AccountProfile.Account,
                _order.Quantity.ToString(),
                _order.Period ?? string.Empty,
                _order.Instrument == null ? string.Empty : _order.Instrument.Name,
                GetPrice(),
                FormatLevel(_order.AbsoluteStopLimit ? _order.AbsStopDistance : _order.StopDistance),
                FormatLevel(_order.AbsoluteStopLimit ? _order.AbsLimitDistance : _order.LimitDistance),
                _order.Side.Direction == TradeDirection.Buy ? "B" : _order.Side.Direction == TradeDirection.Sell ? "S" : string.Empty,
                _order.TrailingStop ? FormatLevel(_order.TrailingStep) : string.Empty,
                string.Join(", ", _order.ListOfPositionOrderIDs));
            return index;
        }

        /// <summary>
        /// The order's level, the price seen for an at-quote order, or else the order type's name.
        /// </summary>
        private string GetPrice()
        {
            OrderType type = _order.Type;
            if (type is IOrderType_LimitPrice)
            {
                return FormatLevel(((IOrderType_LimitPrice)type).LimitPrice);
            }
            if (type is IOrderType_StopPrice)
            {
                return FormatLevel(((IOrderType_StopPrice)type).StopPrice);
            }
            if (type is OrderType_AtQuote && !double.IsNaN(((OrderType_AtQuote)type).OptionalPrice))
            {
                return FormatLevel(((OrderType_AtQuote)type).OptionalPrice);
            }
            return type == null ? string.Empty : type.Name;
        }

        private static string FormatLevel(double level)
        {
            return double.IsNaN(level) || level == 0 ? string.Empty : level.ToString();
        }
    }
}
