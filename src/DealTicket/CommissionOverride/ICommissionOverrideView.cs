/*
 * View contract for commission override input. The commission error is shown per commission type,
 * the amount and the comment are enabled separately, and the amount's display follows a format
 * string.
 */
using L2.Business.OrderManager.CommissionOverride;

namespace L2.CommonControls.DealTicket.CommissionOverride
{
    public interface ICommissionOverrideView
    {
        void ShowCommissionError(CommissionType commissionType);
        void HideCommissionError();
        void EnableCommissionAmount();
        void DisableCommissionAmount();
        void ShowCommentError();
        void HideCommentError();
        void EnableCommissionComment();
        void DisableCommissionComment();
        void UpdateValidationVisual();
        void UpdateCommissionAmountFormatString(string formatString);
    }
}
