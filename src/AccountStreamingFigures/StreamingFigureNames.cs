/*
 * Holds the fixed figure names as string constants, which fit the string name keys that the
 * streaming figures view takes.
 */
namespace L2.CommonControls.AccountStreamingFigures 
{
    internal static class StreamingFigureNames
    {
        public const string Funds = "Funds";
        /// <summary>
        /// The constant is named Deposit but its text is Margin, so any code that compares strings
        /// sees Margin, not Deposit.
        /// </summary>
        public const string Deposit = "Margin";
        public const string Equity = "Equity";
        public const string ProfitLoss = "Profit/Loss";
        public const string EquityUsed = "Equity Used";
        public const string AvailableToWithdraw = "Available to Withdraw";
        public const string UnsettledCredit = "Unsettled Credit";
        public const string UnsettledDebit = "Unsettled Debit";
        public const string AvailableToDeal = "Available to Deal";
        public const string ValueOfHoldings = "Value Of Holdings";
        public const string TotalAccountValue = "Total Account Value";
        public const string Collateral = "Collateral";
    }
}
