namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    /// <summary>
    /// What the account details strip shows of a client or account.
    /// </summary>
    public class IdentifierInfo
    {
        public string Name { get; set; }

        public string AccountType { get; set; }

        public bool HasSubAccounts { get; set; }

        public string SiteTypeFullText { get; set; }

        public string WebSiteId { get; set; }

        public string AccountFundingRestrictions { get; set; }

        public string Label { get; set; }

        public string NegativeBalanceProtection { get; set; }
    }
}
