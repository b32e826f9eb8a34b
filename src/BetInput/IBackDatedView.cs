using L2.Business.BetInput;

namespace L2.CommonControls.BetInput
{
    /// <summary>
    /// The back-dating section of a bet-input ticket, as the ticket drives it.
    /// </summary>
    public interface IBackDatedView
    {
        void OnOrderTypeChanged(string orderType);
        void SetOrder(IL2Order_BetInput order);
    }
}
