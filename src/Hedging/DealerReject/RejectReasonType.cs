/*
 * Reasons a dealer can give for rejecting a hedge, with Other for any remaining case.
 */
namespace L2.CommonControls.Hedging.DealerReject
{
    public enum RejectReasonType
    {
        NoLongerOverExposed,
        NeedToTradeMoreThanMaxClipSize,
        Other
    }
}
