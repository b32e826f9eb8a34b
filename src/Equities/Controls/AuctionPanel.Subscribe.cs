using L2.Business.Pricing.L1;

namespace L2.CommonControls.Equities.Controls
{
    public partial class AuctionPanel
    {
        /// <summary>
        /// Subscribes to the instrument's level-one prices; each update reaches
        /// L1PriceUpdateCallback. The handler is kept across instruments: Unsubscribe removes the
        /// old interest and LocalDispose releases the handler.
        /// </summary>
        protected virtual void Subscribe()
        {
            if (m_priceHandlerL1 == null)
            {
                m_priceHandlerL1 = new PriceHandlerL1(L1PriceUpdateCallback);
            }
            m_priceHandlerL1.AddInterest(Instrument.Symbol, Instrument.SymbolSfx);
        }
    }
}
