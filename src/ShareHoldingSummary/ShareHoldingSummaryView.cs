/*
 * A user control that displays a share holding's quantity, average price, purchase cost, market
 * value and profit/loss. It passes its context to a ShareHoldingSummaryController, which it
 * creates around itself as an IShareHoldingSummaryView. Update and ShowMessageForProfiles are the
 * view entry points that redraw the control, and both hop to the UI thread with BeginInvoke when
 * needed. Setting L2OrderFix moves the AccountProfileChanged subscription from the old order to
 * the new one. It then pushes the new order's instrument, account profile and sub-account to the
 * controller. The controller's aggregate-quantity events are raised again with this control as the
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.Pricing;
using L2.Business.Pricing.L1;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.ShareHoldingSummary
{
    public partial class ShareHoldingSummaryView : UserControl, IShareHoldingSummaryView, ICommonDealTicketControl, IOrderBoundControl
    {
        private decimal _quantity;
        private decimal _purchaseCost;
        private decimal _profitLoss;
        private decimal _marketValue;
        private decimal _averagePrice;
        /// <summary>
        /// Created once in the constructor around this view and disposed together with the control.
        /// </summary>
        private readonly ShareHoldingSummaryController _controller;
        /// <summary>
        /// While set, its AccountProfileChanged event is subscribed. UpdateProfileMessage and
        /// UpdateShareHoldingSummary drop that subscription but keep the reference.
        /// </summary>
        private L2Order_Fix _l2OrderFix;
        private string _account;
        private int _volume;
        private DealTicketHostControl _parent;

        public ShareHoldingSummaryView()
        {
            InitializeComponent();

            _controller = new ShareHoldingSummaryController(this);

            _controller.AggregateQuantityChanged += ControllerOnAggregateQuantityChanged;
        }

        public decimal Quantity
        {
            get { return _quantity; }
            private set { _quantity = value; }
        }

        public decimal PurchaseCost
        {
            get { return _purchaseCost; }
            private set { _purchaseCost = value; }
        }

        public decimal ProfitLoss
        {
            get { return _profitLoss; }
            private set { _profitLoss = value; }
        }

        public decimal MarketValue
        {
            get { return _marketValue; }
            private set { _marketValue = value; }
        }

        public decimal AveragePrice
        {
            get { return _averagePrice; }
            private set { _averagePrice = value; }
        }

        /// <summary>
        /// decimal.MaxValue in any amount means "no value": the property is stored as zero and the
        /// label is cleared. From a non-UI thread the call only queues itself and returns, so the
        /// properties still hold old values until the UI thread runs it.
        /// </summary>
        public void Update(decimal quantity, string currency, decimal purchaseCost, decimal profitLoss, decimal marketValue, decimal averagePrice)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(() => Update(quantity, currency, purchaseCost, profitLoss, marketValue, averagePrice)));
            else
            {
                UpdateQuantityInternal(quantity);
                UpdatePurchaseCostInternal(currency, purchaseCost);
                UpdateAveragePriceInternal(averagePrice);
                UpdateProfitLossInternal(currency, profitLoss);
                UpdateMarketValueInternal(currency, marketValue);
            }
        }

        private void UpdateQuantityInternal(decimal quantity)
        {
            // For example, 12.5 shows "12.5", 3 shows "3", and MaxValue stores 0 and leaves the
            // label empty.
            if (quantity != decimal.MaxValue)
                Quantity = quantity; 
            else
                Quantity = decimal.Zero;

            labelQuantityData.Text = quantity != decimal.MaxValue ? string.Format("{0:0.##}", quantity) : string.Empty;
        }

        private void UpdatePurchaseCostInternal(string currency, decimal purchaseCost)
        {
            if (purchaseCost != decimal.MaxValue)
                PurchaseCost = purchaseCost; 
            else
                PurchaseCost = decimal.Zero;

            // The currency string is prefixed directly, so "£" with 1234.5 gives "£1,234.50".
            labelPurchaseCostData.Text = purchaseCost != decimal.MaxValue ? string.Format("{0}{1:#,0.00}", currency, purchaseCost) : string.Empty;
        }

        private void UpdateProfitLossInternal(string currency, decimal profitLoss)
        {
            if (profitLoss != decimal.MaxValue)
                ProfitLoss = profitLoss; 
            else
                ProfitLoss = decimal.Zero;

            // The colour uses the raw argument rather than the stored property: zero is white,
            // gains are blue and losses are orange-red. A MaxValue input therefore takes the
            // positive branch.
            if (profitLoss == decimal.Zero)
            {
                labelProfitLossData.ForeColor = Color.White;
            }
            else if (profitLoss > decimal.Zero)
            {
                labelProfitLossData.ForeColor = Color.CornflowerBlue;
            }
            else if (profitLoss < decimal.Zero)
            {
                labelProfitLossData.ForeColor = Color.OrangeRed;
            }

            // A negative value keeps its sign after the prefix, so "$" with -50 gives "$-50.00".
            labelProfitLossData.Text = profitLoss != decimal.MaxValue ? string.Format("{0}{1:#,0.00}", currency, profitLoss) : string.Empty;
        }

        private void UpdateMarketValueInternal(string currency, decimal marketValue)
        {
            if (marketValue != decimal.MaxValue)
                MarketValue = marketValue; 
            else
                MarketValue = decimal.Zero;

            labelMarketValueData.Text = marketValue != decimal.MaxValue ? string.Format("{0}{1:#,0.00}", currency, marketValue) : string.Empty;
        }

        private void UpdateAveragePriceInternal(decimal averagePrice)
        {
            if (averagePrice != decimal.MaxValue)
                AveragePrice = averagePrice; 
            else
                AveragePrice = decimal.Zero;

            // Unlike the other amounts, the average price has no currency prefix.
            labelAveragePriceData.Text = averagePrice != decimal.MaxValue ? string.Format("{0:#,0.00}", averagePrice) : string.Empty;
        }

        public event EventHandler<AggregateQuantityChangedEventArgs> AggregateQuantityChanged;

        /// <summary>
        /// The controller's event args are re-raised unchanged, but the sender becomes this
        /// control.
        /// </summary>
        private void ControllerOnAggregateQuantityChanged(object sender, AggregateQuantityChangedEventArgs eventArgs)
        {
            OnAggregateQuantityChanged(eventArgs);
        }

        private void OnAggregateQuantityChanged(AggregateQuantityChangedEventArgs e)
        {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            EventHandler<AggregateQuantityChangedEventArgs> handler = AggregateQuantityChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Unsubscribing first means later profile changes on the current order no longer reach the
        /// controller. The order reference is kept, and a later L2OrderFix assignment unsubscribes
        /// it again, which is harmless.
        /// </summary>
        public void UpdateProfileMessage(bool isProfile)
        {
            if (_l2OrderFix != null)
                _l2OrderFix.AccountProfileChanged -= L2OrderFixOnAccountProfileChanged;

            _controller.UpdateProfileMessage(isProfile);
        }

        /// <summary>
        /// The order's profile-change subscription is dropped, then the instrument is sent before
        /// the account.
        /// </summary>
        public void UpdateShareHoldingSummary(InstrumentDefinitionClass instrumentDefinition, string account)
        {
            if (_l2OrderFix != null)
                _l2OrderFix.AccountProfileChanged -= L2OrderFixOnAccountProfileChanged;

            _controller.UpdateInstrument(instrumentDefinition);
            _controller.UpdateAccount(account);
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            // The old order is unsubscribed before being replaced and the new one is subscribed
            // afterwards. Reassigning the same order therefore leaves exactly one handler
            // attached.
            set
            {
                OnL2OrderFixChanging(_l2OrderFix);
                _l2OrderFix = value;
                OnL2OrderFixChanged(_l2OrderFix);
            }
        }

        private void OnL2OrderFixChanging(L2Order_Fix l2OrderFix)
        {
            if (l2OrderFix == null) return;

            l2OrderFix.AccountProfileChanged -= L2OrderFixOnAccountProfileChanged;
        }

        private void OnL2OrderFixChanged(L2Order_Fix l2OrderFix)
        {
            if (l2OrderFix == null) return;

            l2OrderFix.AccountProfileChanged += L2OrderFixOnAccountProfileChanged;

            if (l2OrderFix.Instrument != null)
                _controller.UpdateInstrument(l2OrderFix.Instrument);

            // The profile message is updated before the account, and the sub-account is sent only
            // when present.
            if (l2OrderFix.AccountProfile != null)
            {
                _controller.UpdateProfileMessage(l2OrderFix.AccountProfile);
                _controller.UpdateAccount(l2OrderFix.AccountProfile.Account);
            }

            if (l2OrderFix.SubAccountProfile != null)
                _controller.UpdateSubAccount(l2OrderFix.SubAccountProfile.Account);

        }

        /// <summary>
        /// A null identifier is ignored. For a ProfileDefinition only the profile message changes,
        /// so the controller keeps its previous account.
        /// </summary>
        private void L2OrderFixOnAccountProfileChanged(IAllocationIdentifier allocationIdentifier)
        {
            if (allocationIdentifier == null) return;

            _controller.UpdateProfileMessage(allocationIdentifier);

            if (!(allocationIdentifier is ProfileDefinition))
            {
                _controller.UpdateAccount(allocationIdentifier.Account);
            } 
        }

        public event MethodInvoker GlobalValidateOrderEvent;

        private void OnGlobalValidateOrderEvent()
        {
            MethodInvoker handler = GlobalValidateOrderEvent;
            if (handler != null) handler();
        }

        /// <summary>
        /// This is an explicit interface member, so it is reachable only through
        /// IShareHoldingSummaryView.
        /// </summary>
        void IShareHoldingSummaryView.ShowMessageForProfiles(bool isProfile)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(() => ShowMessageForProfilesInternal(isProfile)));
            else
            {
                ShowMessageForProfilesInternal(isProfile);
            }
        }

        /// <summary>
        /// The message label and the figures panel overlap in the same area, so exactly one of them
        /// is shown.
        /// </summary>
        private void ShowMessageForProfilesInternal(bool isProfile)
        {
            if (isProfile)
            {
                labelProfileMessage.Visible = true;
                tableLayoutPanelMaster.Visible = false;
            }
            else
            {
                labelProfileMessage.Visible = false;
                tableLayoutPanelMaster.Visible = true;
            }
        }

        /// <summary>
        /// This control never blocks an order.
        /// </summary>
        public bool ValidateOrder()
        {
            return true;
        }

        public void ResetTicket()
        {
            _controller.Reset();
        }

        public void AccountChanged()
        {
            //not required
        }

        public void SubAccountChanged(string subAccount)
        {
            //not required
        }

        public void HandlePriceUpdate(IPriceUpdateL1 priceUpdate)
        {
            //not required
        }

        /// <summary>
        /// Any validation change, valid or not, raises GlobalValidateOrderEvent with no arguments.
        /// </summary>
        public void HandleValidationChanged(bool valid)
        {
            OnGlobalValidateOrderEvent();
        }

        public void HandleParentOrderUpdate(L2Order param)
        {
            //not required
        }

        public void HandleBaseOrderUpdate(L2Order param)
        {
            //not required
        }

        public string Account
        {
            set { _account = value; }
        }

        public int Volume
        {
            set { _volume = value; }
        }

        public DealTicketHostControl Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Both the designer components and the controller are released only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing && _controller != null)
            {
                _controller.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
