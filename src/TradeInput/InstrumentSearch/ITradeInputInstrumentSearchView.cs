/*
 * View updates for instrument search: a market status image and tooltip, and the displayed symbol.
 */
using L2.Business.Pricing.Common;

namespace L2.CommonControls.TradeInput.InstrumentSearch
{
    public interface ITradeInputInstrumentSearchView
    {
        void UpdateMarketStatusImage(MarketStatus marketStatus);
        void UpdateMarketStatusTooltip(string tooltip);
        void UpdateSymbol(string symbol);
    }
}
