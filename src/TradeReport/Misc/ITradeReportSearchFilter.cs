using L2.Business.Instruments;

namespace L2.CommonControls.TradeReport.Misc
{
    /// <summary>Which instruments the trade report's search offers.</summary>
    public interface ITradeReportSearchFilter
    {
        bool IsEquitiesOnlyFilter(SymbolSearchResultElement instr);
    }
}
