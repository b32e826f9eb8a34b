/*
 * View contract for splitting an order between a main account and a power-of-attorney account. One
 * call passes the order together with both allocations, and account details are updated
 * separately.
 */
using L2.Business;
using L2.Business.AccountManagement;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountSplitPanel
{
    public interface IAccountSplitView
    {
        void UpdateMainAccountAndPowerOfAttorneyAccount(L2Order_BetInput l2OrderBetInput,
                                                        IAllocationIdentifier mainAccountAllocationIdentifier,
                                                        IAllocationIdentifier powerOfAttorneyAllocationIdentifier);

        void UpdateAccountDetails(IAccountDetails accountDetails);
    }
}
