/*
 * Decides from an epic and an account whether a warning message should be displayed.
 */
using L2.Business.AccountManagement;

namespace L2.CommonControls.BrokerVanillaOptionWarning.VanillaOptionChecker
{
    public interface IBrokerVanillaOptionsWarningChecker
    {
        bool ShouldMsgWarningBeDisplayed(string epic, IAccountDetails account);
    }
}
