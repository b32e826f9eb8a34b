/*
 * Accepts an instrument only when it is not null, has a non-empty symbol and is flagged as an
 * equity.
 */
using System;
using L2.Business.Instruments;

namespace L2.CommonControls.TradeReport.Misc
{
    public class TradeReportSearchFilter : ITradeReportSearchFilter
    {
        public bool IsEquitiesOnlyFilter(SymbolSearchResultElement instr)
        {
            if (String.IsNullOrEmpty(instr?.Symbol))
                return false;

            return instr.IsEquity;
        }
    }
}
