using L2.Business;
using L2.Business.Positions.Binding;
using L2.Business.Positions.XMLBinding;

namespace L2.CommonControls.MiniPositions
{
    /// <summary>
    /// Lets the positions section list only the bound account's positions in the instrument of the
    /// ticket's order; with no order it lists none.
    /// </summary>
    public class MiniPositionsServiceFilter : IPositionServiceFilter
    {
        /// <summary>The ticket's order, whose instrument the positions must be in.</summary>
        public L2Order_Fix Order { get; set; }

        public bool Accept(PosKeeperEntry entry)
        {
            return Order != null && Order.Instrument != null && entry.Symbol == Order.Instrument.Symbol;
        }
    }
}
