using System.Collections.Generic;
using L2.Business;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// The Dealing page: the default account of the deal tickets, one-click dealing on the HS
    /// panels (a limit day order) and how long a submitted order waits for its answer.
    /// </summary>
    public class DealingPreferences : OptionsPreferenceControl
    {
        public DealingPreferences() : base("PreferencesDealing_Name")
        {
            AddComboBoxOption("DefaultAccount", string.Empty, translator.GetWord("PreferencesDealing_DefaultAccount"), Accounts());
            AddCheckBoxOption("HSOneClick", string.Empty, translator.GetWord("PreferencesDealing_HSOneClick"), "LimitDay", string.Empty);
            AddNumericOption("SubmitTimeout", "30000", translator.GetWord("PreferencesDealing_SubmitTimeout"), 1000, 600000, 1000);
        }

        /// <summary>The master account and its sub-accounts.</summary>
        private static OptionValue[] Accounts()
        {
            var accounts = new List<OptionValue>();
            AccountDefinition master = AccountManager.Instance.MasterAccount;
            if (master != null) accounts.Add(new OptionValue(master.Account, master.Account));
            foreach (AccountDefinition account in AccountManager.Instance.SubAccounts)
            {
                accounts.Add(new OptionValue(account.Account, account.Account));
            }
            return accounts.ToArray();
        }
    }
}
