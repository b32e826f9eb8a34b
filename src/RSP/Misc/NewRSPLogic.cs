/*
 * Works out which kind of RSP panel an instrument gets: Sets for an RSP-enabled order book that is
 * not also a quote book, Quote for any RSP-enabled quote book, and None otherwise, including for
 * null. The non-LSE variant returns None for anything that is not an InstrumentDefinitionDMA
 * before applying the same rules.
 */
using L2.Business;
using System.Windows.Forms;

namespace L2.CommonControls.RSP.Misc
{
    public static class NewRSPLogic
    {
        public static InstrumetRSPType GetRSPTypeForNoneLSE(InstrumentDefinitionClass instrument)
        {
            if (instrument == null || !(instrument is InstrumentDefinitionDMA))   // MIni Panels will not handle non LSE
                return InstrumetRSPType.None;

            return GetRSPType(instrument);            
        }
        public static InstrumetRSPType GetRSPType(InstrumentDefinitionClass instrument)
        {
            if (instrument == null)
                return InstrumetRSPType.None;

            // Quote wins when an instrument is flagged as both an order book and a quote book,
            // because this first test excludes quote books.
            if (instrument.IsEnabledForRSP && instrument.IsOrderBook && !instrument.IsQuoteBook)
            {
                return InstrumetRSPType.Sets;
            }
            else if (instrument.IsEnabledForRSP && instrument.IsQuoteBook)
            {
                return InstrumetRSPType.Quote;
            }
            return InstrumetRSPType.None;

        }     
    }
}
