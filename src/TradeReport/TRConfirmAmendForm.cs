/*
 * Shows a borderless summary of a trade report and lets the user either amend it or cancel. Each
 * public property stores its value and at once updates the matching labels, so callers can fill
 * the form before or after it is shown. On load the form translates its captions. If the user
 * manager's IGUser flag is set, it also builds a commission override dialog, whose settings depend
 * on IsBedAndIsa and Direction as they stand at that moment. Cancel raises
 * OnDealAcceptedOrDeclined(false) and closes the form; Amend raises it with true and leaves the
 * form open. Pressing the left button on the panel or its captions drags the window.
 */
using L2.Business;
using L2.Business.OrderManager.CommissionOverride;
using L2.CommonControls.DealTicket.CommissionOverride;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Translator;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// A snap-capable form with no border, whose layout and every control are built in
    /// InitializeComponent.
    /// </summary>
    public class TRConfirmAmendForm : SnapableForm
    {
        /// <summary>
        /// Injected through the constructor; OnLoad reads only its IGUser flag, once.
        /// </summary>
        private readonly IUserManager _userManager;
        private readonly Translator _translator = Translator.Instance;
        /// <summary>
        /// Applied to the quantity, "@" and price labels and to the bought/sold label by
        /// OnDirectionChanged.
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
        /// <summary>
        /// Read only in OnLoad, so changing it after the form has loaded does not change the
        /// override dialog's settings.
        /// </summary>
        private bool _isBedAndIsa;
        /// <summary>
        /// Created once in OnLoad, and only for IGUser users; otherwise it stays null and the
        /// override click handler returns early.
        /// </summary>
        private CommissionOverrideView _commissionOverrideView;
        /// <summary>
        /// Holds whatever the override dialog returned after the user last opened it; null until
        /// then unless a caller sets it.
        /// </summary>
        private CommissionOverrideModel _commissionOverride;

        /// <summary>
        /// Raised with false just before the form closes on Cancel, and with true on Amend; the
        /// form stays open after Amend, so any closing is left to the subscriber.
        /// </summary>
        public event GeneralFunctionLibrary.Delegates.SingleParamDelegate<bool> OnDealAcceptedOrDeclined;
        private System.ComponentModel.IContainer components = null;

        public TRConfirmAmendForm() : this(UserManager.Instance)
        {

        }

        public TRConfirmAmendForm(IUserManager userManager)
        {
            _userManager = userManager;
            InitializeComponent();

            // Counterparty lines stay hidden until the Counterparty setter shows them.
            lblCounterparty.Visible = lblCounterpartyTitle.Visible = false;
        }

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                OnDirectionChanged(value);
            }
        }

        private void OnDirectionChanged(TradeDirection direction)
        {
            // Sell and SellShort get the red styling and the red Amend images; every other
            // direction, Buy included, falls to the blue branch.
            if (direction == TradeDirection.Sell || direction == TradeDirection.SellShort)
            {
                lblBuyOrSell.Text = _translator.GetWord("Sold");
                lblBuyOrSell.ForeColor =
                lblPrice.ForeColor =
                lblAt.ForeColor =
                lblQty.ForeColor = SellColor;

                btnAmend.Depressed = Properties.Resources.ProceedButtonRedUp_down;
                btnAmend.Highlit = Properties.Resources.ProceedButtonRedUp_lit;
                btnAmend.Normal = Properties.Resources.ProceedButtonRedUp_Unlit;
            }
            else
            {
                lblBuyOrSell.Text = _translator.GetWord("Bought");
                lblBuyOrSell.ForeColor =
                lblPrice.ForeColor =
                lblAt.ForeColor =
                lblQty.ForeColor = BuyColor;

                btnAmend.Depressed = Properties.Resources.ProceedButton_Down;
                btnAmend.Highlit = Properties.Resources.ProceedButtonUp_Lit;
                btnAmend.Normal = Properties.Resources.ProceedButtonUp_Unlit;
            }
        }

        public DateTime SettlementDate
        {
            get { return _settlementDate; }
            set
            {
                _settlementDate = value;
                OnSettlementDateChanged(value);
            }
        }

        private void OnSettlementDateChanged(DateTime settlementDate)
        {
            // ToShortDateString follows the current culture, and the date is wrapped in brackets,
            // e.g. "(05/03/2024)" under a UK culture.
            lblSettlementDate.Text = string.Format("({0})", settlementDate.ToShortDateString());
        }

        public int SettlementIncrement
        {
            get { return _settlementIncrement; }
            set
            {
                _settlementIncrement = value;
                OnSettlementIncrementChanged(value);
            }
        }

        private void OnSettlementIncrementChanged(int settlementIncrement)
        {
            // Example: 3 becomes "T+3".
            lblSettlementIncrement.Text = string.Format("T+{0}", settlementIncrement);
        }

        public string Market
        {
            get { return _market; }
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
            get { return _consideration; }
            set
            {
                _consideration = value;
                OnConsiderationChanged(value);
            }
        }

        private void OnConsiderationChanged(string consideration)
        {
            lblConsideration.Text = consideration;
            // Setting consideration makes the hidden caption and value visible; no setter hides
            // them again, so even a null value leaves an empty row on show.
            lblConsideration.Visible = lblConsiderationTitle.Visible = true;
        }

        public string Price
        {
            get { return _price; }
            set
            {
                _price = value;
                OnPriceChanged(value);
            }
        }

        private void OnPriceChanged(string price)
        {
            lblPrice.Text = price;
            // The "@" and the price are hidden by design until a price is supplied.
            lblAt.Visible = lblPrice.Visible = true;
        }

        public string Account
        {
            get { return _account; }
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
            get { return _counterparty; }
            set
            {
                _counterparty = value;
                OnCounterpartyChanged(value);
            }
        }

        private void OnCounterpartyChanged(string counterparty)
        {
            lblCounterparty.Text = counterparty;
            // Shows the counterparty row, which the constructor hid.
            lblCounterparty.Visible = lblCounterpartyTitle.Visible = true;
        }

        public bool ShowAccount
        {
            get { return _showAccount; }
            set
            {
                _showAccount = value;
                OnShowAccountChanged(value);
            }
        }

        private void OnShowAccountChanged(bool value)
        {
            // Toggles the caption and the value together, so the account row is either fully shown
            // or fully hidden.
            lblTitleAccount.Visible = value;
            lblAccount.Visible = value;
        }

        public bool IsBedAndIsa
        {
            get
            {
                return _isBedAndIsa;
            }
            set
            {
                // Only stored; its effect is felt in OnLoad when the override dialog's settings
                // are chosen.
                _isBedAndIsa = value;
            }
        }

        public CommissionOverrideModel CommissionOverride
        {
            get { return _commissionOverride; }
            set { _commissionOverride = value;  }
        }

        /// <summary>
        /// First releases mouse capture, then passes a non-client left-button-down at the cursor to
        /// the base window procedure, so Windows starts a move of this borderless form. The pointer
        /// position is packed as X plus Y times 0x10000; for example (300, 200) gives 300 +
        /// 13107200 = 13107500.
        /// </summary>
        private void SendMouseLocation()
        {
            // release the capture
            this.Capture = false;

            // send a nc mouse down down message, this causes Windows to send it's
            // nc mouse down picked infomation to the window
            Message m = Message.Create(this.Handle, 0xA1, (IntPtr)0x02,
            (IntPtr)(Control.MousePosition.X + Control.MousePosition.Y * 0x10000));
            StickyWndProc(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PerformTranslations();

            // This one flag decides both whether the override button is visible and whether the
            // dialog behind it is created.
            bool igUser = _userManager.IGUser;
            graphicsButtonCommissionOverride.Visible = igUser;

            if (!igUser)
                return;

            // BedAndIsaBuy is chosen only when the flag is true and the direction is exactly Buy.
            // A bed-and-ISA sale, or any trade without the flag, gets Default.
            _commissionOverrideView = new CommissionOverrideView(CommissionOverrideMode.TradeReport,
                _isBedAndIsa &&
                _direction == TradeDirection.Buy
                    ? CommissionOverrideSettings.BedAndIsaBuy
                    : CommissionOverrideSettings.Default
            )
            {
                StartPosition = FormStartPosition.CenterParent
            };
        }

        /// <summary>
        /// Replaces the design-time English captions. The bought/sold text is set in
        /// OnDirectionChanged instead, so it stays the untranslated design text until Direction is
        /// set.
        /// </summary>
        private void PerformTranslations()
        {
            lblTitleMarket.Text = _translator.GetWord("Market");
            lblTitleAccount.Text = _translator.GetWord("Account");
            lblTitleOrderType.Text = _translator.GetWord("OrderType");
            lblTitleSettlement.Text = _translator.GetWord("TradeReport_Settlement");
            lblConsiderationTitle.Text = _translator.GetWord("Consideration");
            lblCounterpartyTitle.Text = _translator.GetWord("TradeReport_CounterParty");
            btnCancel.LabelText = _translator.GetWord("Cancel");
            btnAmend.LabelText = _translator.GetWord("ProceedButton_Amend");
            titleSectionCtrl.Title = _translator.GetWord("Summary");
        }

        private void PanelOnMouseDown(object sender, MouseEventArgs e)
        {
            // Other buttons are ignored, so a right click does not start a drag.
            if (e.Button == MouseButtons.Left)
                SendMouseLocation();
        }

        private void GraphicsButtonCancelOnMouseClick(object sender, MouseEventArgs e)
        {
            // The null check avoids a NullReferenceException when no one has subscribed.
            if (OnDealAcceptedOrDeclined != null)
                OnDealAcceptedOrDeclined(false);
            Close();
        }

        private void GraphicsButtonProceedOnMouseClick(object sender, MouseEventArgs e)
        {
            // Only reports acceptance; closing the form, if wanted, happens elsewhere.
            if (OnDealAcceptedOrDeclined != null) OnDealAcceptedOrDeclined(true);
        }

        private void GraphicsButtonCommissionOverrideOnClick(object sender, EventArgs e)
        {
            if (_commissionOverrideView == null)
                return;

            // Shown modally with this form as owner, and the same view instance is reused on every
            // click. Its CommissionOverride is copied afterwards however the dialog was closed.
            _commissionOverrideView.ShowDialog(this);
            CommissionOverride = _commissionOverrideView.CommissionOverride;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned, so only base disposal does any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitleMarket = new Label();
            lblTitleOrderType = new Label();
            lblTitleSettlement = new Label();
            lblMarket = new Label();
            lblOrderType = new Label();
            lblBuyOrSell = new Label();
            lblTitleAccount = new Label();
            lblAccount = new Label();
            lblAt = new Label();
            lblPrice = new Label();
            btnAmend = new GraphicsButton();
            btnCancel = new GraphicsButton();
            lblQty = new Label();
            lblTitleTranche = new Label();
            lblTranche = new Label();
            lblConsiderationTitle = new Label();
            lblConsideration = new Label();
            panelWithBorder1 = new PanelWithBorder();
            lblCounterparty = new Label();
            lblCounterpartyTitle = new Label();
            titleSectionCtrl = new SectionControl();
            lblSettlementDate = new Label();
            lblSettlementIncrement = new Label();
            graphicsButtonCommissionOverride = new GraphicsButton();
            panelWithBorder1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitleMarket
            // 
            lblTitleMarket.AutoSize = true;
            lblTitleMarket.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitleMarket.ForeColor = Color.White;
            lblTitleMarket.Location = new Point(144, 33);
            lblTitleMarket.Name = "lblTitleMarket";
            lblTitleMarket.Size = new Size(49, 14);
            lblTitleMarket.TabIndex = 4;
            lblTitleMarket.Text = "Market:";
            lblTitleMarket.MouseDown += PanelOnMouseDown;
            // 
            // lblTitleOrderType
            // 
            lblTitleOrderType.AutoSize = true;
            lblTitleOrderType.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitleOrderType.ForeColor = Color.White;
            lblTitleOrderType.Location = new Point(144, 51);
            lblTitleOrderType.Name = "lblTitleOrderType";
            lblTitleOrderType.Size = new Size(71, 14);
            lblTitleOrderType.TabIndex = 5;
            lblTitleOrderType.Text = "Order Type:";
            lblTitleOrderType.MouseDown += PanelOnMouseDown;
            // 
            // lblTitleSettlement
            // 
            lblTitleSettlement.AutoSize = true;
            lblTitleSettlement.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitleSettlement.ForeColor = Color.White;
            lblTitleSettlement.Location = new Point(144, 87);
            lblTitleSettlement.Name = "lblTitleSettlement";
            lblTitleSettlement.Size = new Size(71, 14);
            lblTitleSettlement.TabIndex = 6;
            lblTitleSettlement.Text = "Settlement:";
            lblTitleSettlement.MouseDown += PanelOnMouseDown;
            // 
            // lblMarket
            // 
            lblMarket.AutoSize = true;
            lblMarket.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMarket.ForeColor = Color.White;
            lblMarket.Location = new Point(243, 33);
            lblMarket.Name = "lblMarket";
            lblMarket.Size = new Size(39, 14);
            lblMarket.TabIndex = 9;
            lblMarket.Text = "VOD.L";
            lblMarket.MouseDown += PanelOnMouseDown;
            // 
            // lblOrderType
            // 
            lblOrderType.AutoSize = true;
            lblOrderType.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblOrderType.ForeColor = Color.White;
            lblOrderType.Location = new Point(243, 51);
            lblOrderType.Name = "lblOrderType";
            lblOrderType.Size = new Size(70, 14);
            lblOrderType.TabIndex = 10;
            lblOrderType.Text = "Trade Report";
            lblOrderType.MouseDown += PanelOnMouseDown;
            // 
            // lblBuyOrSell
            // 
            lblBuyOrSell.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblBuyOrSell.ForeColor = Color.CornflowerBlue;
            lblBuyOrSell.Location = new Point(4, 29);
            lblBuyOrSell.Name = "lblBuyOrSell";
            lblBuyOrSell.Size = new Size(134, 23);
            lblBuyOrSell.TabIndex = 80;
            lblBuyOrSell.Text = "Bought";
            lblBuyOrSell.TextAlign = ContentAlignment.MiddleCenter;
            lblBuyOrSell.MouseDown += PanelOnMouseDown;
            // 
            // lblTitleAccount
            // 
            lblTitleAccount.AutoSize = true;
            lblTitleAccount.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitleAccount.ForeColor = Color.White;
            lblTitleAccount.Location = new Point(144, 69);
            lblTitleAccount.Name = "lblTitleAccount";
            lblTitleAccount.Size = new Size(55, 14);
            lblTitleAccount.TabIndex = 81;
            lblTitleAccount.Text = "Account:";
            lblTitleAccount.MouseDown += PanelOnMouseDown;
            // 
            // lblAccount
            // 
            lblAccount.AutoSize = true;
            lblAccount.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAccount.ForeColor = Color.White;
            lblAccount.Location = new Point(243, 69);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new Size(42, 14);
            lblAccount.TabIndex = 82;
            lblAccount.Text = "ZXXXX";
            lblAccount.MouseDown += PanelOnMouseDown;
            // 
            // lblAt
            // 
            lblAt.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            lblAt.ForeColor = Color.CornflowerBlue;
            lblAt.Location = new Point(4, 80);
            lblAt.Name = "lblAt";
            lblAt.Size = new Size(134, 23);
            lblAt.TabIndex = 84;
            lblAt.Text = "@";
            lblAt.TextAlign = ContentAlignment.MiddleCenter;
            lblAt.Visible = false;
            lblAt.MouseDown += PanelOnMouseDown;
            // 
            // lblPrice
            // 
            lblPrice.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPrice.ForeColor = Color.CornflowerBlue;
            lblPrice.Location = new Point(3, 114);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new Size(135, 23);
            lblPrice.TabIndex = 85;
            lblPrice.TextAlign = ContentAlignment.MiddleCenter;
            lblPrice.Visible = false;
            lblPrice.MouseDown += PanelOnMouseDown;
            // 
            // btnProceed
            // 
            btnAmend.AllowKeyboard = true;
            btnAmend.Depressed = null;
            btnAmend.DialogResult = DialogResult.None;
            btnAmend.Disabled = null;
            btnAmend.DrawDropDownArrow = false;
            btnAmend.DrawFocusRectangle = false;
            btnAmend.Highlit = null;
            btnAmend.Icon = null;
            btnAmend.LabelColor = Color.White;
            btnAmend.LabelFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAmend.LabelText = "Amend";
            btnAmend.Location = new Point(300, 147);
            btnAmend.Name = "btnProceed";
            btnAmend.Normal = null;
            btnAmend.Size = new Size(56, 21);
            btnAmend.TabIndex = 2;
            btnAmend.MouseClick += GraphicsButtonProceedOnMouseClick;
            // 
            // btnCancel
            // 
            btnCancel.AllowKeyboard = true;
            btnCancel.Depressed = Properties.Resources.CancelButton_Down;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Disabled = null;
            btnCancel.DrawDropDownArrow = false;
            btnCancel.DrawFocusRectangle = false;
            btnCancel.ForeColor = Color.White;
            btnCancel.Highlit = Properties.Resources.CancelButtonUp_Lit;
            btnCancel.Icon = null;
            btnCancel.LabelColor = Color.White;
            btnCancel.LabelFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.LabelText = "Cancel";
            btnCancel.Location = new Point(238, 147);
            btnCancel.Name = "btnCancel";
            btnCancel.Normal = Properties.Resources.CancelButtonUp_Unlit;
            btnCancel.Size = new Size(56, 21);
            btnCancel.TabIndex = 1;
            btnCancel.MouseClick += GraphicsButtonCancelOnMouseClick;
            // 
            // lblQty
            // 
            lblQty.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQty.ForeColor = Color.CornflowerBlue;
            lblQty.Location = new Point(6, 56);
            lblQty.Name = "lblQty";
            lblQty.Size = new Size(132, 23);
            lblQty.TabIndex = 88;
            lblQty.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTitleTranche
            // 
            lblTitleTranche.Location = new Point(0, 0);
            lblTitleTranche.Name = "lblTitleTranche";
            lblTitleTranche.Size = new Size(100, 23);
            lblTitleTranche.TabIndex = 96;
            // 
            // lblTranche
            // 
            lblTranche.Location = new Point(0, 0);
            lblTranche.Name = "lblTranche";
            lblTranche.Size = new Size(100, 23);
            lblTranche.TabIndex = 95;
            // 
            // lblConsiderationTitle
            // 
            lblConsiderationTitle.AutoSize = true;
            lblConsiderationTitle.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblConsiderationTitle.ForeColor = Color.White;
            lblConsiderationTitle.Location = new Point(144, 106);
            lblConsiderationTitle.Name = "lblConsiderationTitle";
            lblConsiderationTitle.Size = new Size(88, 14);
            lblConsiderationTitle.TabIndex = 91;
            lblConsiderationTitle.Text = "Consideration:";
            lblConsiderationTitle.Visible = false;
            // 
            // lblConsideration
            // 
            lblConsideration.AutoSize = true;
            lblConsideration.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblConsideration.ForeColor = Color.White;
            lblConsideration.Location = new Point(243, 106);
            lblConsideration.Name = "lblConsideration";
            lblConsideration.Size = new Size(55, 14);
            lblConsideration.TabIndex = 92;
            lblConsideration.Text = "? 0000.00";
            lblConsideration.Visible = false;
            // 
            // panelWithBorder1
            // 
            panelWithBorder1.BackColor = Color.Black;
            panelWithBorder1.BorderColor = Color.Gray;
            panelWithBorder1.BordersToPaint = PanelWithBorder.EBorders.SIDES_AND_BOTTOM;
            panelWithBorder1.BorderThickness = 1U;
            panelWithBorder1.Controls.Add(graphicsButtonCommissionOverride);
            panelWithBorder1.Controls.Add(lblCounterparty);
            panelWithBorder1.Controls.Add(lblCounterpartyTitle);
            panelWithBorder1.Controls.Add(titleSectionCtrl);
            panelWithBorder1.Controls.Add(lblSettlementDate);
            panelWithBorder1.Controls.Add(lblSettlementIncrement);
            panelWithBorder1.Controls.Add(lblConsideration);
            panelWithBorder1.Controls.Add(lblConsiderationTitle);
            panelWithBorder1.Controls.Add(lblTranche);
            panelWithBorder1.Controls.Add(lblTitleTranche);
            panelWithBorder1.Controls.Add(lblQty);
            panelWithBorder1.Controls.Add(btnCancel);
            panelWithBorder1.Controls.Add(btnAmend);
            panelWithBorder1.Controls.Add(lblPrice);
            panelWithBorder1.Controls.Add(lblAt);
            panelWithBorder1.Controls.Add(lblAccount);
            panelWithBorder1.Controls.Add(lblTitleAccount);
            panelWithBorder1.Controls.Add(lblBuyOrSell);
            panelWithBorder1.Controls.Add(lblOrderType);
            panelWithBorder1.Controls.Add(lblMarket);
            panelWithBorder1.Controls.Add(lblTitleSettlement);
            panelWithBorder1.Controls.Add(lblTitleOrderType);
            panelWithBorder1.Controls.Add(lblTitleMarket);
            panelWithBorder1.GradientBackground = false;
            panelWithBorder1.Location = new Point(1, 0);
            panelWithBorder1.Margin = new Padding(0);
            panelWithBorder1.Name = "panelWithBorder1";
            panelWithBorder1.Size = new Size(366, 176);
            panelWithBorder1.TabIndex = 9;
            panelWithBorder1.MouseDown += PanelOnMouseDown;
            // 
            // lblCounterparty
            // 
            lblCounterparty.AutoSize = true;
            lblCounterparty.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCounterparty.ForeColor = Color.White;
            lblCounterparty.Location = new Point(243, 124);
            lblCounterparty.Name = "lblCounterparty";
            lblCounterparty.Size = new Size(42, 14);
            lblCounterparty.TabIndex = 99;
            lblCounterparty.Text = "ZXXXX";
            // 
            // lblCounterpartyTitle
            // 
            lblCounterpartyTitle.AutoSize = true;
            lblCounterpartyTitle.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCounterpartyTitle.ForeColor = Color.White;
            lblCounterpartyTitle.Location = new Point(144, 124);
            lblCounterpartyTitle.Name = "lblCounterpartyTitle";
            lblCounterpartyTitle.Size = new Size(83, 14);
            lblCounterpartyTitle.TabIndex = 98;
            lblCounterpartyTitle.Text = "Counterparty:";
            lblCounterpartyTitle.Visible = false;
            // 
            // titleSectionCtrl
            // 
            titleSectionCtrl.BackColor = Color.Black;
            titleSectionCtrl.BorderColor = Color.Gray;
            titleSectionCtrl.BordersToPaint = BaseControl.EBorders.ALL;
            titleSectionCtrl.BorderThickness = 0U;
            titleSectionCtrl.ColourOfBottomHalf = Color.FromArgb(94, 94, 94);
            titleSectionCtrl.ColourOfTopHalfBottomGradient = Color.FromArgb(98, 98, 98);
            titleSectionCtrl.ColourOfTopHalfTopGradient = Color.FromArgb(54, 54, 54);
            titleSectionCtrl.Dock = DockStyle.Top;
            titleSectionCtrl.ExpandState = SectionControl.State.Contracted;
            titleSectionCtrl.ExpansionAllowed = true;
            titleSectionCtrl.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            titleSectionCtrl.ForeColor = Color.White;
            titleSectionCtrl.HighlightEnabled = false;
            titleSectionCtrl.Location = new Point(0, 0);
            titleSectionCtrl.Margin = new Padding(0);
            titleSectionCtrl.Name = "titleSectionCtrl";
            titleSectionCtrl.ResetButtonVisible = false;
            titleSectionCtrl.ShowArrow = false;
            titleSectionCtrl.Size = new Size(366, 20);
            titleSectionCtrl.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            titleSectionCtrl.TabIndex = 97;
            titleSectionCtrl.Title = "Summary";
            titleSectionCtrl.TitleCenter = "";
            titleSectionCtrl.TitleCenterColor = Color.White;
            titleSectionCtrl.TitleColour = Color.White;
            titleSectionCtrl.TitleFont = new Font("Arial", 8.75F, FontStyle.Bold);
            titleSectionCtrl.TitleImage = null;
            titleSectionCtrl.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // lblSettlementDate
            // 
            lblSettlementDate.AutoSize = true;
            lblSettlementDate.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSettlementDate.ForeColor = Color.LemonChiffon;
            lblSettlementDate.Location = new Point(268, 88);
            lblSettlementDate.Name = "lblSettlementDate";
            lblSettlementDate.Size = new Size(69, 14);
            lblSettlementDate.TabIndex = 94;
            lblSettlementDate.Text = "(00/00/0000)";
            // 
            // lblSettlementIncrement
            // 
            lblSettlementIncrement.AutoSize = true;
            lblSettlementIncrement.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSettlementIncrement.ForeColor = Color.White;
            lblSettlementIncrement.Location = new Point(243, 88);
            lblSettlementIncrement.Name = "lblSettlementIncrement";
            lblSettlementIncrement.Size = new Size(26, 14);
            lblSettlementIncrement.TabIndex = 93;
            lblSettlementIncrement.Text = "T+X";
            // 
            // graphicsButtonCommissionOverride
            // 
            graphicsButtonCommissionOverride.AllowKeyboard = true;
            graphicsButtonCommissionOverride.Depressed = Properties.Resources.CancelButton_Down;
            graphicsButtonCommissionOverride.DialogResult = DialogResult.Cancel;
            graphicsButtonCommissionOverride.Disabled = null;
            graphicsButtonCommissionOverride.DrawDropDownArrow = false;
            graphicsButtonCommissionOverride.DrawFocusRectangle = false;
            graphicsButtonCommissionOverride.ForeColor = Color.White;
            graphicsButtonCommissionOverride.Highlit = Properties.Resources.CancelButtonUp_Lit;
            graphicsButtonCommissionOverride.Icon = null;
            graphicsButtonCommissionOverride.LabelColor = Color.White;
            graphicsButtonCommissionOverride.LabelFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            graphicsButtonCommissionOverride.LabelText = "Comm. Override";
            graphicsButtonCommissionOverride.Location = new Point(122, 147);
            graphicsButtonCommissionOverride.Name = "graphicsButtonCommissionOverride";
            graphicsButtonCommissionOverride.Normal = Properties.Resources.CancelButtonUp_Unlit;
            graphicsButtonCommissionOverride.Size = new Size(110, 21);
            graphicsButtonCommissionOverride.TabIndex = 100;
            graphicsButtonCommissionOverride.Click += GraphicsButtonCommissionOverrideOnClick;
            // 
            // TRConfirmForm
            // 
            AcceptButton = btnAmend;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Black;
            CancelButton = btnCancel;
            ClientSize = new Size(368, 177);
            Controls.Add(panelWithBorder1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "TRConfirmForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            panelWithBorder1.ResumeLayout(false);
            panelWithBorder1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private Label lblTitleMarket;
        private Label lblTitleOrderType;
        private Label lblTitleSettlement;
        private Label lblMarket;
        private Label lblOrderType;
        private Label lblBuyOrSell;
        private Label lblTitleAccount;
        private Label lblAccount;
        private Label lblAt;
        private Label lblPrice;
        private GraphicsButton btnAmend;
        private GraphicsButton btnCancel;
        private Label lblQty;
        private Label lblTitleTranche;
        private Label lblTranche;
        private Label lblConsiderationTitle;
        private Label lblConsideration;
        private PanelWithBorder panelWithBorder1;
        private Label lblSettlementIncrement;
        private Label lblSettlementDate;
        private SectionControl titleSectionCtrl;
        private Label lblCounterparty;
        private Label lblCounterpartyTitle;
        private GraphicsButton graphicsButtonCommissionOverride;
    }
}
