/*
 * Decides which position entries belong to the chosen instrument in a shareholding summary.
 * Setting Order or Instrument raises FilterUpdated so listeners can run Pass again over their
 * positions. Pass accepts only portfolio definitions. When the position carries an ISIN and a
 * currency it compares ISIN plus currency; otherwise it compares symbols case-insensitively,
 * including alternate symbols and the SOR parent.
 */
using System;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Positions.Binding;
using L2.Business.Positions.Decorators;
using L2.Business.Positions.XMLBinding;
using L2.Business.SORLookupService;

namespace L2.CommonControls.ShareHoldingSummary
{
    class ShareHoldingSummaryFilter : IPosKeeperFilter
    {
        /// <summary>
        /// Raised after every Order or Instrument assignment, even when the new value equals the
        /// old one.
        /// </summary>
        public event Action FilterUpdated;

        private L2Order_Fix _theOrder;
        public L2Order_Fix Order
        {
            get { return _theOrder; }
            set
            {
                _theOrder = value;
                RaiseFilterUpdated();
            }
        }

        private InstrumentDefinitionClass _instrument;
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                RaiseFilterUpdated();
            }
        }

        private void RaiseFilterUpdated()
        {
            var handler = FilterUpdated;
            if (handler != null) handler();
        }

        public bool Pass(PosKeeperEntry position)
        {
            var stringComparer = StringComparer.InvariantCultureIgnoreCase;
            var pdef = position as PortfolioDefinition;
            if (pdef == null) return false;

            if(_instrument == null) return false; // 禁用匹配所有的行为 

            // A position without its own instrument is compared against the chosen instrument
            // itself, so on the symbol path it always matches.
            var instrument = pdef.Instrument ?? _instrument;
            if (instrument == null) return false;

            // On the ISIN path, the resolved ISIN must equal the position's ISIN, and the chosen
            // currency must equal the position instrument's currency. The position's own Currency
            // is only checked for presence.
            if (!String.IsNullOrEmpty(pdef.ISIN)
                && pdef.Currency != null)
            {
                string isin;
                string curr, instCurr;

                // A linked OTC choice is matched through its alternate's ISIN but its own
                // currency. For example, an OTC with alternate ISIN X in GBP passes a position
                // with ISIN X whose instrument is in GBP.
                if(_instrument is InstrumentDefinitionOTC && _instrument.AltInstrument != null)
                {
                    isin = _instrument.AltInstrument.Isin;
                    curr = _instrument.Currency;
                    instCurr = instrument.Currency;
                }
                else if (instrument is InstrumentDefinitionOTC && instrument.AltInstrument != null && _instrument.AltInstrument == null)
                {
                    InstrumentDefinitionClass otc2;
                    // Position is OTC but the chosen one is not linked: its currency comes from
                    // the alternate looked up by symbol, or the alternate itself when the lookup fails.
                    InstrumentDefinitionService.Instance.GetInstrument(instrument.AltInstrument.Symbol, out otc2);
                    instCurr = (otc2 ?? instrument.AltInstrument).Currency;
                    isin = _instrument.Isin;
                    curr = _instrument.Currency;
                }
                else
                {
                    // An unlinked OTC choice takes the ISIN from a lookup by its ISIN and
                    // identifier type, falling back to its own ISIN. Currency prefers the chosen
                    // alternate's.
                    if (_instrument is InstrumentDefinitionOTC && InstrumentDefinitionService.Instance.GetInstrument(_instrument.Isin, _instrument.Identifier.Type, out InstrumentDefinitionClass altOtc))
                    {
                        isin = altOtc.Isin;
                    }
                    else
                    {
                        isin = _instrument.Isin;
                    }

                    instCurr = instrument.Currency;
                    curr = _instrument.AltInstrument != null ? _instrument.AltInstrument.Currency : _instrument.Currency;
                }

                // This ISIN comparison is case-sensitive, unlike the symbol path below.
                return isin == pdef.ISIN
                    && curr == instCurr;
            }

            {
                // On the symbol path, any one case-insensitive match among the chosen symbol, both
                // alternates and the SOR parent is enough.
                var symbol = ((InstrumentDefinitionFields)_instrument).Symbol;
                var idMatch = stringComparer.Equals(symbol, instrument.Symbol);
                idMatch |= instrument.AltInstrument != null && stringComparer.Equals(symbol, instrument.AltInstrument.Symbol);
                idMatch |= _instrument.AltInstrument != null && stringComparer.Equals(_instrument.AltInstrument.Symbol, instrument.Symbol);

                // U-2860 Take into account SOR holdings lookup service
                var parent = SORLookup.Instance.GetParent(symbol);
                // When the chosen symbol has a SOR parent, positions held under that parent's
                // symbol, ISIN or alternate symbol also pass.
                if (!string.IsNullOrEmpty(parent))
                {
                    idMatch |= stringComparer.Equals(instrument.Symbol, parent);
                    idMatch |= !String.IsNullOrEmpty(instrument.Isin) && stringComparer.Equals(instrument.Isin, parent);
                    idMatch |= instrument.AltInstrument != null && stringComparer.Equals(instrument.AltInstrument.Symbol, parent);
                }

                return idMatch;
            }
        }
    }
}
