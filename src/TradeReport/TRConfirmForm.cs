/*
 * Shows a borderless summary of a trade, with its direction, quantity, price, market, account,
 * settlement, consideration and counterparty, and asks the user to proceed or cancel. Each public
 * property stores its value and at once writes it into its label, and some of them also reveal
 * labels that start hidden. OnLoad translates the captions and, for IG users only, builds the
 * commission override dialog that the Comm. Override button opens. Proceed raises
 * OnDealAcceptedOrDeclined with true, and Cancel raises it with false and closes the form.
 * IsBedAndIsa and Direction must be set before the form loads, because OnLoad reads them only
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using L2.Business.OrderManager;
using L2.Business.OrderManager.CommissionOverride;
using L2.Business;

using L2.CommonControls.DealTicket.CommissionOverride;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Translator;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.TradeReport
{
    public partial class TRConfirmForm : SnapableForm
    {
        /// <summary>
        /// Supplies the IGUser flag that OnLoad checks; the parameterless constructor passes
        /// UserManager.Instance.
        /// </summary>
        private readonly IUserManager _userManager;
        private readonly Translator _translator = Translator.Instance;

        /// <summary>
        /// Used for any direction other than Sell or SellShort.
        /// </summary>
        private static readonly Color BuyColor = Color.FromArgb(100, 180, 255);
        private static readonly Color SellColor = Color.Red;

        private TradeDirection _direction;
        private DateTime _settlementDate;
        private int _settlementIncrement;
        private string _market;
        private string _quantity;
        private string _consideration;
        private string _price;
        private string _account;
        private string _counterparty;
        private bool _showAccount;
        private bool _isBedAndIsa;
        /// <summary>
        /// Created in OnLoad only for IG users, then reused on every click of the override button;
        /// it stays null for everyone else.
        /// </summary>
        private CommissionOverrideView _commissionOverrideView;
        /// <summary>
        /// Holds whatever the override dialog last produced, or a value set from outside; the form
        /// itself never reads it.
        /// </summary>
        private CommissionOverrideModel _commissionOverride;

        /// <summary>
        /// Raised with true by Proceed and false by Cancel; if nothing has subscribed, no
        /// notification is sent.
        /// </summary>
        public event SingleParamDelegate<bool> OnDealAcceptedOrDeclined;

        public TRConfirmForm()
            : this(UserManager.Instance)
        {
        }

        public TRConfirmForm(IUserManager userManager)
        {
            _userManager = userManager;

            InitializeComponent();

            // Must run after InitializeComponent, which creates these labels; they stay hidden
            // until the Counterparty setter reveals them.
            lblCounterparty.Visible = lblCounterpartyTitle.Visible = false;
        }

        public TradeDirection Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                _direction = value;
                OnDirectionChanged(value);
            }
        }

        private void OnDirectionChanged(TradeDirection direction)
        {
            // Sell and SellShort get the red "Sold" look and the red Proceed images; every other
            // value, including any future enum member, falls through to the blue "Bought" branch.
            if (direction == TradeDirection.Sell || direction == TradeDirection.SellShort)
            {
                lblBuyOrSell.Text = _translator.GetWord("Sold");
                // Chained assignment, so the price, "@" and quantity labels always take the same
                // color as the direction label.
                lblBuyOrSell.ForeColor = lblPrice.ForeColor = lblAt.ForeColor = lblQty.ForeColor = SellColor;
                btnProceed.Depressed = Properties.Resources.ProceedButtonRedUp_down;
                btnProceed.Highlit = Properties.Resources.ProceedButtonRedUp_lit;
                btnProceed.Normal = Properties.Resources.ProceedButtonRedUp_Unlit;
            }
            else
            {
                lblBuyOrSell.Text = _translator.GetWord("Bought");
                lblBuyOrSell.ForeColor = lblPrice.ForeColor = lblAt.ForeColor = lblQty.ForeColor = BuyColor;
                btnProceed.Depressed = Properties.Resources.ProceedButton_Down;
                btnProceed.Highlit = Properties.Resources.ProceedButtonUp_Lit;
                btnProceed.Normal = Properties.Resources.ProceedButtonUp_Unlit;
            }
        }

        public DateTime SettlementDate
        {
            get
            {
                return _settlementDate;
            }

            set
            {
                _settlementDate = value;
                OnSettlementDateChanged(value);
            }
        }

        private void OnSettlementDateChanged(DateTime settlementDate)
        {
            // Uses the current culture's short date pattern, wrapped in parentheses.
            lblSettlementDate.Text = string.Format("({0})", settlementDate.ToShortDateString());
        }

        public int SettlementIncrement
        {
            get
            {
                return _settlementIncrement;
            }

            set
            {
                _settlementIncrement = value;
                OnSettlementIncrementChanged(value);
            }
        }

        private void OnSettlementIncrementChanged(int settlementIncrement)
        {
            // For example, an increment of 2 shows as "T+2".
            lblSettlementIncrement.Text = string.Format("T+{0}", settlementIncrement);
        }

        public string Market
        {
            get
            {
                return _market;
            }

            set
            {
                _market = value;
                OnMarketChanged(value);
            }
        }

        private void OnMarketChanged(string market)
        {
            lblMarket.Text = market;
        }

        public string Quantity
        {
            get
            {
                return _quantity;
            }

            set
            {
                _quantity = value;
                OnQuantityChanged(value);
            }
        }

        private void OnQuantityChanged(string quantity)
        {
            lblQty.Text = quantity;
        }

        public string Consideration
        {
            get
            {
                return _consideration;
            }

            set
            {
                _consideration = value;
                OnConsiderationChanged(value);
            }
        }

        private void OnConsiderationChanged(string consideration)
        {
            lblConsideration.Text = consideration;
            // The consideration labels start hidden and become visible the first time this setter
            // runs; no code here hides them again, even if a null or empty value is assigned.
            lblConsideration.Visible = lblConsiderationTitle.Visible = true;
        }

        public string Price
        {
            get
            {
                return _price;
            }

            set
            {
                _price = value;
                OnPriceChanged(value);
            }
        }

        private void OnPriceChanged(string price)
        {
            lblPrice.Text = price;
            // Reveals the "@" and price labels, which start hidden, so a trade with no price set
            // shows only direction and quantity.
            lblAt.Visible = lblPrice.Visible = true;
        }

        public string Account
        {
            get
            {
                return _account;
            }

            set
            {
                _account = value;
                OnAccountChanged(value);
            }
        }

        private void OnAccountChanged(string account)
        {
            lblAccount.Text = account;
        }

        public string Counterparty
        {
            get
            {
                return _counterparty;
            }

            set
            {
                _counterparty = value;
                OnCounterpartyChanged(value);
            }
        }

        private void OnCounterpartyChanged(string counterparty)
        {
            lblCounterparty.Text = counterparty;
            // Counterparty works the same way: the first assignment shows both labels, and they
            // then stay visible.
            lblCounterparty.Visible = lblCounterpartyTitle.Visible = true;
        }

        public bool ShowAccount
        {
            get
            {
                return _showAccount;
            }

            set
            {
                _showAccount = value;
                OnShowAccountChanged(value);
            }
        }

        private void OnShowAccountChanged(bool value)
        {
            // Unlike the labels above, the account labels start visible, and this setter can both
            // show and hide them.
            lblTitleAccount.Visible = value;
            lblAccount.Visible = value;
        }

        public bool IsBedAndIsa
        {
            get { return _isBedAndIsa; }
            // Plain storage; it matters only when OnLoad chooses the override settings.
            set { _isBedAndIsa = value; }
        }

        public CommissionOverrideModel CommissionOverride
        {
            get { return _commissionOverride; }
            set { _commissionOverride = value; }
        }


        private void SendMouseLocation()
        {
            // Releases mouse capture before the message is built from the cursor position.
            Capture = false;
            // The lParam packs X into the low 16 bits and Y above them: with the cursor at (100,
            // 50) it becomes 100 + 50 × 65536 = 3276900.
            var m = Message.Create(Handle, 0xa1, (IntPtr)0x02, (IntPtr)(MousePosition.X + (MousePosition.Y << 16)));
            StickyWndProc(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs before the override check, so the captions are translated for every user and
            // replace the designer's placeholder text.
            PerformTranslations();

            bool isIg = _userManager.IGUser;
            graphicsButtonCommissionOverride.Visible = isIg;
            // For non-IG users the button is hidden and no view is built, so the click handler's
            // null check returns early.
            if (!isIg) return;

            // BedAndIsaBuy is chosen only when IsBedAndIsa is true and Direction is exactly Buy at
            // load time: a bed-and-ISA Sell, or any non-ISA trade, gets Default.
            _commissionOverrideView = new CommissionOverrideView(CommissionOverrideMode.TradeReport,
                                                                 _isBedAndIsa && _direction == TradeDirection.Buy
                                                                    ? CommissionOverrideSettings.BedAndIsaBuy
                                                                    : CommissionOverrideSettings.Default);
            _commissionOverrideView.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Translates only the static captions; "Bought"/"Sold" are translated in
        /// OnDirectionChanged when Direction is set.
        /// </summary>
        private void PerformTranslations()
        {
            lblTitleMarket.Text          = _translator.GetWord("Market");
            lblTitleAccount.Text         = _translator.GetWord("Account");
            lblTitleOrderType.Text       = _translator.GetWord("OrderType");
            lblTitleSettlement.Text      = _translator.GetWord("TradeReport_Settlement");
            lblConsiderationTitle.Text   = _translator.GetWord("Consideration");
            lblCounterpartyTitle.Text    = _translator.GetWord("TradeReport_CounterParty");
            btnCancel.LabelText          = _translator.GetWord("Cancel");
            btnProceed.LabelText         = _translator.GetWord("Proceed");
            titleSectionCtrl.Title       = _translator.GetWord("Summary");
        }

        /// <summary>
        /// Wired to the panel and most labels, so a left-button press on most of the form's surface
        /// passes the cursor position to StickyWndProc.
        /// </summary>
        private void PanelOnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                SendMouseLocation();
        }

        private void GraphicsButtonCancelOnMouseClick(object sender, MouseEventArgs e)
        {
            if (OnDealAcceptedOrDeclined != null)
                OnDealAcceptedOrDeclined(false);

            // Cancel notifies subscribers first and then closes the form.
            Close();
        }

        private void GraphicsButtonProceedOnMouseClick(object sender, MouseEventArgs e)
        {
            // Unlike Cancel, this handler does not close the form.
            if (OnDealAcceptedOrDeclined != null)
                OnDealAcceptedOrDeclined(true);
        }

        private void GraphicsButtonCommissionOverrideOnClick(object sender, EventArgs e)
        {
            if (_commissionOverrideView == null) return;

            _commissionOverrideView.ShowDialog(this);
            // Runs only after the modal dialog returns, so the stored model reflects the view's
            // final state; because the same view instance is reused, it may still hold values from
            // an earlier opening.
            CommissionOverride = _commissionOverrideView.CommissionOverride;
        }
    }
}
