// Stand-in for L2.Business' InstrumentDefinitionEx (an instrument with the extra details the
// launcher hands a window, e.g. the order window DordalixForm), which can't be had.
namespace L2.Business.Instruments
{
    /// <summary>An instrument as the launcher hands it to a window: the definition it wraps.</summary>
    public class InstrumentDefinitionEx
    {
        public InstrumentDefinitionEx(InstrumentDefinitionClass instrument)
        {
            Instrument = instrument;
        }

        public InstrumentDefinitionClass Instrument { get; private set; }

        public override string ToString()
        {
            return Instrument == null ? string.Empty : Instrument.Symbol;
        }
    }
}
