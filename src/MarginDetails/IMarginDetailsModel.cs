/*
 * Describes the data a margin details display reads: account and deal identifiers, margin and
 * account amounts with their currencies, a conversion rate with a readiness flag, and error state.
 * Extending INotifyPropertyChanged lets a view subscribe to value changes instead of polling them.
 */
using L2.Business;
using L2.Business.AccountManagement;
using System;
using System.ComponentModel;

namespace L2.CommonControls.MarginDetails
{
    public interface IMarginDetailsModel : INotifyPropertyChanged
    {
        string ErrorMessage { get; set; }

        IAccountDetails AccountDetails { get; }

        DateTime RequestTime { get; set; }

        string Account { get; set; }

        string DealID { get; set; }

        double AccountAmount { get; set; }

        Currency AccountCurrency { get; set; }

        string DisplayName { get; }

        bool HasError { get; }

        bool IsRateReady { get; set; }

        double CurrencyRate { get; set; }

        double MarginAmount { get; set; }

        Currency MarginCurrency { get; set; }

        string Symbol { get; set; }

        bool UseAccountCurrency { get; set; }

        bool CurrenciesAreSame { get; }

        ToolTipOrderDetails ToolTipOrder { get; }
    }
}
