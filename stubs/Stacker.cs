// Stand-in for the cap check of the order layer (L2.Business.OrderManager: CapStatus,
// ICapCheckResult and the cap check server behind them) and for MessageForm of
// L2.GeneralFunctionLibrary, which can't be had. The cap check server takes a batch of stacked
// bet-input orders and answers each order in turn, on its own thread: it adds the order's notional
// (size times price: the order's level, or the current quote of an at-quote order) to what the
// batch already puts on the account, and passes it while that stays within the account's cap (the
// Account's cap attribute in the stand-in data; no cap, no limit) or fails it with its text. A
// batch over several accounts is refused whole with MULTIPLE_ACCOUNTS_STACK_BET_NOT_ALLOWED. It
// prints one line per request and answer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.StandIn;

namespace L2.Business.OrderManager
{
    public enum CapStatus
    {
        Passed,
        Failed
    }

    /// <summary>The server's answer on one order: why it failed (empty when it passed).</summary>
    public interface ICapCheckResult
    {
        List<string> FailureDescriptionList { get; }
    }

    /// <summary>The cap check server: checks a batch of orders against the accounts' caps.</summary>
    public class CapCheckRequester
    {
        public const string MultipleAccountsNotAllowed = "MULTIPLE_ACCOUNTS_STACK_BET_NOT_ALLOWED";

        private static readonly CapCheckRequester _instance = new CapCheckRequester();

        private class CapCheckResult : ICapCheckResult
        {
            public List<string> FailureDescriptionList { get; } = new List<string>();
        }

        public static CapCheckRequester Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Checks the batch on the server's thread; each answer gives the order's result, its status,
        /// how many orders are answered so far and whether that was the last.
        /// </summary>
        public void BeginCapCheck(IList<L2Order_BetInput> orders, Action<ICapCheckResult, CapStatus, int, bool> response)
        {
            var batch = orders.ToList();
            StandInData.Print("Caps", "request: {0} order(s): {1}", batch.Count,
                string.Join(", ", batch.Select(o => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", Account(o), o.Side.Direction, o.Quantity, o.Symbol))));
            ThreadPool.QueueUserWorkItem(state => Check(batch, response));
        }

        private static void Check(List<L2Order_BetInput> batch, Action<ICapCheckResult, CapStatus, int, bool> response)
        {
            if (batch.Select(Account).Distinct().Count() > 1)
            {
                var refused = new CapCheckResult();
                refused.FailureDescriptionList.Add(MultipleAccountsNotAllowed);
                StandInData.Print("Caps", "answer: failed {0} of {0}: {1}", batch.Count, MultipleAccountsNotAllowed);
                response(refused, CapStatus.Failed, batch.Count, true);
                return;
            }
            var totals = new Dictionary<string, decimal>();
            for (int i = 0; i < batch.Count; i++)
            {
                var result = new CapCheckResult();
                string account = Account(batch[i]);
                XElement element = StandInData.Document.Root.Element("Accounts")?.Elements("Account").FirstOrDefault(a => StandInData.Attribute(a, "id") == account);
                double price = Price(batch[i]);
                decimal total;
                totals.TryGetValue(account ?? string.Empty, out total);
                total += batch[i].Quantity * (decimal)(double.IsNaN(price) ? 0 : price);
                totals[account ?? string.Empty] = total;
                string cap = element == null ? null : StandInData.Attribute(element, "cap");
                if (element == null)
                    result.FailureDescriptionList.Add("Unknown account " + account);
                else if (double.IsNaN(price))
                    result.FailureDescriptionList.Add("No price for " + batch[i].Symbol);
                else if (cap != null && total > decimal.Parse(cap, CultureInfo.InvariantCulture))
                    result.FailureDescriptionList.Add(string.Format(CultureInfo.InvariantCulture,
                        "Cap exceeded on account {0}: the stacked trades come to {1:0.##}, above the cap of {2}", account, total, cap));
                CapStatus status = result.FailureDescriptionList.Count == 0 ? CapStatus.Passed : CapStatus.Failed;
                StandInData.Print("Caps", "answer: {0} {1} of {2}{3}", status == CapStatus.Passed ? "passed" : "failed", i + 1, batch.Count,
                    status == CapStatus.Passed ? string.Format(CultureInfo.InvariantCulture, " ({0} at {1:0.##} of {2})", account, total, cap ?? "no cap") : ": " + result.FailureDescriptionList[0]);
                response(result, status, i + 1, i == batch.Count - 1);
            }
        }

        private static string Account(L2Order_BetInput order)
        {
            return order.AccountProfile == null ? null : order.AccountProfile.Account;
        }

        /// <summary>The order's level, or for an at-quote or market order the quote it would deal at now.</summary>
        private static double Price(L2Order_BetInput order)
        {
            if (order.Type is IOrderType_LimitPrice) return ((IOrderType_LimitPrice)order.Type).LimitPrice;
            if (order.Type is IOrderType_StopPrice) return ((IOrderType_StopPrice)order.Type).StopPrice;
            var prices = PriceFeed.Snapshot(order.Symbol).L1;
            if (prices == null) return double.NaN;
            return order.Side.Direction == TradeDirection.Buy ? prices.BestAsk : prices.BestBid;
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    /// <summary>A message box of the library's own: the icon, the text and OK.</summary>
    public class MessageForm : Form
    {
        public MessageForm(string text, Icon icon)
        {
            var picture = new PictureBox { Name = "pictureIcon", Image = icon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) };
            var label = new Label { Name = "labelMessage", Text = text, Location = new Point(56, 12), AutoSize = true, MaximumSize = new Size(300, 0) };
            var ok = new Button { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 60) };
            Controls.AddRange(new Control[] { picture, label, ok });
            AcceptButton = ok;
            ClientSize = new Size(380, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>Brings the window to the front once it shows.</summary>
        public void SetForegroundWindow()
        {
            Shown += (sender, e) => Activate();
        }
    }
}
