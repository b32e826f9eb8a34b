namespace L2.CommonControls.AccountStreamingFigures
{
    /// <summary>
    /// Supplies the translated label and tooltip for each figure. Most figures pair a label with a
    /// tooltip; ExecutionTooltip has no label beside it.
    /// </summary>
    internal interface IResourcesAdapter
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
        string AvailableToWithdrawTooltip { get;  }
        string UnsettledCredit { get;  }
        string UnsettledCreditTooltip { get; }
        string UnsettledDebit { get; }
        string UnsettledDebitTooltip { get;  }
        string ExecutionTooltip { get; }
        string AvailableToDeal { get; }
        string AvailableToDealTooltip { get;  }
        string ValueOfHoldings { get; }
        string ValueOfHoldingsTooltip { get; }
        string TotalAccountValue { get; }
        string TotalAccountValueTooltip { get; }
        string CashBalance { get; }
        string CashBalanceToolTip { get; }
        string Collateral { get; }
        string CollateralTooltip { get; }
    }
}
