/*
 * Shows, in a borderless pop-up, the minimum stop and limit distances that a rule request returns
 * for an order's instrument and account. UpdateRules sends a request only when the symbol or
 * account differs from the last pair asked for. The answer comes back through RuleReceived, which
 * moves to the UI thread before ShowRule fills the four value labels. Until an answer arrives,
 * each value reads "-". StopTypeChanged picks which stop row is bold.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDistanceRules;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Pop-up over a ticket's stops and limits: the smallest distances from the price that the
    /// instrument's rules allow for each stop type and for a limit. The row of the chosen stop type
    /// is bold.
    /// </summary>
    public class StopDistanceRulesForm : Form
    {
        #region Fields

        /// <summary>
        /// Made once from the form's font and disposed with the form. SetBold switches labels
        /// between this font and Font.
        /// </summary>
        private readonly Font _boldFont;
        private string _symbol;
        private string _account;

        #endregion

        #region Construction

        public StopDistanceRulesForm()
        {
            InitializeComponent();
            _boldFont = new Font(Font, FontStyle.Bold);
            // Starts with dashes, with the plain stop row bold, as if neither a trailing nor a
            // guaranteed stop were chosen.
            ShowRule(null);
            StopTypeChanged(false, false);
        }

        #endregion

        #region Methods

        /// <summary>Asks the distance rules server for the rules of the order's instrument and account when either changed.</summary>
        public void UpdateRules(L2Order_Fix order)
        {
            string symbol = order.Instrument == null ? null : order.Instrument.Symbol;
            string account = order.AccountProfile == null ? null : order.AccountProfile.Account;
            // Asking again with the same pair sends no request, and nulls count as values here
            // too. The labels keep the previous rule until the new answer arrives.
            if (symbol == _symbol && account == _account) return;
            _symbol = symbol;
            _account = account;
            InstrumentDistanceRuleRequester.Instance.RequestInstrumentDistanceRule(account, symbol, RuleReceived);
        }

        /// <summary>Shows the row of the chosen stop type in bold.</summary>
        public void StopTypeChanged(bool trailingStop, bool guaranteed)
        {
            // The plain stop row is bold only when neither flag is set. If both flags are true,
            // two rows turn bold.
            SetBold(lblStop, lblStopValue, !trailingStop && !guaranteed);
            SetBold(lblGuaranteedStop, lblGuaranteedStopValue, guaranteed);
            SetBold(lblTrailingStop, lblTrailingStopValue, trailingStop);
        }

        private void SetBold(Label name, Label value, bool bold)
        {
            // The name and value labels get one font in a single assignment, so both labels of a
            // row always match.
            name.Font = value.Font = bold ? _boldFont : Font;
        }

        /// <summary>The server may answer on another thread.</summary>
        private void RuleReceived(InstrumentDistanceRule rule)
        {
            if (InvokeRequired)
            {
                // Drops an answer that arrives after the form is disposed. Otherwise ShowRule is
                // queued on the form's thread.
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() => ShowRule(rule)));
                return;
            }
            ShowRule(rule);
        }

        /// <summary>Without rules every distance shows "-".</summary>
        private void ShowRule(InstrumentDistanceRule rule)
        {
            lblStopValue.Text = Distance(rule, r => r.MinNormalStopDistance);
            lblGuaranteedStopValue.Text = Distance(rule, r => r.MinControlledRiskStopDistance);
            lblTrailingStopValue.Text = Distance(rule, r => r.MinTrailingStopDistance);
            lblLimitValue.Text = Distance(rule, r => r.MinLimitDistance);
        }

        private static string Distance(InstrumentDistanceRule rule, Func<InstrumentDistanceRule, double> distance)
        {
            // Formats with at most two decimals in the user's culture: 1.5 shows as "1.5", 2 as
            // "2" and 1.256 as "1.26".
            return rule == null ? "-" : distance(rule).ToString("0.##", CultureInfo.CurrentCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the bold font is owned here. The form's own Font is left to the base.
                _boldFont.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private Label lblTitle;
        private Label lblStop;
        private Label lblStopValue;
        private Label lblGuaranteedStop;
        private Label lblGuaranteedStopValue;
        private Label lblTrailingStop;
        private Label lblTrailingStopValue;
        private Label lblLimit;
        private Label lblLimitValue;

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblStopValue = new System.Windows.Forms.Label();
            this.lblGuaranteedStop = new System.Windows.Forms.Label();
            this.lblGuaranteedStopValue = new System.Windows.Forms.Label();
            this.lblTrailingStop = new System.Windows.Forms.Label();
            this.lblTrailingStopValue = new System.Windows.Forms.Label();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblLimitValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(8, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(184, 14);
            this.lblTitle.Text = "Minimum distances (points)";
            // 
            // lblStop
            // 
            this.lblStop.Location = new System.Drawing.Point(8, 26);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(120, 14);
            this.lblStop.Text = "Stop";
            // 
            // lblStopValue
            // 
            this.lblStopValue.Location = new System.Drawing.Point(132, 26);
            this.lblStopValue.Name = "lblStopValue";
            this.lblStopValue.Size = new System.Drawing.Size(60, 14);
            this.lblStopValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGuaranteedStop
            // 
            this.lblGuaranteedStop.Location = new System.Drawing.Point(8, 44);
            this.lblGuaranteedStop.Name = "lblGuaranteedStop";
            this.lblGuaranteedStop.Size = new System.Drawing.Size(120, 14);
            this.lblGuaranteedStop.Text = "Guaranteed stop";
            // 
            // lblGuaranteedStopValue
            // 
            this.lblGuaranteedStopValue.Location = new System.Drawing.Point(132, 44);
            this.lblGuaranteedStopValue.Name = "lblGuaranteedStopValue";
            this.lblGuaranteedStopValue.Size = new System.Drawing.Size(60, 14);
            this.lblGuaranteedStopValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTrailingStop
            // 
            this.lblTrailingStop.Location = new System.Drawing.Point(8, 62);
            this.lblTrailingStop.Name = "lblTrailingStop";
            this.lblTrailingStop.Size = new System.Drawing.Size(120, 14);
            this.lblTrailingStop.Text = "Trailing stop";
            // 
            // lblTrailingStopValue
            // 
            this.lblTrailingStopValue.Location = new System.Drawing.Point(132, 62);
            this.lblTrailingStopValue.Name = "lblTrailingStopValue";
            this.lblTrailingStopValue.Size = new System.Drawing.Size(60, 14);
            this.lblTrailingStopValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLimit
            // 
            this.lblLimit.Location = new System.Drawing.Point(8, 80);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(120, 14);
            this.lblLimit.Text = "Limit";
            // 
            // lblLimitValue
            // 
            this.lblLimitValue.Location = new System.Drawing.Point(132, 80);
            this.lblLimitValue.Name = "lblLimitValue";
            this.lblLimitValue.Size = new System.Drawing.Size(60, 14);
            this.lblLimitValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // StopDistanceRulesForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(200, 102);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.lblStopValue);
            this.Controls.Add(this.lblGuaranteedStop);
            this.Controls.Add(this.lblGuaranteedStopValue);
            this.Controls.Add(this.lblTrailingStop);
            this.Controls.Add(this.lblTrailingStopValue);
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.lblLimitValue);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StopDistanceRulesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
