using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Deposit;
using StockbrokingCharge = IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge;
using L2.CommonControls.DealTicket.ConsiderationOrders;
using L2.CommonControls.DealTicket.SharesCharges;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Shows the deposit a ticket's order needs, asked of the injected deposit provider from the
    /// order's quantity, its scaled consideration and the positions already held, while the ticket
    /// is valid. It holds the tiered margins and shares charges popups the ticket shows over it.
    /// </summary>
    public class DepositControl : UserControl, INotifyPropertyChanged
    {
        #region Fields

        private IContainer components = null;
        private Label labelDeposit;

        private L2Order_Fix _l2OrderFix;
        private IDepositProvider _depositProvider;
        private string _scaledConsideration;
        private decimal _totalQuantityOfPositions;
        private bool _isDealTicketValid;
        private string _betInputSubAccount;
        private int _lastRequest;

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised (possibly on another thread) with each answer: whether the deposit could be
        /// worked out, and why not.
        /// </summary>
        public event EventHandler<DepositMessageEventArgs> DepositMessageDisplayed;

        public DepositControl()
        {
            InitializeComponent();
        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                if (_l2OrderFix == value) return;
                _l2OrderFix = value;
                if (_l2OrderFix != null && _l2OrderFix.Instrument != null)
                {
                    if (TieredForm != null) TieredForm.SetInstrumentDefinition(_l2OrderFix.Instrument);
                    if (ChargesForm != null) ChargesForm.SetInstrumentDefinition(_l2OrderFix.Instrument);
                }
                // The provider was for the old order; a listener injects one for the new order.
                _depositProvider = null;
                OnPropertyChanged(nameof(L2OrderFix));
                UpdateDeposit();
            }
        }

        /// <summary>
        /// The sub-account a bet input deal is booked on, which the deposit is worked out for in
        /// place of the order's account.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BetInputSubAccount
        {
            get { return _betInputSubAccount; }
            set
            {
                if (_betInputSubAccount == value) return;
                _betInputSubAccount = value;
                _depositProvider = null;
                OnPropertyChanged(nameof(BetInputSubAccount));
                UpdateDeposit();
            }
        }

        /// <summary>The ticket's consideration as it shows it ("1,234.50"), or empty.</summary>
        public string ScaledConsideration
        {
            get { return _scaledConsideration; }
            set
            {
                if (_scaledConsideration == value) return;
                _scaledConsideration = value;
                UpdateDeposit();
            }
        }

        /// <summary>The size of the positions already held on the instrument.</summary>
        public decimal TotalQuantityOfPositions
        {
            get { return _totalQuantityOfPositions; }
            set
            {
                if (_totalQuantityOfPositions == value) return;
                _totalQuantityOfPositions = value;
                UpdateDeposit();
            }
        }

        /// <summary>The deposit is only shown for a valid ticket.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDealTicketValid
        {
            get { return _isDealTicketValid; }
            set
            {
                if (_isDealTicketValid == value) return;
                _isDealTicketValid = value;
                UpdateDeposit();
            }
        }

        [Browsable(false)]
        public TieredMarginForm TieredForm { get; private set; }

        [Browsable(false)]
        public SharesChargesForm ChargesForm { get; private set; }

        /// <summary>The deposit of a DMA ticket comes from the flexible margin service (not so on the shares ticket).</summary>
        [Browsable(false)]
        public bool UsingFlexibleMarginService { get; set; }

        #endregion

        #region Public methods

        public void InjectDepositProvider(IDepositProvider depositProvider)
        {
            _depositProvider = depositProvider;
            UpdateDeposit();
        }

        /// <summary>
        /// The bet input sub-account, else the order's account; null for a profile or no account.
        /// </summary>
        public string TryGetAccountToDealOn()
        {
            if (!string.IsNullOrEmpty(_betInputSubAccount)) return _betInputSubAccount;
            var account = _l2OrderFix == null ? null : _l2OrderFix.AccountProfile as AccountDefinition;
            return account == null ? null : account.Account;
        }

        /// <summary>
        /// Asks the provider for the deposit again; an answer to an older request is dropped.
        /// </summary>
        public void UpdateDeposit()
        {
            int request = Interlocked.Increment(ref _lastRequest);
            decimal consideration;
            if (_depositProvider == null || _l2OrderFix == null || !_isDealTicketValid || _l2OrderFix.Quantity <= 0
                || !decimal.TryParse(_scaledConsideration, NumberStyles.Number, CultureInfo.CurrentCulture, out consideration))
            {
                RunOnUiThread(() => labelDeposit.Text = string.Empty);
                return;
            }
            _depositProvider.RequestDeposit(_l2OrderFix.Quantity, consideration, _totalQuantityOfPositions, result => DepositAnswered(request, result));
        }

        /// <summary>Asks the charges pop-up for the charges of the order as it stands (a shares ticket).</summary>
        public void InitialiseCharges()
        {
            if (ChargesForm == null || _l2OrderFix == null) return;
            var type = _l2OrderFix.Type as L2.Business.OrderManager.IOrderType_LimitPrice;
            string price = type == null || double.IsNaN(type.LimitPrice) ? string.Empty : type.LimitPrice.ToString(CultureInfo.InvariantCulture);
            ChargesForm.Initialise(TryGetAccountToDealOn(), _l2OrderFix.Quantity.ToString(CultureInfo.InvariantCulture), _l2OrderFix.Side.Direction,
                price, _l2OrderFix.Currency, null, null, _scaledConsideration, !string.IsNullOrEmpty(_betInputSubAccount));
        }

        public void ClearSharesCharges()
        {
            if (ChargesForm != null) ChargesForm.ClearChargesGrid();
        }

        /// <summary>The charges of a cash-amount order's estimate, shown in the charges pop-up.</summary>
        public void UpdateSharesChargesModel(List<Charge> charges)
        {
            if (ChargesForm == null) return;
            ChargesForm.ClearChargesGrid();
            ChargesForm.UpdateSharesChargesModel(charges.Cast<StockbrokingCharge>().ToList());
        }

        public void UpdateSharesChargesModel(Charge commission)
        {
            if (ChargesForm != null) ChargesForm.UpdateSharesChargesModel(commission);
        }

        public void UpdateSharesChargesModel(MonetaryAmount total)
        {
            if (ChargesForm != null) ChargesForm.UpdateSharesChargesModel(total);
        }

        /// <summary>The deal's currency changed, so the deposit is asked for again.</summary>
        public void CurrencyChanged()
        {
            UpdateDeposit();
        }

        /// <summary>
        /// Keeps the popup the ticket shows over this control: the tiered margins or the shares
        /// charges one, in place of an earlier one of its kind.
        /// </summary>
        public void SetControl(IDealTicketPopup popup)
        {
            if (popup is TieredMarginForm)
            {
                if (TieredForm != null) TieredForm.Dispose();
                TieredForm = (TieredMarginForm)popup;
            }
            else if (popup is SharesChargesForm)
            {
                if (ChargesForm != null) ChargesForm.Dispose();
                ChargesForm = (SharesChargesForm)popup;
            }
            if (popup != null && _l2OrderFix != null && _l2OrderFix.Instrument != null)
            {
                popup.SetInstrumentDefinition(_l2OrderFix.Instrument);
            }
        }

        /// <summary>Shows the popup just below the control's bottom left corner.</summary>
        public void ShowPopupForm<T>(Control control, T popup) where T : IDealTicketPopup
        {
            if (popup == null || control == null) return;
            popup.Location = control.PointToScreen(new Point(0, control.Height));
            if (!popup.Visible)
            {
                popup.Show(control.FindForm());
            }
        }

        public void HidePopupForm<T>(T popup) where T : IDealTicketPopup
        {
            if (popup != null && popup.Visible)
            {
                popup.Visible = false;
            }
        }

        #endregion

        #region Private methods

        private void DepositAnswered(int request, DepositResult result)
        {
            if (request != Volatile.Read(ref _lastRequest) || IsDisposed) return;

            RunOnUiThread(() =>
            {
                labelDeposit.Text = string.IsNullOrEmpty(result.ErrorMessage)
                    ? CurrencyMappingFactory.Instance.GetCurrency(result.Currency).Prefix + result.Deposit.ToString("#,##0.00")
                    : string.Empty;
                if (TieredForm != null && result.Margins != null && result.Margins.Bands.Any())
                {
                    TieredForm.SetContent(result.Margins);
                    TieredForm.ShowInfo(result.Margins.Bands.Count > 1);
                }
            });

            EventHandler<DepositMessageEventArgs> handler = DepositMessageDisplayed;
            if (handler != null)
            {
                handler(this, new DepositMessageEventArgs(result.ErrorMessage));
            }
        }

        private void RunOnUiThread(MethodInvoker action)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (TieredForm != null) TieredForm.Dispose();
                if (ChargesForm != null) ChargesForm.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelDeposit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDeposit
            // 
            this.labelDeposit.BackColor = System.Drawing.Color.Transparent;
            this.labelDeposit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeposit.Location = new System.Drawing.Point(0, 0);
            this.labelDeposit.Name = "labelDeposit";
            this.labelDeposit.Size = new System.Drawing.Size(79, 24);
            this.labelDeposit.TabIndex = 0;
            this.labelDeposit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DepositControl
            // 
            this.Controls.Add(this.labelDeposit);
            this.Name = "DepositControl";
            this.Size = new System.Drawing.Size(79, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
