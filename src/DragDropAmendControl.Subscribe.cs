using L2.Business;
using L2.Business.Pricing.L1;

namespace L2.CommonControls
{
    public partial class DragDropAmendControl
    {
        /// <summary>
        /// Subscribes to the instrument's level-one prices, once for the life of the popup; each
        /// update reaches L1PriceUpdateCallback. Unsubscribe and LocalDispose release the handler.
        /// </summary>
        /// <param name="instrument">The instrument of the order being amended, or null.</param>
        private void Subscribe(InstrumentDefinitionClass instrument)
        {
            if (instrument == null || AlreadySubscribed)
            {
                return;
            }

            AlreadySubscribed = true;
            m_priceHandlerL1 = new PriceHandlerL1(L1PriceUpdateCallback);
            m_priceHandlerL1.AddInterest(instrument.Symbol, instrument.SymbolSfx);
        }
    }
}
