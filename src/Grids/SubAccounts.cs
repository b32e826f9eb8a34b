/*
 * Lazily creates one shared object that turns AccountManager's account lists into either combo-box
 * editors or plain string lists for an instrument. Both public methods choose the list in the same
 * order: CFD and physical takes all SubAccounts, CFD alone takes CFDSubAccounts, physical alone
 * takes PhysicalSubAccounts, and betting or an empty SiteType takes SubAccounts. Any other
 * instrument gets an empty result. Each account becomes "Account - AccountID", except that an IG
 * user sees the master account as "MASTER". The IG flag and the master account definition are read
 * once at construction, so a later replacement of either is not seen.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls.Grids
{
    public class SubAccounts
    {
        private static SubAccounts _instance;

        private AccountManager _accountManager;
        private MasterAccountDefinition masterAccountDefinition;
        private readonly bool _iGuser;

        protected SubAccounts(IUserManager userManager, AccountManager accountManager)
        {
            _iGuser = userManager.IGUser;
            _accountManager = accountManager;
            masterAccountDefinition = _accountManager.MasterAccount;
        }

        /// <summary>
        /// Built on first read from UserManager.Instance and AccountManager.Instance, then reused
        /// for every later call.
        /// </summary>
        public static SubAccounts Instance => _instance ?? (_instance = new SubAccounts(UserManager.Instance, AccountManager.Instance));

        public RepositoryItemComboBox GetRepositoryItemComboBox(InstrumentDefinitionClass instrument)
        {
            var comboBox = new RepositoryItemComboBox();

            // When none of the branches match, the empty combo box created above is returned
            // without styling or items.
            if (instrument.IsCFD && instrument.IsPhysical)
            {
                comboBox = CreateRepositoryItemComboBox(_accountManager.SubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsCFD)
            {
                comboBox = CreateRepositoryItemComboBox(_accountManager.CFDSubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsPhysical)
            {
                comboBox = CreateRepositoryItemComboBox(_accountManager.PhysicalSubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsBetting || string.IsNullOrEmpty(instrument.SiteType))
            {
                comboBox = CreateRepositoryItemComboBox(_accountManager.SubAccounts, masterAccountDefinition);
            }

            return comboBox;
        }

        public List<string> GetAvailableAccounts(InstrumentDefinitionClass instrument)
        {
            var accounts = new List<string>();

            // Uses the same branch order as GetRepositoryItemComboBox, so both methods offer the
            // same accounts for a given instrument.
            if (instrument.IsCFD && instrument.IsPhysical)
            {
                accounts = CollectAccounts(_accountManager.SubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsCFD)
            {
                accounts = CollectAccounts(_accountManager.CFDSubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsPhysical)
            {
                accounts = CollectAccounts(_accountManager.PhysicalSubAccounts, masterAccountDefinition);
            }
            else if (instrument.IsBetting || string.IsNullOrEmpty(instrument.SiteType))
            {
                accounts = CollectAccounts(_accountManager.SubAccounts, masterAccountDefinition);
            }

            return accounts;
        }

        private List<string> CollectAccounts(IEnumerable<AccountDefinition> subAccounts, MasterAccountDefinition masterAccountDefinition)
        {
            var accounts = new List<string>();

            foreach (var account in subAccounts)
            {
                // Only IG users get "MASTER" in place of the master account; entries keep the
                // source order and duplicates are not removed.
                if (_iGuser && account.Account == masterAccountDefinition.Account)
                    accounts.Add("MASTER");
                else
                    accounts.Add(account.Account + " - " + account.AccountID);
            }

            return accounts;
        }

        private RepositoryItemComboBox CreateRepositoryItemComboBox(IEnumerable<AccountDefinition> subAccounts, MasterAccountDefinition masterAccountDefinition)
        {
            var comboBox = new RepositoryItemComboBox();

            // Users who are not IG can only pick from the list, while IG users may also type free
            // text.
            if (!_iGuser)
                comboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            comboBox.Appearance.ForeColor = L2ScreenColours.L2ForeColor;
            comboBox.Appearance.BackColor = L2ScreenColours.L2BackColor;
            // The combo box sorts its items, unlike CollectAccounts, whose list keeps the source
            // order.
            comboBox.Sorted = true;

            foreach (var account in subAccounts)
            {
                if (_iGuser && account.Account == masterAccountDefinition.Account)
                    comboBox.Items.Add("MASTER");
                else
                    comboBox.Items.Add(account.Account + " - " + account.AccountID);
            }

            return comboBox;
        }

    }
}
