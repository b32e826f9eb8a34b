/*
 * Contract for a margin details window that raises refresh and close events to its owner and is
 * driven through calls that switch it between progress, error and details displays.
 */
namespace L2.CommonControls.MarginDetails
{
    public interface IMarginDetailsView
    {
        event System.EventHandler RefreshRequested;

        event System.EventHandler ViewClosed;

        void Initialize(IMarginDetailsModel model);

        void SetUIValues();
        void SetupForm();
        void ShowError(string errorMessage);
        void ShowDetails();
        void ShowProgress();
        void UpdateAmountDisplay(string marginCurrencyIsoCode, double marginAmount, string accountCurrencyIsoCode, double accountAmount, bool currenciesAreSame);

        void Close();
    }
}
