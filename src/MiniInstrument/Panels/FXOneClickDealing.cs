/*
 * Holds the quantity box and account selector for the FX touch panel's order, a new L2Order_Fix
 * made each time Instrument is set. RenderLevel1 keeps the latest prices on that order;
 * SubmitOrder places it, while the buy and sell local-order methods turn it into a day limit order
 * and pass it to OnLocalOrder subscribers instead. Attach and Detach link the strip to sibling
 * panels: it takes their order report, follows their account and volume, and broadcasts its own
 * changes through AccountUpdateEvent and VolumeUpdateEvent.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.Hedging;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Equities;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// The one-click strip of the FX touch panel: the quantity and the account of the order its
    /// bars deal, shared with the other panels of the window. SubmitOrder sends the order as the
    /// touch panel set it up; a double-click on a bar hands a limit order at the bar's price to the
    /// deal ticket instead (OnLocalOrder).
    /// </summary>
    public class FXOneClickDealing : UserControl, IAttachPanel, IValidatable
    {
        #region Fields

        private L2Order_Fix _order;
        private OrderReportControl _orderStatus;
        private IL2LocalConfigRepositoryPluginHandle _configurationOptions;
        /// <summary>
        /// Kept even with no order, so an order made later by the Instrument setter starts with
        /// these prices.
        /// </summary>
        private IPriceUpdateL1 _latestUpdate;
        private InstrumentDefinitionClass _instrument;
        /// <summary>
        /// Set while a sibling panel's account is applied, so that change is not broadcast back
        /// out.
        /// </summary>
        private bool _suppressSharedAccountUpdate;
        /// <summary>
        /// The validity last reported through ValidationChanged; order-driven changes are forwarded
        /// only when IsValid differs from it.
        /// </summary>
        private bool _wasValid;
        private IVolumeFormatter _volumeFormatter;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the quantity, a scale of 0 and the current formatter whenever Qty's value
        /// changes.
        /// </summary>
        public event ThreeParamsDelegate<decimal, int, IVolumeFormatter> VolumeUpdateEvent;
        public event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;
        public event EventHandler<AccountChangedEventArgs> AccountAdded;
        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;
        public event TwoParamsDelegate<object, L2Order> OnLocalOrder;

        #endregion

        public FXOneClickDealing()
        {
            // Must run first: it creates accountSelector, whose event is hooked next.
            InitializeComponent();
            accountSelector.SelectedValueChanged += AccountSelectorSelectedValueChanged;
        }

        #region Properties

        /// <summary>The client exposure the strip's orders hedge, if any.</summary>
        public ExposureHedgeDefinition ExposureHedge { get; set; }

        /// <summary>The inverted offer-side ladder option of the window.</summary>
        public bool ReverseLadder { get; set; }

        /// <summary>The volume shown on the bar last double-clicked; a local order without a quantity takes it.</summary>
        public string FXQtyVal { get; set; }

        /// <summary>A new order is made for the instrument, and the quantity and account boxes edit it.</summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                // The old order is unhooked from the report and from its validation before being
                // replaced, so it no longer drives this strip.
                if (_order != null)
                {
                    if (_orderStatus != null) _orderStatus.DisconnectOrder(_order);
                    _order.ValidationChanged -= OrderValidationChanged;
                }
                // If Instrument is null, or the manager's order is not an L2Order_Fix, the boxes
                // are cleared and the setter returns without raising ValidationChanged.
                _order = value == null ? null : L2OrderManager.GetInstance(false).NewOrder(value) as L2Order_Fix;
                Qty.L2OrderFix = _order;
                accountSelector.L2OrderFix = _order;
                if (_order == null) return;
                _volumeFormatter = _order.Instrument.CreateVolumeFormatter();
                Qty.SetVolumeFormatter(_volumeFormatter);
                // Prices received before the instrument was set are applied at once.
                _order.MarketPrices = _latestUpdate;
                accountSelector.SetSelectionToDefault();
                _order.ValidationChanged += OrderValidationChanged;
                if (_orderStatus != null) _orderStatus.ConnectOrder(_order);
                FireValidationChanged();
            }
        }

        public L2Order_Fix FixOrder
        {
            get { return _order; }
        }

        public OrderReportControl OrderStatus
        {
            get { return _orderStatus; }
            set
            {
                // Moves the current order's connection from the old report to the new one; null
                // just disconnects.
                if (_orderStatus != null && _order != null) _orderStatus.DisconnectOrder(_order);
                _orderStatus = value;
                if (_orderStatus != null && _order != null) _orderStatus.ConnectOrder(_order);
            }
        }

        public decimal Volume
        {
            get { return Qty.Value; }
            set { Qty.Value = value; }
        }

        public IAllocationIdentifier Account
        {
            get { return accountSelector.SelectedAllocator; }
            set
            {
                // Interfaces compare by reference here, so reassigning the selected object does
                // nothing; null selects the default account.
                if (value == Account) return;
                if (value != null) accountSelector.SetSelection(value.Account);
                else accountSelector.SetSelectionToDefault();
            }
        }

        /// <summary>The window's options; the default account option chooses the strip's account.</summary>
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return _configurationOptions; }
            set
            {
                _configurationOptions = value;
                if (value == null) return;
                try
                {
                    // Registers the option with an empty default and applies its current value at
                    // once; any error is logged and the strip keeps going.
                    value.AddConfigOption("DefaultAccount", "", ConfigChanged);
                    ConfigChanged("DefaultAccount", value.GetOption("DefaultAccount"));
                }
                catch (Exception ex)
                {
                    Logger.LogError("ConfigurationOptions error in FXOneClickDealing" + ex.Message);
                }
            }
        }

        /// <summary>The order can be dealt: a quantity and a valid account.</summary>
        public bool IsValid
        {
            get { return _order != null && Qty.IsValid && accountSelector.IsValid; }
        }

        #endregion

        #region Methods

        public void RenderLevel1(IPriceUpdateL1 update)
        {
            _latestUpdate = update;
            // A null update is stored but not put on the order.
            if (_order != null && update != null) _order.MarketPrices = update;
        }

        /// <summary>Sends the order the touch panel set up, when it can be dealt.</summary>
        public void SubmitOrder()
        {
            if (!IsValid) return;
            // The account is copied from the selector only when a different object is selected;
            // the order is then reset and placed with no order id.
            if (_order.AccountProfile != accountSelector.SelectedAllocator) _order.AccountProfile = accountSelector.SelectedAllocator;
            _order.Reset();
            _order.PlaceOrderWithOptionalOrderId(null);
        }

        public void BuySideLocalOrder()
        {
            LocalOrder(TradeDirection.Buy);
        }

        public void SellSideLocalOrder()
        {
            LocalOrder(TradeDirection.Sell);
        }

        /// <summary>Hands the deal ticket a day limit order at the bar's price (the offer to buy, the bid to sell).</summary>
        private void LocalOrder(TradeDirection direction)
        {
            // Without an order or a listener nothing is staged.
            if (_order == null || OnLocalOrder == null) return;
            _order.Side.Direction = direction;
            var limit = new OrderType_LimitForex(_instrument) { TimeInForce = new TimeInForce_Day() };
            // Buy limits at the best ask and sell at the best bid; with no price update yet the
            // limit price is left unset.
            if (_latestUpdate != null) limit.LimitPrice = direction == TradeDirection.Buy ? _latestUpdate.L1.BestAsk : _latestUpdate.L1.BestBid;
            _order.Type = limit;
            decimal barVolume;
            // Only a zero or negative quantity takes the bar's volume: FXQtyVal "1,000,000" parses
            // to 1000000, as NumberStyles.Number allows thousands separators in the invariant
            // culture.
            if (Qty.Value <= 0 && decimal.TryParse(FXQtyVal, NumberStyles.Number, CultureInfo.InvariantCulture, out barVolume)) Qty.Value = barVolume;
            _order.Reset();
            // The strip's own order object is passed; DealTicketPanel copies its fields into a new
            // order, leaving this one with the strip.
            OnLocalOrder(this, _order);
        }

        private void ConfigChanged(string configOptionName, string configOptionValue)
        {
            if (configOptionName == "DefaultAccount") accountSelector.DefaultAccountNumber = configOptionValue;
        }

        private void FireValidationChanged()
        {
            _wasValid = IsValid;
            if (ValidationChanged != null) ValidationChanged(this, _wasValid);
        }

        private void OrderValidationChanged(IValidatable sender, bool valid)
        {
            // Validity is recomputed from all three parts, so an order change that leaves IsValid
            // as last reported raises nothing.
            if (IsValid != _wasValid) FireValidationChanged();
        }

        #endregion

        #region Shared account and volume

        public void Attach(IDisplayPanel panel)
        {
            IOrderStatus status = panel as IOrderStatus;
            if (status != null) OrderStatus = status.OrderStatus;

            ISharedAccount account = panel as ISharedAccount;
            if (account != null)
            {
                account.AccountUpdateEvent += OnSharedAccountUpdate;
                // The panel's current account is taken at once; volume only on its next change.
                OnSharedAccountUpdate(account.Account);
            }

            ISharedVolume<decimal, int, IVolumeFormatter> volume = panel as ISharedVolume<decimal, int, IVolumeFormatter>;
            if (volume != null) volume.VolumeUpdateEvent += OnSharedVolumeUpdate;
        }

        public void Detach(IDisplayPanel panel)
        {
            IOrderStatus status = panel as IOrderStatus;
            // Drops the report only when it belongs to the panel being detached.
            if (status != null && status.OrderStatus == OrderStatus) OrderStatus = null;

            ISharedAccount account = panel as ISharedAccount;
            if (account != null) account.AccountUpdateEvent -= OnSharedAccountUpdate;

            ISharedVolume<decimal, int, IVolumeFormatter> volume = panel as ISharedVolume<decimal, int, IVolumeFormatter>;
            if (volume != null) volume.VolumeUpdateEvent -= OnSharedVolumeUpdate;
        }

        private void OnSharedAccountUpdate(IAllocationIdentifier account)
        {
            // A null account from a sibling is ignored rather than resetting to the default.
            if (account == null) return;
            _suppressSharedAccountUpdate = true;
            Account = account;
            _suppressSharedAccountUpdate = false;
        }

        private void OnSharedVolumeUpdate(decimal volume, int scale, IVolumeFormatter formatter)
        {
            // Only a different volume is applied, so a value this strip sent out and received back
            // does not set Qty again.
            if (volume != Volume) Volume = volume;
        }

        private void AccountSelectorSelectedValueChanged(object sender, EventArgs e)
        {
            // An account change can change validity, so ValidationChanged is raised before the
            // account is broadcast.
            FireValidationChanged();
            if (!_suppressSharedAccountUpdate && AccountUpdateEvent != null) AccountUpdateEvent(Account);
        }

        private void QtyValueChanged(object sender, EventArgs e)
        {
            if (VolumeUpdateEvent != null) VolumeUpdateEvent(Volume, 0, _volumeFormatter);
        }

        private void QtyValidationChanged(IValidatable sender, bool valid)
        {
            FireValidationChanged();
        }

        #endregion

        #region Component Designer generated code

        private OrderVolumeSelector Qty;
        private OrderAccountSelector accountSelector;

        /// <summary>
        /// Qty accepts 1 up to int.MaxValue with zero flagged as an error; its validation and value
        /// events feed the strip's validity and volume broadcasts.
        /// </summary>
        private void InitializeComponent()
        {
            this.Qty = new L2.CommonControls.DealTicket.OrderVolumeSelector();
            this.accountSelector = new L2.CommonControls.DealTicket.OrderAccountSelector();
            ((System.ComponentModel.ISupportInitialize)(this.Qty)).BeginInit();
            this.SuspendLayout();
            // 
            // Qty
            // 
            this.Qty.LimitHigh = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.Qty.LimitLow = new decimal(new int[] { 1, 0, 0, 0 });
            this.Qty.Location = new System.Drawing.Point(4, 2);
            this.Qty.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.Qty.Name = "Qty";
            this.Qty.Size = new System.Drawing.Size(100, 23);
            this.Qty.TabIndex = 0;
            this.Qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Qty.ThousandsSeparator = true;
            this.Qty.ZeroIsError = true;
            this.Qty.ValidationChanged += new L2.GeneralFunctionLibrary.Delegates.TwoParamsDelegate<L2.GeneralFunctionLibrary.IValidatable, bool>(this.QtyValidationChanged);
            this.Qty.ValueChanged += new System.EventHandler(this.QtyValueChanged);
            // 
            // accountSelector
            // 
            this.accountSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.accountSelector.DisplayMember = "DisplayName";
            this.accountSelector.Location = new System.Drawing.Point(110, 2);
            this.accountSelector.Name = "accountSelector";
            this.accountSelector.Size = new System.Drawing.Size(114, 23);
            this.accountSelector.TabIndex = 1;
            // 
            // FXOneClickDealing
            // 
            this.Controls.Add(this.Qty);
            this.Controls.Add(this.accountSelector);
            this.Name = "FXOneClickDealing";
            this.Size = new System.Drawing.Size(228, 27);
            ((System.ComponentModel.ISupportInitialize)(this.Qty)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
