/*
 * View contract for share dealing charges. It sets the instrument and charge parameters, adds
 * stockbroking charges, removes them by key or clears them all, and shows a total.
 */
using L2.Business;
using IG.L2.FrontEnd.DealingRest.Responses;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public interface ISharesChargesView
    {
        void UpdateInstrument(InstrumentDefinitionClass instrument);

        void UpdateCharges(ChargesParameters chargesParameters);

        void AddStockbrokingCharge(StockbrokingCharge stockbrokingCharge);

        void RemoveStockbrokingCharge(string stockbrokingChargeKey);

        void ClearStockbrokingCharges();

        void ShowTotal(MonetaryAmount total);
    }
}
