using System;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Drives a POACheckPanel: the box shows, unticked, whenever the order moves to an account the
    /// user deals on under a power of attorney (a profile counts when any of its accounts is one),
    /// and ticking it records the user as the order's decision maker (L2Order_Fix.POA).
    /// </summary>
    public class POACheckController
    {
        private readonly POACheckPanel _panel;
        private L2Order_Fix _l2Order;
        private bool _isPOAAccount;
        private bool _disabled;

        public POACheckController(POACheckPanel panel)
        {
            _panel = panel;
            _panel.CheckBox.CheckedChanged += CheckBox_CheckedChanged;
            ShowState();
        }

        /// <summary>The order the decision is written to; its account is checked at once.</summary>
        public L2Order_Fix L2Order
        {
            set
            {
                _l2Order = value;
                AccountChanged(value == null ? null : value.AccountProfile);
            }
        }

        /// <summary>The order moved to another account (or profile); may be called on any thread.</summary>
        public void AccountChanged(IAllocationIdentifier identifier)
        {
            if (_panel.InvokeRequired)
            {
                _panel.BeginInvoke(new MethodInvoker(() => AccountChanged(identifier)));
                return;
            }

            _isPOAAccount = IsPOA(identifier);
            _panel.CheckBox.Checked = false;
            ShowState();
        }

        /// <summary>Hides the box for good, for tickets that never deal as POA.</summary>
        public void Disable()
        {
            _disabled = true;
            _panel.CheckBox.Checked = false;
            ShowState();
        }

        /// <summary>The user's account when dealing as POA on a POA account, otherwise null (the client decides).</summary>
        public string GetPOADecisionMaker(bool tradeAsPOA)
        {
            return tradeAsPOA && _isPOAAccount && !_disabled ? AccountManager.Instance.MasterAccount.Account : null;
        }

        private static bool IsPOA(IAllocationIdentifier identifier)
        {
            var profile = identifier as ProfileDefinition;
            if (profile != null)
                return AccountManager.Instance.SubAccounts.Any(a => a.IsPOA && profile.Allocations.Any(p => p.Account == a.Account));
            return identifier != null && AccountManager.Instance.SubAccounts.Any(a => a.IsPOA && a.Account == identifier.Account);
        }

        private void ShowState()
        {
            bool shown = _isPOAAccount && !_disabled;
            _panel.Visible = shown;
            _panel.Required = shown;
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_l2Order != null) _l2Order.POA = GetPOADecisionMaker(_panel.CheckBox.Checked);
        }
    }
}
