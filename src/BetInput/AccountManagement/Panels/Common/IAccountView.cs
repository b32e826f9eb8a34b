/*
 * Members shared by the account panels: clear identifiers, switch positions mode, and show notes
 * from client and account details.
 */
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.Common
{
    public interface IAccountView
    {
        void ClearIdentifiers();
        void UpdatePositionsMode(bool positionsMode);
        void ShowNotes(IClientDetails clientDetails, IAccountDetails accountDetails);
    }
}
