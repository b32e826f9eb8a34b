using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoLadder
{
    /// <summary>
    /// Shows the ladder for the ticket's direction, instrument, bid and ask.
    /// </summary>
    public interface IAlgorithmicLadderView
    {
        void UpdateLadderDirection(TradeDirection direction);
        void UpdateLadderInstrument(InstrumentDefinitionClass instrument);
        void UpdateLadderBid(decimal bid);
        void UpdateLadderAsk(decimal ask);
    }
}
