/*
 * View taking a holding's quantity, currency, purchase cost, profit or loss, market value and
 * average price, plus a profile message flag.
 */
namespace L2.CommonControls.ShareHoldingSummary
{
    public interface IShareHoldingSummaryView
    {
        void Update(decimal quantity, string currency, decimal purchaseCost, decimal profitLoss, decimal marketValue, decimal averagePrice);
        void ShowMessageForProfiles(bool isProfile);
    }
}
