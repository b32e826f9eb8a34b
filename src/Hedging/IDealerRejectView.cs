/*
 * View contract for a dealer reject form: show or hide the reason error, enable or disable the
 * reason, and refresh the validation visual.
 */
namespace L2.CommonControls.Hedging
{
    public interface IDealerRejectView
    {
        void ShowRejectReasonError();
        void HideRejectReasonError();
        void EnableRejectReason();
        void DisableRejectReason();
        void UpdateValidationVisual();
    }
}
