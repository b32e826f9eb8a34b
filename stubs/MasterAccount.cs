// Stand-in for the master account of L2.Business (MasterAccountDefinition): the user's own
// account, as AccountManager.MasterAccount gives it, told apart from the sub-accounts.
namespace L2.Business
{
    /// <summary>The user's master account (the data's User account).</summary>
    public class MasterAccountDefinition : AccountDefinition
    {
        public MasterAccountDefinition(string account)
            : base(account, null)
        {
        }
    }
}
