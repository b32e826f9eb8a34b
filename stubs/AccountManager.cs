// Stand-in for the account side of L2.Business (AccountManager, AccountDefinition,
// AccountSiteType) and of its session (MainSessionView), whose servers can't be had: the user's
// accounts and flags come from the stand-in data.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using L2.Business.AccountManagement;
using L2.StandIn;

namespace L2.Business.AccountManagement
{
    /// <summary>What an order is dealt on: an account, or a profile that splits it across accounts.</summary>
    public interface IAllocationIdentifier
    {
        string Account { get; }
    }

    /// <summary>The kinds of account (site types): full names and their abbreviations.</summary>
    public static class AccountSiteType
    {
        public const string SiteTypeCfd = "CFD";
        public const string SiteTypeCfdAbr = "C";
        public const string SiteTypePhysical = "Physical";
        public const string SiteTypePhysicalAbr = "P";
        public const string SiteTypeBetting = "Spread Betting";
        public const string SiteTypeBettingAbr = "M";

        /// <summary>The full name of an abbreviated site type, or the text itself.</summary>
        public static string FullText(string siteType)
        {
            switch (siteType)
            {
                case SiteTypeCfdAbr: return SiteTypeCfd;
                case SiteTypePhysicalAbr: return SiteTypePhysical;
                case SiteTypeBettingAbr: return SiteTypeBetting;
                default: return siteType;
            }
        }
    }
}

namespace L2.Business
{
    public class AccountDefinition : IAllocationIdentifier, System.IComparable<AccountDefinition>
    {
        public AccountDefinition(string account)
            : this(account, null)
        {
        }

        public AccountDefinition(string account, string siteType)
        {
            Account = account;
            SiteType = siteType;
        }

        /// <summary>The text has an account id's form: letters and digits only, with a digit.</summary>
        public static bool IsAccountIDValid(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsLetterOrDigit) && text.Any(char.IsDigit);
        }

        public string Account { get; private set; }

        public string AccountID
        {
            get { return Account; }
        }

        /// <summary>The abbreviated site type (AccountSiteType).</summary>
        public string SiteType { get; private set; }

        /// <summary>A share-dealing (physical) account.</summary>
        public bool IsPhysicalAccount
        {
            get { return SiteType == AccountSiteType.SiteTypePhysicalAbr; }
        }

        /// <summary>The user deals on the account under a power of attorney (the data's poa="true").</summary>
        public bool IsPOA { get; set; }

        /// <summary>The funding restrictions on the account (the data's restrictions), or null.</summary>
        public string AccountFundingRestrictions { get; set; }

        public override string ToString()
        {
            return Account;
        }

        /// <summary>Accounts sort by their id.</summary>
        public int CompareTo(AccountDefinition other)
        {
            return string.CompareOrdinal(Account, other == null ? null : other.Account);
        }
    }

    /// <summary>The user's master account and its sub-accounts.</summary>
    public class AccountManager : IBusinessAccountManager
    {
        private static readonly AccountManager _instance = new AccountManager();

        public static AccountManager Instance
        {
            get { return _instance; }
        }

        /// <summary>The user works for the firm (an internal user).</summary>
        public bool IGUser
        {
            get { return StandInData.UserAttribute("igUser") == "true"; }
        }

        /// <summary>The user books for the bet-input desk's clients.</summary>
        public bool BetInputUser
        {
            get { return StandInData.UserAttribute("betInputUser") == "true"; }
        }

        /// <summary>The user's account, as the servers know the user.</summary>
        public string Account
        {
            get { return StandInData.UserAttribute("account"); }
        }

        public MasterAccountDefinition MasterAccount
        {
            get { return new MasterAccountDefinition(StandInData.UserAttribute("account")); }
        }

        /// <summary>The user's accounts changed: the stand-in data was loaded again.</summary>
        public event System.Action<L2.GeneralFunctionLibrary.IUpdate> UpdateEvent;

        private AccountManager()
        {
            StandInData.Loaded += (sender, e) => UpdateEvent?.Invoke(null);
        }

        /// <summary>The user deals on the account (one of the sub-accounts).</summary>
        public bool HasAccount(string account)
        {
            return GetAccount(account) != null;
        }

        /// <summary>The sub-account of that name, or null.</summary>
        public AccountDefinition GetAccount(string account)
        {
            return SubAccounts.FirstOrDefault(a => a.Account == account);
        }

        public bool HasSubAccounts
        {
            get { return SubAccounts.Count > 0; }
        }

        public bool HasCFDSubAccounts
        {
            get { return SubAccounts.Any(a => a.SiteType == AccountSiteType.SiteTypeCfdAbr); }
        }

        public bool HasPhysicalSubAccounts
        {
            get { return SubAccounts.Any(a => a.SiteType == AccountSiteType.SiteTypePhysicalAbr); }
        }

        public List<AccountDefinition> CFDSubAccounts
        {
            get { return SubAccounts.Where(a => a.SiteType == AccountSiteType.SiteTypeCfdAbr).ToList(); }
        }

        public List<AccountDefinition> PhysicalSubAccounts
        {
            get { return SubAccounts.Where(a => a.SiteType == AccountSiteType.SiteTypePhysicalAbr).ToList(); }
        }

        public List<AccountDefinition> SubAccounts
        {
            get
            {
                XElement accounts = StandInData.Document.Root.Element("Accounts");
                if (accounts == null) return new List<AccountDefinition>();
                return accounts.Elements("Account").Select(a => new AccountDefinition(StandInData.Attribute(a, "id"), StandInData.Attribute(a, "siteType")) { IsPOA = StandInData.Attribute(a, "poa") == "true", AccountFundingRestrictions = StandInData.Attribute(a, "restrictions") }).ToList();
            }
        }
    }
}

namespace L2.Business.Rest.Session
{
    /// <summary>The user's session: its regulatory flags.</summary>
    public class MainSessionView
    {
        private static readonly MainSessionView _instance = new MainSessionView();

        public static MainSessionView Instance
        {
            get { return _instance; }
        }

        private static readonly SessionState _sessionState = new SessionState();

        public static SessionState SessionState
        {
            get { return _sessionState; }
        }

        public bool IsMifid2Compliant
        {
            get { return StandInData.UserAttribute("mifid2Compliant") == "true"; }
        }

        /// <summary>Why a user who is not MiFID II compliant may not deal.</summary>
        public static string MifidIIErrorMessage
        {
            get { return "Dealing is unavailable until your MiFID II details are complete. Please contact us."; }
        }
    }
}
