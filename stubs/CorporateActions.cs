// Stand-in for the account details service of L2.Business.AccountManagement.Accounts
// (AccountDetailsService) as the corporate actions dialog and the bet split form use it, whose
// server can't be had: an account's corporate actions are the CorporateAction records of the
// stand-in data with that account, answered on its own thread; an account's details (its client)
// are looked up at once. It prints one line per request and answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using L2.StandIn;

namespace L2.Business.AccountManagement.Accounts
{
    /// <summary>A corporate action open to an account.</summary>
    public class CorporateActionDetails
    {
        public CorporateActionDetails(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>The account details server: looks up the account's records in the stand-in data.</summary>
    public partial class AccountDetailsService
    {
        public IAsyncResult BeginCorporateActionsLookup(string account, AsyncCallback callback, object state)
        {
            StandInData.Print("AccountDetails", "request: corporate actions of {0}", account);
            var answer = new TaskCompletionSource<IList<CorporateActionDetails>>(state);
            Task.Run(() =>
            {
                answer.SetResult(CorporateActions(account));
                if (callback != null) callback(answer.Task);
            });
            return answer.Task;
        }

        /// <summary>The account's details, looked up at once.</summary>
        public AccountDetails AccountLookup(string account)
        {
            StandInData.Print("AccountDetails", "request: details of {0}", account);
            var details = new AccountDetails(account);
            StandInData.Print("AccountDetails", "answer: {0} is {1}'s", account, details.ClientName ?? "no client");
            return details;
        }

        public IList<CorporateActionDetails> EndCorporateActionsLookup(IAsyncResult result)
        {
            return ((Task<IList<CorporateActionDetails>>)result).Result;
        }

        private static IList<CorporateActionDetails> CorporateActions(string account)
        {
            XElement list = StandInData.Document.Root.Element("CorporateActions");
            List<XElement> found = list == null ? new List<XElement>()
                : list.Elements("CorporateAction").Where(e => account != null && StandInData.Attribute(e, "account") == account).ToList();
            StandInData.Print("AccountDetails", "answer: {0} corporate actions for {1}{2}", found.Count, account,
                string.Concat(found.Select(e => string.Format(", {0} ({1})", StandInData.Attribute(e, "name"), StandInData.Attribute(e, "symbol")))));
            return found.Select(e => new CorporateActionDetails(StandInData.Attribute(e, "name"))).ToList();
        }
    }
}
