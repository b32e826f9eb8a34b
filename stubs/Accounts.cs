// Stand-in for the account-details service of L2.Business (AccountRequester, AccountDetails) and
// the session's current account (MainSessionView.SessionState), whose servers can't be had:
// an account's details are found among the user's accounts in the stand-in data, and the
// requester prints one line per request and answer.
using System;
using System.Linq;
using System.Xml.Linq;
using L2.Business.AccountManagement;
using L2.StandIn;

namespace L2.Business.AccountManagement
{
    /// <summary>What the account-details service knows of an account.</summary>
    public partial class AccountDetails : IAccountDetails
    {
        /// <summary>No account: the details of an empty account.</summary>
        public AccountDetails() : this(string.Empty)
        {
        }

        public AccountDetails(string account)
        {
            Account = account;
        }

        public string Account { get; private set; }

        /// <summary>The name of the account's client (the data's client on the account).</summary>
        public string ClientName
        {
            get { return AccountAttribute("client") ?? ClientOfAccount(); }
        }

        public bool IsEmptyAccount
        {
            get { return string.IsNullOrEmpty(Account); }
        }

        /// <summary>The data's igus="true" on the account.</summary>
        public bool IsIGUSAccount
        {
            get { return AccountAttribute("igus") == "true"; }
        }

        public bool IsBettingAccount
        {
            get { return AccountAttribute("siteType") == AccountSiteType.SiteTypeBettingAbr; }
        }

        public bool IsCFDAccount
        {
            get { return AccountAttribute("siteType") == AccountSiteType.SiteTypeCfdAbr; }
        }

        public bool IsPhysicalAccount
        {
            get { return AccountAttribute("siteType") == AccountSiteType.SiteTypePhysicalAbr; }
        }

        /// <summary>An attribute of the account in the data, or null.</summary>
        private string AccountAttribute(string name)
        {
            XElement account = StandInData.Document.Root.Descendants("Account").FirstOrDefault(a => StandInData.Attribute(a, "id") == Account);
            return account == null ? null : StandInData.Attribute(account, name);
        }

        /// <summary>Details that are there and of a US account.</summary>
        public static bool IsIGUSAccountInstance(IAccountDetails details)
        {
            return details != null && details.IsIGUSAccount;
        }
    }

    /// <summary>What the client-details service knows of a client's account.</summary>
    public partial interface IAccountDetails
    {
        string Account { get; }
        /// <summary>The account is booked with the US business.</summary>
        bool IsIGUSAccount { get; }
        bool IsBettingAccount { get; }
        bool IsCFDAccount { get; }
        bool IsPhysicalAccount { get; }
        /// <summary>No account is chosen.</summary>
        bool IsEmptyAccount { get; }
    }
    // AccountIdentifier and BetInputIdentityCoordinator: see AccountLookup.cs.
}

namespace L2.Business.BetInputAccountService
{
    public delegate void AccountRequesterResultDelegate(AccountDetails account);

    public delegate void AccountRequesterFailedResultDelegate(string account);

    /// <summary>Looks up an account's details: the user's own accounts are known, any other is not found.</summary>
    public class AccountRequester
    {
        private static readonly AccountRequester _instance = new AccountRequester();

        public static AccountRequester Instance
        {
            get { return _instance; }
        }

        public void GetDetailsForAccount(string account, AccountRequesterResultDelegate found, AccountRequesterFailedResultDelegate notFound)
        {
            AccountManager accounts = AccountManager.Instance;
            bool known = account != null && (account == accounts.MasterAccount.Account || accounts.SubAccounts.Any(a => a.Account == account));
            StandInData.Print("Accounts", "details of {0}: {1}", account, known ? "found" : "not found");
            if (known)
            {
                found(new AccountDetails(account));
            }
            else
            {
                notFound(account);
            }
        }
    }
}

namespace L2.Business.Rest.Session
{
    /// <summary>The account the user is logged in with.</summary>
    public class CurrentAccount
    {
        /// <summary>The account's positions always carry a guaranteed (limited-risk) stop.</summary>
        public bool LimitedRisk
        {
            get { return StandInData.UserAttribute("limitedRisk") == "true"; }
        }
    }

    /// <summary>The state of the user's session.</summary>
    public class SessionState
    {
        private readonly CurrentAccount _currentAccount = new CurrentAccount();

        public CurrentAccount CurrentAccount
        {
            get { return _currentAccount; }
        }
    }
}
