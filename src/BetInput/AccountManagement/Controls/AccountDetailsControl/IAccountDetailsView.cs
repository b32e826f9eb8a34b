/*
 * View contract that shows account details and refreshes the nickname's font.
 */
namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    public interface IAccountDetailsView
    {
        void ShowAccountDetails();
        void UpdateNickNameFont();
    }
}
