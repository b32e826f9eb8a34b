// Stand-in for the bet splits of L2.Business (PositionDefinition, the base of the position
// keeper's entries; BetSplit, one part of a split position; BetSplitOrder, the order that asks
// the order server to split a part off an open position), which can't be had. A split order is
// answered by the order server of stubs/Orders.cs like any order: accepted, or rejected with the
// reason.
using System.Globalization;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>A position as the business layer hands it to screens: its size and levels as text.</summary>
    public abstract class PositionDefinition
    {
        /// <summary>The open size, unsigned.</summary>
        public abstract string Quantity { get; }
        /// <summary>The stop level ('.' as the decimal point), or empty.</summary>
        public abstract string StopPrice { get; }
        public abstract string LimitPrice { get; }
        /// <summary>"G" guaranteed, "N" non-guaranteed, empty without a stop.</summary>
        public abstract string StopType { get; }
    }
}

namespace L2.Business.BetSplits
{
    /// <summary>One part of a split position: its size and its stop and limit (distances as entered, levels as sent).</summary>
    public class BetSplit
    {
        public BetSplit(string limitDistance, string limitLevel, string stopType, string stopDistance, string stopLevel, string splitSize, string dealReference)
        {
            LimitDistance = limitDistance;
            LimitLevel = limitLevel;
            StopType = stopType;
            StopDistance = stopDistance;
            StopLevel = stopLevel;
            SplitSize = splitSize;
        }

        public string LimitDistance { get; private set; }
        public string LimitLevel { get; set; }
        public string StopType { get; private set; }
        public string StopDistance { get; private set; }
        public string StopLevel { get; set; }
        public string SplitSize { get; private set; }
    }

    /// <summary>Asks the order server to split one part off an open position; the answer comes as a report (OnBusinessEvent).</summary>
    public class BetSplitOrder : L2Order
    {
        private readonly OpenPositionDefinition _position;
        private readonly BetSplit _split;

        public BetSplitOrder(OpenPositionDefinition position, BetSplit split)
        {
            _position = position;
            _split = split;
            Instrument = InstrumentDefinitionService.Instance.GetInstrument(position.Symbol);
        }

        public override bool IsValid
        {
            get { return _position != null && _split != null; }
        }

        /// <summary>Sends the split; returns its client order id.</summary>
        public string PlaceOrder()
        {
            decimal size, limit;
            decimal.TryParse(_split.SplitSize, NumberStyles.Float, CultureInfo.InvariantCulture, out size);
            decimal.TryParse(_split.LimitLevel, NumberStyles.Float, CultureInfo.InvariantCulture, out limit);
            LastOrder = new BaseOrder
            {
                ClientOrderId = OrderServer.NextClientOrderId(),
                Account = _position.Account,
                Symbol = _position.Symbol,
                Side = new OrderSide { Direction = _position.Direction == "-" ? L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell : L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy },
                Quantity = size,
                Price = limit,
                StopLevel = _split.StopLevel,
                StopType = _split.StopType,
                PositionIDs = { _position.DealID }
            };
            RaisePlaced(LastOrder.ClientOrderId);
            OrderServer.Send(this, LastOrder, "split");
            return LastOrder.ClientOrderId;
        }
    }
}
