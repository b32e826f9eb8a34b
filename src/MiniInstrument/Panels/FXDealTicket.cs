using L2.Business;
using L2.CommonControls.DealTicket.CommonTickets;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>The deal ticket of an FX pair: the exchange ticket with its action bar.</summary>
    public class FXDealTicket : DealTicketPanel
    {
        public FXDealTicket() : base(new DealTicketHostFutures())
        {
        }

        internal static bool IsSupported(object o)
        {
            return o is InstrumentDefinitionForex;
        }

        internal static IDisplayPanel CreateInstance(object o)
        {
            return new FXDealTicket { Instrument = (InstrumentDefinitionClass)o };
        }
    }
}
