// Stand-in for the account streaming figures of L2.Business (the streaming figures service and its
// subscriptions, the account manager's interface), the core dealing margin service
// (L2.Business.Deposit, BetInputAccountService), the currency converter's interface and the
// repository of the figures a user chose to see (L2.GeneralFunctionLibrary.StreamingFigures), whose
// servers and files can't be had. The figures are worked out from the store's account balances and
// the deposit of the account's positions; StreamingFiguresService.ChangeBalance changes a balance
// and pushes the new figures to the account's subscriptions. The chosen figures are kept per user
// in a file next to the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using L2.Business.AccountManagement;
using L2.Business.Deposit.Interfaces;
using L2.Business.Deposit.Model;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>The user's accounts and flags (AccountManager).</summary>
    public interface IBusinessAccountManager
    {
        List<AccountDefinition> SubAccounts { get; }
        bool IGUser { get; }
        bool BetInputUser { get; }
        string Account { get; }
    }

    /// <summary>Converts between two currencies and tells when its rate changes.</summary>
    public interface ICurrencyConverter
    {
        double Rate { get; }
        bool IsRateValid { get; }
        event EventHandler ExchangeRateUpdate;
    }
}

namespace L2.Business.AccountStreamingFigures
{
    /// <summary>An account's figures; a figure the update does not carry is null.</summary>
    public class StreamingFigures
    {
        public decimal? AvailableCash { get; set; }
        public decimal? TotalDeposit { get; set; }
        public decimal? Equity { get; set; }
        public decimal? TotalGainLoss { get; set; }
        public decimal? EquityPercentage { get; set; }
        public decimal? AvailableToWithdraw { get; set; }
        public decimal? AvailableToDeal { get; set; }
        public decimal? UnsettledCreditCash { get; set; }
        public decimal? UnsettledDebitCash { get; set; }
        public decimal? ValueOfHoldings { get; set; }
        public decimal? Collateral { get; set; }
    }

    public class StreamingFiguresUpdateEventArgs : EventArgs
    {
        public StreamingFiguresUpdateEventArgs(string account, StreamingFigures streamingFigures)
        {
            Account = account;
            StreamingFigures = streamingFigures;
        }

        public string Account { get; private set; }
        public StreamingFigures StreamingFigures { get; private set; }
    }

    /// <summary>No subscription could be made for the account.</summary>
    public class StreamingFiguresTimeoutException : Exception
    {
        public StreamingFiguresTimeoutException(string account) : base("No streaming figures for " + account)
        {
            Account = account;
        }

        public string Account { get; private set; }
    }

    public interface IStreamingFiguresSubscription
    {
        event EventHandler<StreamingFiguresUpdateEventArgs> StreamingFiguresUpdate;
        void Subscribe();
        void Unsubscribe();
    }

    /// <summary>One account's stream: Subscribe sends the figures at once, then each change of a balance.</summary>
    public class StreamingFiguresSubscription : IStreamingFiguresSubscription
    {
        /// <summary>No account: subscribing to it does nothing.</summary>
        public static readonly IStreamingFiguresSubscription Empty = new StreamingFiguresSubscription(null);

        private static readonly List<StreamingFiguresSubscription> _live = new List<StreamingFiguresSubscription>();
        private readonly string _account;

        public StreamingFiguresSubscription(string account)
        {
            _account = account;
        }

        public event EventHandler<StreamingFiguresUpdateEventArgs> StreamingFiguresUpdate;

        public void Subscribe()
        {
            if (_account == null) return;
            lock (_live) _live.Add(this);
            Push();
        }

        public void Unsubscribe()
        {
            if (_account == null) return;
            lock (_live) _live.Remove(this);
            StandInData.Print("StreamingFigures", "request: unsubscribe {0}", _account);
        }

        /// <summary>Sends the account's figures to its live subscriptions.</summary>
        internal static void PushTo(string account)
        {
            List<StreamingFiguresSubscription> live;
            lock (_live) live = _live.Where(s => s._account == account).ToList();
            live.ForEach(s => s.Push());
        }

        private void Push()
        {
            StreamingFigures figures = StreamingFiguresService.Figures(_account);
            StandInData.Print("StreamingFigures", "update {0}: funds {1}, margin {2}, equity {3}", _account, figures.AvailableCash, figures.TotalDeposit, figures.Equity);
            var handler = StreamingFiguresUpdate;
            if (handler != null) handler(this, new StreamingFiguresUpdateEventArgs(_account, figures));
        }
    }

    public interface IStreamingFiguresService
    {
        IAsyncResult BeginSubscribe(string account, AsyncCallback callback, object state);
        IStreamingFiguresSubscription EndSubscribe(IAsyncResult result);
    }

