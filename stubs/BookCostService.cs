// Stand-in for the book-cost service of L2.Business.Positions and its server, which can't be
// had. The server side (AmendPortfolioRequester) checks each amend against the holdings of the
// stand-in data, stores the new cost, answers OK or Fail and broadcasts the new cost.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.Positions.Updates;
using L2.GeneralFunctionLibrary.Delegates;
using L2.StandIn;

namespace L2.Business.Positions.Updates
{
    /// <summary>An amend of one holding's book cost.</summary>
    public class BookCostUpdate
    {
        public string Account { get; set; }
        public string StockDescription { get; set; }
        public string PreviousBookCost { get; set; }
        public string NewBookCost { get; set; }
    }
}

namespace L2.Business.Positions.Portfolio
{
    /// <summary>The book-cost server: holds the holdings and answers amends.</summary>
    public class AmendPortfolioRequester
    {
        public const string STATUS_OK = "OK";
        public const string STATUS_FAIL = "Fail";

        private static readonly AmendPortfolioRequester _instance = new AmendPortfolioRequester();

        public static AmendPortfolioRequester Instance
        {
            get { return _instance; }
        }

        /// <summary>Raised with (account, new book cost) after a successful amend.</summary>
        public event TwoParamsDelegate<string, string> BookCostChanged;

        /// <summary>The holding of the account in that stock, or null.</summary>
        public XElement FindHolding(string account, string stockDescription)
        {
            XElement holdings = StandInData.Document.Root.Element("Holdings");
            if (holdings == null) return null;
            return holdings.Elements("Holding").FirstOrDefault(h =>
                StandInData.Attribute(h, "account") == account && StandInData.Attribute(h, "stock") == stockDescription);
        }

        /// <summary>Checks the amend, stores the new cost and answers OK, or answers Fail.</summary>
        public string Amend(BookCostUpdate update)
        {
            StandInData.Print("BookCost", "request: account {0}, stock {1}, new cost {2}",
                update == null ? null : update.Account, update == null ? null : update.StockDescription, update == null ? null : update.NewBookCost);

            decimal newCost;
            XElement holding = update == null ? null : FindHolding(update.Account, update.StockDescription);
            if (holding == null
                || !decimal.TryParse(update.NewBookCost, NumberStyles.Number, CultureInfo.InvariantCulture, out newCost)
                || newCost < 0)
            {
                StandInData.Print("BookCost", "answer: {0}", STATUS_FAIL);
                return STATUS_FAIL;
            }

            string stored = newCost.ToString(CultureInfo.InvariantCulture);
            holding.SetAttributeValue("bookCost", stored);
            StandInData.Print("BookCost", "answer: {0}; broadcast: account {1}, book cost {2}", STATUS_OK, update.Account, stored);
            if (BookCostChanged != null) BookCostChanged(update.Account, stored);
            return STATUS_OK;
        }
    }

    /// <summary>A client's connection to the book-cost server: sends amends, reports their status
    /// and passes on the broadcasts for the accounts it subscribed to.</summary>
    public class AmendPortfolioInjector
    {
        private readonly AmendPortfolioRequester _requester;
        private readonly List<string> _accounts = new List<string>();

        public event SingleParamDelegate<string> UpdateStatusEvent;
        public event TwoParamsDelegate<string, string> BroadcastUpdateEvent;

        public AmendPortfolioInjector(AmendPortfolioRequester requester)
        {
            _requester = requester;
            _requester.BookCostChanged += RequesterBookCostChanged;
        }

        public void AmendPortfolio(BookCostUpdate update)
        {
            if (update != null && !_accounts.Contains(update.Account)) _accounts.Add(update.Account);
            string status = _requester.Amend(update);
            if (UpdateStatusEvent != null) UpdateStatusEvent(status);
        }

        public void CancelSubscription(string account)
        {
            _accounts.Remove(account);
            if (_accounts.Count == 0) _requester.BookCostChanged -= RequesterBookCostChanged;
        }

        private void RequesterBookCostChanged(string account, string newBookCost)
        {
            if (_accounts.Contains(account) && BroadcastUpdateEvent != null) BroadcastUpdateEvent(account, newBookCost);
        }
    }
}
