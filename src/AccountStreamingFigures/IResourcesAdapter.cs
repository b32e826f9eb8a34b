/*
 * Supplies the display text for account figure labels and their tooltips through an interface,
 * with an implementation that reads each string from the project's Resources class. Code written
 * against IResourcesAdapter can be given any other implementation that returns the same set of
 * strings.
 */
using L2.CommonControls.Properties;


namespace L2.CommonControls.AccountStreamingFigures
{
    /// <summary>
    /// Most figures come as a label plus a matching Tooltip member. Account has only a label, and
    /// ExecutionTooltip has no label counterpart here.
    /// </summary>
    public interface IResourcesAdapter
    {
        string Account { get; }
        string Funds { get; }
        string FundsTooltip { get; }
        string Deposit { get; }
        string DepositTooltip { get; }
        string Equity { get; }
        string EquityTooltip { get; }
        string ProfitLoss { get; }
        string ProfitLossTooltip { get; }
        string EquityUsed { get; }
        string EquityUsedTooltip { get; }
        string AvailableToWithdraw { get; }
        string AvailableToWithdrawTooltip { get; }
        string UnsettledCredit { get; }
        string UnsettledDebit { get; }
        string UnsettledCreditTooltip { get; }
        string UnsettledDebitTooltip { get; }
        string ExecutionTooltip { get; }
        string AvailableToDeal { get; }
        string AvailableToDealTooltip { get; }
        string ValueOfHoldings { get; }
        string ValueOfHoldingsTooltip { get; }
        string TotalAccountValue { get; }
        string TotalAccountValueTooltip { get; }
        string CashBalance { get; }
        string CashBalanceToolTip { get; }
        string Collateral { get; }
        string CollateralTooltip { get; }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly. Each getter reads
    /// its Resources property on every access rather than caching it.
    /// </summary>
    class ResourcesAdapter : IResourcesAdapter
    {
        public string Account
        {
            get { return Resources.Account; }
        }

        public string Funds
        {
            get { return Resources.Funds; }
        }

        public string FundsTooltip
        {
            get { return Resources.FundsTooltip; }
        }

        public string Deposit
        {
            get { return Resources.Deposit; }
        }

        public string DepositTooltip
        {
            get { return Resources.DepositTooltip; }
        }

        public string Equity
        {
            get { return Resources.Equity; }
        }

        public string EquityTooltip
        {
            get { return Resources.EquityTooltip; }
        }

        public string ProfitLoss
        {
            get { return Resources.ProfitLoss; }
        }

        public string ProfitLossTooltip
        {
            get { return Resources.ProfitLossTooltip; }
        }

        public string EquityUsed
        {
            get { return Resources.EquityUsed; }
        }

        public string EquityUsedTooltip
        {
            get { return Resources.EquityUsedTooltip; }
        }

        public string AvailableToWithdraw
        {
            get { return Resources.AvailableToWithdraw; }
        }

        public string AvailableToWithdrawTooltip
        {
            get { return Resources.AvailableToWithdrawTooltip; }
        }

        public string UnsettledCredit
        {
            // These two labels map to resource keys whose names differ from the member names
            // (Unsettled_Credit_Cash and Unsettled_Debit_Cash), unlike most members, which map to
            // a key of the same name.
            get { return Resources.Unsettled_Credit_Cash; }
        }

        public string UnsettledDebit
        {
            get { return Resources.Unsettled_Debit_Cash; }
        }

        public string UnsettledCreditTooltip
        {
            get { return Resources.UnsettledCreditTooltip; }
        }

        public string UnsettledDebitTooltip
        {
            get { return Resources.UnsettledDebitTooltip; }
        }

        public string ExecutionTooltip
        {
            get { return Resources.ExecutionTooltip; }
        }

        public string AvailableToDeal
        {
            get { return Resources.AvailableToDeal; }
        }

        public string AvailableToDealTooltip
        {
            get { return Resources.AvailableToDealTooltip; }
        }

        public string ValueOfHoldings
        {
            get { return Resources.ValueOfHoldings; }
        }

        public string ValueOfHoldingsTooltip
        {
            get { return Resources.ValueOfHoldingsTooltip; }
        }

        public string TotalAccountValue
        {
            get { return Resources.TotalAccountValue; }
        }

        public string TotalAccountValueTooltip
        {
            get { return Resources.TotalAccountValueTooltip; }
        }
        
        public string CashBalance
        {
            get { return Resources.CashBalance; }
        }

        /// <summary>
        /// The member is spelled CashBalanceToolTip, with a capital T, but it reads the resource
        /// key CashBalanceTooltip. Keep the interface spelling when implementing or calling it.
        /// </summary>
        public string CashBalanceToolTip
        {
            get { return Resources.CashBalanceTooltip; }
        }

        public string Collateral
        {
            get { return Resources.Collateral; }
        }

        public string CollateralTooltip
        {
            get { return Resources.CollateralTooltip; }
        }
    }
}