    /// <summary>
    /// The figures server: a subscription for an account with a balance in the store (answered at
    /// once, on the caller's thread); any other account times out.
    /// </summary>
    public class StreamingFiguresService : IStreamingFiguresService
    {
        private static readonly StreamingFiguresService _instance = new StreamingFiguresService();

        public static StreamingFiguresService Instance
        {
            get { return _instance; }
        }

        public IAsyncResult BeginSubscribe(string account, AsyncCallback callback, object state)
        {
            StandInData.Print("StreamingFigures", "request: subscribe {0}", account);
            var answer = new TaskCompletionSource<IStreamingFiguresSubscription>(state);
            if (Balance(account) == null)
            {
                StandInData.Print("StreamingFigures", "answer: no balance for {0}", account);
                answer.SetException(new StreamingFiguresTimeoutException(account));
            }
            else
            {
                StandInData.Print("StreamingFigures", "answer: subscribed to {0}", account);
                answer.SetResult(new StreamingFiguresSubscription(account));
            }
            if (callback != null) callback(answer.Task);
            return answer.Task;
        }

        public IStreamingFiguresSubscription EndSubscribe(IAsyncResult result)
        {
            return ((Task<IStreamingFiguresSubscription>)result).GetAwaiter().GetResult();
        }

        /// <summary>Sets one figure of the account's balance in the store (cash, pnl, holdings, ...) and pushes the new figures.</summary>
        public static void ChangeBalance(string account, string name, decimal value)
        {
            Balance(account).SetAttributeValue(name, value.ToString(CultureInfo.InvariantCulture));
            StandInData.Print("StreamingFigures", "balance of {0}: {1} is {2}", account, name, value);
            StreamingFiguresSubscription.PushTo(account);
        }

        /// <summary>The figures of the account's balance; the margin is the deposit of its positions.</summary>
        internal static StreamingFigures Figures(string account)
        {
            XElement balance = Balance(account);
            Func<string, decimal> figure = name => decimal.Parse(StandInData.Attribute(balance, name) ?? "0", CultureInfo.InvariantCulture);
            decimal cash = figure("cash"), pnl = figure("pnl"), collateral = figure("collateral");
            decimal margin = (decimal)L2.Business.BetInputAccountService.CoreDealingAccountMarginService.Deposits(account).Values.Sum();
            decimal equity = cash + pnl;
            return new StreamingFigures
            {
                AvailableCash = cash,
                TotalDeposit = margin,
                Equity = equity,
                TotalGainLoss = pnl,
                EquityPercentage = equity == 0 ? 0 : Math.Round(margin / equity * 100, 2),
                AvailableToDeal = equity + collateral - margin,
                AvailableToWithdraw = Math.Max(0, Math.Min(cash, equity - margin)),
                UnsettledCreditCash = figure("unsettledCredit"),
                UnsettledDebitCash = figure("unsettledDebit"),
                ValueOfHoldings = figure("holdings"),
                Collateral = collateral
            };
        }

        private static XElement Balance(string account)
        {
            XElement list = StandInData.Document.Root.Element("Balances");
            return list == null ? null : list.Elements("Balance").FirstOrDefault(b => StandInData.Attribute(b, "account") == account);
        }
    }
}

namespace L2.Business.Deposit.Model
{
    /// <summary>The margin of one deal.</summary>
    public class DealMarginDetails
    {
        public string DealId { get; set; }
        public double Deposit { get; set; }
    }

    /// <summary>The margin of an account's deals, or the reason there is none.</summary>
    public class AccountMarginData
    {
        private readonly Dictionary<string, DealMarginDetails> _deals = new Dictionary<string, DealMarginDetails>();

        public string Account { get; set; }
        public string ErrorMessage { get; set; }

        public void Add(DealMarginDetails details)
        {
            _deals[details.DealId] = details;
        }

        public bool TryGetMarginDetails(string dealId, out DealMarginDetails details)
        {
            return _deals.TryGetValue(dealId ?? string.Empty, out details);
        }
    }
}

namespace L2.Business.Deposit.Interfaces
{
    public interface ICoreDealingAccountMarginService
    {
        void GetAccountMarginSnapshotAsync(string account, Action<AccountMarginData> callback);
    }
}

namespace L2.Business.Deposit.Utils
{
    public class MarginAccountValidationResult
    {
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; }
    }

    public interface IMarginAccountValidator
    {
        MarginAccountValidationResult ValidateAccountForMargin(IAccountDetails account);
    }

    /// <summary>Margin is shown for a chosen account that is margined: not a share-dealing (physical) one.</summary>
    public class MarginAccountValidator : IMarginAccountValidator
    {
        public MarginAccountValidationResult ValidateAccountForMargin(IAccountDetails account)
        {
            string error = account == null || account.IsEmptyAccount ? "No account chosen"
                : account.IsPhysicalAccount ? "Share dealing accounts are not margined"
                : null;
            return new MarginAccountValidationResult { IsValid = error == null, ErrorMessage = error };
        }
    }
}

