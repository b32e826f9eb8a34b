/*
 * Two parameterless void delegate types, named for loading and saving used accounts.
 */
using L2.Business.AccountManagement;
using L2.Business.Instruments;

namespace L2.CommonControls.BetInput.AccountManagement.Persistance
{
    public delegate void AsyncLoadUsedAccounts();
    public delegate void AsyncSaveUsedAccounts();
}
