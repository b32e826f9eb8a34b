/*
 * Shares a current allocation identifier and an event that carries an identifier when the account
 * updates.
 */
using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.MiniInstrument.Panels
{
    public interface ISharedAccount
    {
        event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;
        IAllocationIdentifier Account { get; }
    }
}
