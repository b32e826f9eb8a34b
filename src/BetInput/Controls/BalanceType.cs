/*
 * Kinds of account balance figure, ranging from funds to the amount that can be withdrawn.
 */
namespace L2.CommonControls.BetInput.Controls
{
    public enum BalanceType
    {
        Funds,
        Deposit,
        Equity,
        ProfitLoss,
        EquityUsed,
        CanWithdraw
    }
}
