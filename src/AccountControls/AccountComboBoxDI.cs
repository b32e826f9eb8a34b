/*
 * Hands out the account and profile managers' shared Instance objects through virtual methods, so
 * a subclass can supply other implementations.
 */
using L2.Business;

namespace L2.CommonControls.AccountControls
{
    public class AccountComboBoxDI
    {
        public virtual IBusinessAccountManager ResolveBusinessAccountManager()
        {
            return AccountManager.Instance;
        }

        public virtual IProfileManager ResolveProfileManager()
        {
            return ProfileManager.Instance;
        }
    }
}