namespace L2.Business.BetInputAccountService
{
    /// <summary>
    /// The core dealing margin server: the deposit of each open position of an account, from its
    /// instrument's margin tiers, answered at once on the caller's thread.
    /// </summary>
    public class CoreDealingAccountMarginService : ICoreDealingAccountMarginService
    {
        public void GetAccountMarginSnapshotAsync(string account, Action<AccountMarginData> callback)
        {
            StandInData.Print("Margin", "request: margin of {0}", account);
            var data = new AccountMarginData { Account = account };
            Dictionary<string, double> deposits = Deposits(account);
            if (!AccountManager.Instance.SubAccounts.Any(a => a.Account == account))
                data.ErrorMessage = "Unknown account " + account;
            else
                foreach (var deal in deposits) data.Add(new DealMarginDetails { DealId = deal.Key, Deposit = deal.Value });
            StandInData.Print("Margin", "answer: {0}", data.ErrorMessage ?? (deposits.Count == 0 ? "no margined deals on " + account
                : string.Join(", ", deposits.Select(d => d.Key + " " + d.Value.ToString(CultureInfo.InvariantCulture)))));
            callback(data);
        }

        /// <summary>Each position's deposit: the part of its size in each tier, at its level, times the tier's percent.</summary>
        internal static Dictionary<string, double> Deposits(string account)
        {
            var deposits = new Dictionary<string, double>();
            XElement positions = StandInData.Document.Root.Element("Positions");
            XElement instruments = StandInData.Document.Root.Element("Instruments");
            if (positions == null || instruments == null) return deposits;
            foreach (XElement position in positions.Elements("Position").Where(p => StandInData.Attribute(p, "account") == account))
            {
                XElement instrument = instruments.Elements("Instrument").FirstOrDefault(i => StandInData.Attribute(i, "symbol") == StandInData.Attribute(position, "symbol"));
                string tiers = instrument == null ? null : StandInData.Attribute(instrument, "marginTiers");
                if (tiers == null) continue;
                double size = double.Parse(StandInData.Attribute(position, "size"), CultureInfo.InvariantCulture);
                double level = double.Parse(StandInData.Attribute(position, "level"), CultureInfo.InvariantCulture);
                double[][] bands = tiers.Split(' ').Select(t => t.Split(':').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
                double deposit = 0;
                for (int i = 0; i < bands.Length; i++)
                {
                    double inBand = Math.Min(size, i + 1 < bands.Length ? bands[i + 1][0] : double.MaxValue) - bands[i][0];
                    if (inBand > 0) deposit += inBand * level * bands[i][1] / 100;
                }
                deposits[StandInData.Attribute(position, "id")] = deposit;
            }
            return deposits;
        }
    }
}

namespace L2.GeneralFunctionLibrary.StreamingFigures
{
    public interface IStreamingFiguresRepository
    {
        List<string> GetDefautStreamingFigures();
        List<string> GetPhysicalStreamingFigures();
        void SaveDefaultStreamingFigures(List<string> streamingFigures);
        void SavePhysicalStreamingFigures(List<string> streamingFigures);
    }

    /// <summary>The figures the user chose for each view, in StreamingFigures.USER.xml next to the store; none until saved.</summary>
    public class StreamingFiguresRepository : IStreamingFiguresRepository
    {
        private static readonly StreamingFiguresRepository _instance = new StreamingFiguresRepository();

        public static StreamingFiguresRepository Instance
        {
            get { return _instance; }
        }

        public string FilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(StandInData.FilePath)), "StreamingFigures." + StandInData.UserAttribute("account") + ".xml"); }
        }

        public List<string> GetDefautStreamingFigures()
        {
            return Get("Default");
        }

        public List<string> GetPhysicalStreamingFigures()
        {
            return Get("Physical");
        }

        public void SaveDefaultStreamingFigures(List<string> streamingFigures)
        {
            Save("Default", streamingFigures);
        }

        public void SavePhysicalStreamingFigures(List<string> streamingFigures)
        {
            Save("Physical", streamingFigures);
        }

        private List<string> Get(string view)
        {
            XElement list = File.Exists(FilePath) ? XDocument.Load(FilePath).Root.Element(view) : null;
            return list == null ? new List<string>() : list.Elements("Figure").Select(f => (string)f.Attribute("name")).ToList();
        }

        private void Save(string view, List<string> names)
        {
            XDocument document = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("StreamingFigures"));
            document.Root.Elements(view).Remove();
            document.Root.Add(new XElement(view, names.Select(n => new XElement("Figure", new XAttribute("name", n)))));
            document.Save(FilePath);
        }
    }
}
