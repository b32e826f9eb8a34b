/*
 * A Windows Forms touch-strip panel that shows the best bid and ask of an OTC instrument on two
 * clickable price bars and lets the user deal from them. Setting Instrument goes through
 * UpdateDefinition, which drops the current FIX order, asks the order manager for a new
 * L2Order_OTC, wires it to the quantity and account selectors, and builds the one-click menu item.
 * One-click dealing is derived from the expansion state: when expanded, a single click on a
 * highlighted bar sets the order's direction and places it; otherwise a double-click hands a limit
 * order at the quoted price to OnLocalOrder listeners. Account and volume are kept in step with
 * attached panels through events, and launcher configuration supplies the default account and the
 * one-click setting. Setters that may be called off the UI thread marshal their control work
 * through Invoke once a handle exists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.Business.AccountManagement;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.CommonControls.MiniInstrument.PricingWrappers;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public class OTCTouchPanel : BorderControl, 
		IDisplayPanel, IExpansionPanel, ISizeablePanel, IOneClickDealing, IAttachPanel, 
		ISharedAccount, ISharedVolume<decimal, int, IVolumeFormatter>, IHasInstrument, IHasOrder,
        ContextMenu.IToolStripSupport, ILocalOrderEvent, IL2PluginConfigAccess, IL2PluginConfig
	{
        /// <summary>
        /// set to the one click dealing menu item for this panel
        /// </summary>
        private ToolStripMenuItem _cm_ocd;

        /// <summary>
        /// Configuration options for this plugin
        /// </summary>
        private IL2LocalConfigRepositoryPluginHandle m_pluginConfig;

        /// <summary>
        /// Holds whether one click dealing is on or off
        /// </summary>
        private string _strOneClick;

        /// <summary>
        /// Order placed from this touch panel
        /// </summary>
		private L2Order_OTC _order = null;

		/// <summary>
		/// Pricing routes every level 1 update into RenderLevel1. The designer height is captured
		/// after InitializeComponent as the expanded height, and the panel then starts contracted
		/// because _State starts as Contracted.
		/// </summary>
		public OTCTouchPanel()
		{
			Pricing = new Level1PricingControl(this, delegate(IPriceUpdateL1 Update) { RenderLevel1(Update); });
			BorderRight = true;
			BorderLeft = true;
			SupressPaint = false;

			InitializeComponent();

			// Overrides the designer values: the background images are removed and the corners are
			// rounded at 20 instead of 1.
			priceBarSideBuy.BackgroundImage = null;
			priceBarSideSell.BackgroundImage = null;
			priceBarSideBuy.CornerDiameter = 20;
			priceBarSideSell.CornerDiameter = 20;
		    accountComboBox1.AccountFundingRestrictionsMode = true;

			// This becomes ExpandedHeight, which is 85 with the designer size of 230x85 before any
			// scaling.
			_defaultHeight = this.Height;
			// With _State at Contracted, this shrinks the panel to ContractedHeight (50 + 4 = 54
			// with the designer bar height) and turns off highlighting on both bars.
			UpdateExpansionState();

		    accountComboBox1.SelectedValueChanged += accountComboBox1_SelectedValueChanged;
			Load += OTCTouchPanel_Load;
		}

		#region Translations

		/// <summary>
		/// Translation runs on Load rather than in the constructor, so the label text is replaced
		/// only once the control is loaded.
		/// </summary>
		void OTCTouchPanel_Load(object sender, EventArgs e)
		{
			PerformTranslations();
		}

		/// <summary>
		/// must update itself once loaded
		/// </summary>
		private void PerformTranslations()
		{
            label1.Text = Translator.Instance.GetWord("OTCDealTicket_Contracts");
		}

		#endregion

		#region prices

		/// <summary>
		/// Deals with new level 1 pricing
		/// </summary>
		protected void RenderLevel1(IPriceUpdateL1 Update)
		{
			// A null update blanks both the price text and the quantity text on both bars.
			if (Update == null)
			{
				priceBarSideBuy.AmountText = "";
				priceBarSideSell.AmountText = "";
				priceBarSideBuy.FXQtyVal = "";
				priceBarSideSell.FXQtyVal = "";
			}
			else
			{
			    // The FIX order receives each non-null update, even when no instrument is set.
			    if (_order != null)
			    {
			        _order.MarketPrices = Update;
			    }

				if (Instrument != null)
				{
					// _ask1 and _bid1 cache the last shown prices so a bar is reformatted only
					// when its price changes. Both start as NaN and NaN never compares equal, so
					// the first update always renders. The buy bar shows the ask and the sell bar
					// shows the bid.
					if (_ask1 != Update.L1.BestAsk)
					{
						_ask1 = Update.L1.BestAsk;
						priceBarSideBuy.AmountText = Instrument.FormatPriceAsString(Update.L1.BestAsk);
						if (fxTriangle1.Enabled) fxTriangle1.Ask = Update.L1.BestAsk;
					}

					if (_bid1 != Update.L1.BestBid)
					{
						_bid1 = Update.L1.BestBid;
						priceBarSideSell.AmountText = Instrument.FormatPriceAsString(Update.L1.BestBid);
						if (fxTriangle1.Enabled) fxTriangle1.Bid = Update.L1.BestBid;
					}
				}
			}
		}
		#endregion
		#region IDisplayPanel methods

		/// <summary>
		/// How high we are in pixels
		/// </summary>
		public int PanelHeight
		{
			get { return Height; }
		}

		/// <summary>
		/// Collection of contained controls, including self
		/// </summary>
		public IList PanelControls
		{
			get { return Controls; }
		}

		/// <summary>
		/// Gets the instrument as an OTC instrument definition
		/// </summary>
		public InstrumentDefinitionOTC MyInstrument
		{
			// Null when there is no instrument or when it is not an OTC definition.
			get { return Instrument as InstrumentDefinitionOTC; }
		}


		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public InstrumentDefinitionClass Instrument
		{
			get
			{
				return Pricing.Instrument;
			}
			// Pricing and the triangle take the instrument on the calling thread. UpdateDefinition
			// touches controls, so it is invoked on the UI thread when the call is off-thread and
			// a handle exists; before a handle exists it runs directly.
			set
			{
				Pricing.Instrument = value;
				fxTriangle1.Instrument = value;

				priceBarSideBuy.FxTriangle = fxTriangle1;
				priceBarSideSell.FxTriangle = fxTriangle1;

				if (this.IsHandleCreated && this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(UpdateDefinition));
				}
				else
				{
					UpdateDefinition();
				}
			}
		}

		/// <summary>
		/// Update definition in current thread
		/// </summary>
		private void UpdateDefinition()
		{
			// The old order is detached from Qty, the account selector and the status control
			// before a new one is created and wired to them.
			RemoveOrder();
			CreateOrder(Instrument);

			BuildOneClickDealingMenuItem();
		}

		public PanelPositions Position
		{
			get { return PanelPositions.TouchStrip; }
		}

		/// <summary>
		/// Addition to interface
		/// </summary>
		public void Update(object o)
		{
			// Anything that is not an InstrumentDefinitionClass, orders included, is ignored here.
			if (o is InstrumentDefinitionClass)
			{
				Instrument = o as InstrumentDefinitionClass;
			}
		}

		/// <summary>
		/// Determines whether or not this display control supports the given type
		/// </summary>
		internal static bool IsSupported(object o)
		{
			if (o is InstrumentDefinitionOTC) return true;
			if (o is WorkingOrderDefinition) return true;
			if (o is MultipleOrder) return true;
			return false;
		}

		/// <summary>
		/// Creates an instance of this display control
		/// </summary>
		internal static IDisplayPanel CreateInstance(object o)
		{
			// An instrument is tried first, then an IOrder. Any other object gives null.
			InstrumentDefinitionClass inst = o as InstrumentDefinitionClass;
			if (inst != null)
			{
				OTCTouchPanel next = new OTCTouchPanel();
				
				next.Instrument = inst;
				return next;
			}

			IOrder order = o as IOrder;
			if (order != null)
			{
				OTCTouchPanel next = new OTCTouchPanel();
				// Setting Order makes OneClickDealingAllowed false and feeds Pricing directly
				// rather than through Instrument, so no FIX order is created for this panel.
				next.Order = order;
				return next;
			}
			return null;
		}
		#endregion

		#region IExpansionPanel methods

		//maintain the state
		private SectionControl.State _State = SectionControl.State.Contracted;

		public SectionControl.State ExpansionState
		{
			get
			{
				return _State;
			}
			set
			{
				// Only a real change is applied. The resize is marshalled to the UI thread, as in
				// the Instrument setter.
				if (_State != value)
				{
					_State = value;

					if (this.IsHandleCreated && this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(UpdateExpansionState));
					}
					else
					{
						UpdateExpansionState();
					}
				}
			}
		}

		/// <summary>
		/// Our maximum height (i.e. when expanded)
		/// </summary>
		internal int ExpandedHeight
		{
			get { return _defaultHeight; }
		}

		/// <summary>
		/// Our minimum height
		/// </summary>
		internal int ContractedHeight
		{
			// The contracted panel shows only the price bars plus 4 pixels, e.g. 50 + 4 = 54.
			get { return priceBarSideBuy.Height + 4; }
		}

		/// <summary>
		/// Must call in current thread
		/// </summary>
		private void UpdateExpansionState()
		{
			// Contracting hides the quantity row by shrinking the height and switches off
			// highlight and border, so the bars cannot place orders. Expanding restores the height
			// and re-runs the validation handler with Qty's current validity, so highlighting
			// reflects quantity and account validity at that moment.
			SuspendLayout();

			if (ExpansionState == SectionControl.State.Contracted)
			{
				Height = ContractedHeight;
				priceBarSideBuy.HighlightEnabled = false;
				priceBarSideSell.HighlightEnabled = false;
                priceBarSideSell.DrawOneClickBorder = false;
                priceBarSideBuy.DrawOneClickBorder = false;
			}
			else
			{
				Height = ExpandedHeight;
                Qty_ValidationChanged(Qty, Qty.IsValid);
			}

			// Listeners are told the height changed so they can lay out again. ResumeLayout(false)
			// does not force an immediate layout pass.
			Fire_ExpansionChanged();
			ResumeLayout(false);
		}
		#endregion

		#region ISizeablePanel

		/// <summary>
		/// Resizing is refused: this always returns false, whatever the delta.
		/// </summary>
		public bool ResizePanel(int Delta)
		{
			//Doesn't support resizing
			return false;
		}


		public bool ResizeEnabled
		{
			get { return false; }
		}

		#endregion

		#region Event: controlSizeChanged

		//Event to use to signal dependant controls
		public event MethodInvoker PanelHeightChangedEvent;

		private void Fire_ExpansionChanged()
		{
			// The delegate is copied to a local so that an unsubscribe between the null check and
			// the call cannot leave a null to invoke.
			MethodInvoker invoke = PanelHeightChangedEvent;
			if (invoke != null)
			{
				invoke();
			}
		}

		/// <summary>
		/// When our rectangle changes, we must adjust our children's widths and positions
		/// </summary>
		private void OTCTouchPanel_SizeChanged(object sender, EventArgs e)
		{
			// Each bar gets half the width less 5. For a width of 230, half is 115: the sell bar
			// runs from 5 to 115, the buy bar from 115 to 225, and the 70-wide triangle sits at
			// 115 - 35 = 80, centred over the seam.
			int width = Size.Width / 2;

			SuspendLayout();
			priceBarSideSell.Width = width - 5;
			priceBarSideSell.Location = new Point(5, 0);

			priceBarSideBuy.Location = new Point(width, 0);
			priceBarSideBuy.Width = width - 5;

			fxTriangle1.Size = new Size(70, 28);
			fxTriangle1.Location = new Point(width - fxTriangle1.Width / 2, 0);

			ResumeLayout();
		}

		#endregion

		#region One-click Dealing

		private void priceBarSideSell_Click(object sender, EventArgs e)
		{
		    // A click places an order only when one-click dealing is on and the bar is
		    // highlighted. Highlighting is switched on only when quantity and account are both
		    // valid.
		    if (_order == null) return;
			if (EnableOneClickDealing && priceBarSideSell.HighlightEnabled)
			{
				_order.Side.Direction = TradeDirection.Sell;
				FireOrder();
			}
		}

		private void priceBarSideBuy_Click(object sender, EventArgs e)
		{
		    if (_order == null) return;			

			if (EnableOneClickDealing && priceBarSideBuy.HighlightEnabled)
			{
				_order.Side.Direction = TradeDirection.Buy;
				FireOrder();
			}
		}

		/// <summary>
		/// There is no separate flag: one-click dealing is on exactly when the panel is expanded.
		/// The setter does nothing while the panel holds an IOrder, and otherwise expands or
		/// contracts the panel.
		/// </summary>
		public bool EnableOneClickDealing
		{
			get { return ExpansionState == SectionControl.State.Expanded; }
			set
			{
				if (!OneClickDealingAllowed) return;
				if (EnableOneClickDealing != value)
				{
					if (EnableOneClickDealing)
					{
						ExpansionState = SectionControl.State.Contracted;
					}
					else
					{
						ExpansionState = SectionControl.State.Expanded;
					}
				}
			}
		}

		/// <summary>
		/// If we hold an existing order, we can't one-click it
		/// </summary>
		public bool OneClickDealingAllowed
		{
			get
            {
                // This checks the IHasOrder order (_Order), not the FIX order built for dealing
                // (_order).
                if (Order != null) return false;
				return true;
			}
		}

		#endregion

		#region Attach

		/// <summary>
		/// The other panel's status control is adopted. Its account and volume events are
		/// subscribed, and their current values are pulled at once so both panels start in step.
		/// </summary>
		public void Attach(IDisplayPanel panel)
		{
			IOrderStatus status = panel as IOrderStatus;
			if (status != null)
			{
				OrderStatus = status.OrderStatus;
			}

		    ISharedAccount account = panel as ISharedAccount;
            if (account != null)
            {
                account.AccountUpdateEvent += OnSharedAccountUpdate;
                OnSharedAccountUpdate(account.Account);
            }

            ISharedVolume<decimal, int, IVolumeFormatter> volume = panel as ISharedVolume<decimal, int, IVolumeFormatter>;
            if (volume != null)
            {
                volume.VolumeUpdateEvent += OnSharedVolumeUpdateEvent;
                Volume = volume.Volume;
            }
		}

		public void Detach(IDisplayPanel panel)
		{
		    // OrderStatus is cleared only when the detached panel is itself the status control in
		    // use. The event unsubscriptions mirror Attach.
		    if (OrderStatus != null)
		    {
		        if (panel as IOrderStatus == OrderStatus)
		        {
		            OrderStatus = null;
		        }
		    }

		    ISharedAccount account = panel as ISharedAccount;
		    if (account != null)
		    {
		        account.AccountUpdateEvent -= OnSharedAccountUpdate;
		    }

		    ISharedVolume<decimal, int, IVolumeFormatter> volume = panel as ISharedVolume<decimal, int, IVolumeFormatter>;
		    if (volume != null)
		    {
		        volume.VolumeUpdateEvent -= OnSharedVolumeUpdateEvent;
		    }
		}

		#endregion

		#region Shared Account

		/// <summary>
		/// Notify all when we're updated
		/// </summary>
		public event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;

		public IAllocationIdentifier Account
		{
			get { return accountComboBox1.SelectedAllocator; }
			set
			{
				if (InvokeRequired)
				{
					Invoke(new SingleParamDelegate<IAllocationIdentifier>(privateUpdateAccount), new object[] { value });
				}
				else
				{
					privateUpdateAccount(value);
				}
			}
		}

		/// <summary>
		/// In main thread
		/// </summary>
		private void privateUpdateAccount(IAllocationIdentifier acc)
		{
			// Reselecting the same allocator is a no-op, and null falls back to the selector's
			// default selection.
			if (acc == Account) return;
			if (acc != null)
			{
				accountComboBox1.SetSelection(acc.Account, acc);
			}
			else
			{
				accountComboBox1.SetSelectionToDefault();
			}
		}

		/// <summary>
		/// Is in the main thread
		/// </summary>
		private void UpdateAccountFromConfig(string configOptionValue)
		{
			// This only sets the default account number on the selector. It runs on handle
			// creation and, through Invoke, when the launcher option changes.
			accountComboBox1.DefaultAccountNumber = configOptionValue;
		}

        /// <summary>
        /// Private member data
        /// </summary>
        private bool _suppressSharedAccountUpdate = false;

        private void OnSharedAccountUpdate(IAllocationIdentifier param)
        {
            // While the flag is set, any SelectedValueChanged raised by the selection change is
            // ignored, so a value received from another panel is not echoed back through
            // AccountUpdateEvent. Button enablement is therefore recomputed here instead of in
            // that handler.
            _suppressSharedAccountUpdate = true;
            Account = param;
            SetOneClickDealingButtonsEnabled(Qty.IsValid && accountComboBox1.IsValid && EnableOneClickDealing);
            _suppressSharedAccountUpdate = false;
        }

        private void accountComboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_suppressSharedAccountUpdate) return;
			SingleParamDelegate<IAllocationIdentifier> invoke = AccountUpdateEvent;
            // For a change made in this panel, highlighting is re-evaluated first and the new
            // selection is then broadcast to attached panels.
            SetOneClickDealingButtonsEnabled(Qty.IsValid && accountComboBox1.IsValid && EnableOneClickDealing);
			if (invoke != null)
			{
				invoke(Account);
			}
		}

		#endregion

		#region Order

        /// <summary>
        /// order status interface
        /// </summary>
        private OrderReportControl _orderStatus = null;

        /// <summary>
        /// Order status display
        /// </summary>
        public OrderReportControl OrderStatus
        {
            get { return _orderStatus; }
            // The FIX order moves from the old status control to the new one, so at most one of
            // them is connected to it through this property.
            set
            {
                if (_orderStatus != null)
                {
                    if (FixOrder != null) _orderStatus.DisconnectOrder(FixOrder);
                }
                _orderStatus = value;
                if (_orderStatus != null)
                {
                    if (FixOrder != null) _orderStatus.ConnectOrder(FixOrder);
                }
            }
        }
		#endregion
		#region IOrderDealtSide

		protected L2Order_OTC FixOrder
		{
			get { return _order; }
			// Replacing the order disposes the previous one, and Dispose assigns null to release
			// the current order. RemoveOrder writes _order directly and so does not pass through
			// this disposal.
			set
			{
			    if (_order != null)
			    {
			        _order.Dispose();
			    }
				_order = value;
			}
		}

		private void FireOrder()
		{
			// A missing or invalid order is dropped silently, with no error shown.
			if (FixOrder == null) return;

			if (!FixOrder.IsValid) return;

			// The selector's allocator takes precedence over the order's account. A mismatch is
			// logged and the order is realigned before placing.
			if (FixOrder.AccountProfile != accountComboBox1.SelectedAllocator)
			{
				Logger.LogError("AccountDropDown does not match order when placing order");
				FixOrder.AccountProfile = accountComboBox1.SelectedAllocator;
			}

			FixOrder.Reset();
            FixOrder.PlaceOrderWithOptionalOrderId(null);
		}

		/// <summary>
		/// Method to create a new FIX order
		/// </summary>
		private void CreateOrder(InstrumentDefinitionClass def)
		{
			// No FIX order is made when the panel holds an IOrder or when the definition is null.
			if (!OneClickDealingAllowed) return;

			if (def != null)
			{
				// The `as` cast leaves FixOrder null if the manager returns some other order type,
				// and in that case nothing below is wired.
				FixOrder = L2OrderManager.GetInstance(false).NewOrder(
                    def) as L2Order_OTC;

			    if (FixOrder != null)
				{
                    if (FixOrder != null && FixOrder.Instrument != null)
                    {
                        // Qty uses the instrument's own volume formatter so quantities display in
                        // that instrument's units.
                        IVolumeFormatter formatter = FixOrder.Instrument.CreateVolumeFormatter();
                        Qty.SetVolumeFormatter(formatter);
                    }

					Qty.L2OrderFix = FixOrder;
					accountComboBox1.L2OrderFix = FixOrder;
					//accounts and profiles
					accountComboBox1.SetSelectionToDefault();

					//set status
					if (OrderStatus != null)
					{
						OrderStatus.ConnectOrder(FixOrder);
					}
				}
			}
		}

		private void RemoveOrder()
		{
			if (_order != null)
			{
				// Qty, the account selector and the status control are detached, so none of them
				// keeps a reference to the discarded order.
				Qty.L2OrderFix = null;
				accountComboBox1.L2OrderFix = null;

				if (OrderStatus != null)
				{
					OrderStatus.DisconnectOrder(_order);
				}
			}
			_order = null;
		}

		#endregion

		#region Shared volume

        public event ThreeParamsDelegate<decimal, int, IVolumeFormatter> VolumeUpdateEvent;

        public decimal Volume
        {
            get { return Qty.Value; }
            set
            {
                if (IsHandleCreated && InvokeRequired)
                {
                    // The captured value is written to Qty on the UI thread when needed.
                    Invoke(new MethodInvoker(() => Qty.Value = value));
                }
                else
                {
                    Qty.Value = value;
                }
            }
        }

        /// <summary>
        /// Another panel on the dealticket wishes to update
        /// </summary>
        private void OnSharedVolumeUpdateEvent(decimal param, int scale, IVolumeFormatter formatter)
        {
            // Scale and formatter are only ever set here. This panel passes on whatever it last
            // received from another panel.
            Volume = param;
            volumeScale = scale;
            volumeFormatter = formatter;
        }

        private void Qty_ValueChanged(object sender, EventArgs e)
        {
            // The broadcast carries the current quantity together with the last scale and
            // formatter, which are 0 and null until another panel has sent them.
            ThreeParamsDelegate<decimal, int, IVolumeFormatter> invoke = VolumeUpdateEvent;
            if (invoke != null) invoke(Volume, volumeScale, volumeFormatter);
        }

        /// <summary>
        /// Private member data
        /// </summary>
        private int volumeScale = 0;

        public int VolumeScale { get { return volumeScale; } }

        /// <summary>
        /// Private member data
        /// </summary>
        private IVolumeFormatter volumeFormatter = null;

        public IVolumeFormatter VolumeFormatter { get { return volumeFormatter; } }

		#endregion

		#region IHasOrder

        /// <summary>
        /// private member data
        /// </summary>
        private IOrder _Order = null;

		public IOrder Order
		{
			get { return _Order; }
			set
			{
			    _Order = value;
                if (Order != null)
                {
                    // The order's symbol is resolved to an instrument definition for pricing and
                    // for the triangle. A null order clears both.
                    Pricing.Instrument = new InstrumentDefinition_Handler(Business.InstrumentDefinitionService.Instance).AddInstrument(Order.Symbol);
                }
                else
                {
                    Pricing.Instrument = null;
                }
                fxTriangle1.Instrument = Pricing.Instrument;

				if (IsHandleCreated && InvokeRequired)
				{
					Invoke(new MethodInvoker(UpdateOrder));
				}
				else
				{
					UpdateOrder();
				}
			}
		}

        /// <summary>
        /// Must be run in main thread
        /// </summary>
        private void UpdateOrder()
        {
        }

		#endregion

		#region IToolStripSupport

		private void BuildOneClickDealingMenuItem()
		{
			// The item exists only if one-click dealing was allowed when the definition was set. A
			// new item starts unchecked, so the unchecked image is shown until UpdateOneClick
			// syncs it.
			if (OneClickDealingAllowed)
			{
				_cm_ocd = new ToolStripMenuItem();
				_cm_ocd.CheckOnClick = true;
				_cm_ocd.Name = "_cm_ocd";
				_cm_ocd.Size = new Size(168, 22);
				_cm_ocd.Text = "&One Click Dealing";
				_cm_ocd.Image = _cm_ocd.Checked ? Properties.Resources.Check_Box_Selected : Properties.Resources.Check_Box;
				_cm_ocd.ImageScaling = ToolStripItemImageScaling.None;
                // With CheckOnClick the item toggles its Checked state as part of the click, so
                // the handler reads the new state.
                _cm_ocd.Click += _cm_ocd_CheckedChanged;
			}
		}

        /// <summary>
        /// One click dealing on or off
        /// </summary>
        private void _cm_ocd_CheckedChanged(object sender, EventArgs e)
        {
            _cm_ocd.Image = _cm_ocd.Checked ? Properties.Resources.Check_Box_Selected : Properties.Resources.Check_Box;
            // The launcher is told "AtQuote" when checked and an empty string otherwise. This
            // handler does not itself change EnableOneClickDealing; the panel changes only when
            // the option arrives through m_pluginConfig_ConfigChanged.
            ConfigurationOptions.InformLauncherOfConfigChange("OTCOneClick", _cm_ocd.Checked ? "AtQuote" : "");
        }

		public void AddMenuItems(ContextMenuStrip menu)
		{
			if (_cm_ocd != null)
			{
				menu.SuspendLayout();
				menu.Items.Add(_cm_ocd);
				menu.ResumeLayout(false);
				// Opening is hooked so the item's enabled state is refreshed each time the menu is
				// shown.
				menu.Opening += Menu_Opening;
			}
		}

        private void Menu_Opening(object sender, CancelEventArgs e)
        {
            if (_cm_ocd != null)
            {
                _cm_ocd.Enabled = OneClickDealingAllowed;
            }
        }

        /// <summary>
        /// This reverses AddMenuItems on the same menu, removing the item and unhooking Opening.
        /// </summary>
        public void RemoveMenuItems(ContextMenuStrip menu)
        {
            if (_cm_ocd != null)
            {
                menu.SuspendLayout();
                menu.Items.Remove(_cm_ocd);
                menu.ResumeLayout(false);
                menu.Opening -= Menu_Opening;
            }
        }

		#endregion

		#region ILocalOrderEvent

		public event TwoParamsDelegate<object, L2Order> OnLocalOrder;

		/// <summary>
		/// A double-click also raises Click, but Click acts only when one-click dealing is on and
		/// this handler only when it is off, so at most one of them deals.
		/// </summary>
		private void priceBarSideBuy_DoubleClick(object sender, EventArgs e)
		{
			if (FixOrder == null) return;
			if (EnableOneClickDealing) return;

			if (OnLocalOrder != null)
			{
				FixOrder.Side.Direction = TradeDirection.Buy;
				//Order type Limit
				OrderType oldPriceType = FixOrder.Type;
				// The order becomes a limit order at the best ask for the time it takes to notify
				// listeners, and the previous type is restored afterwards. Without a price update,
				// the new limit type keeps its default price.
				FixOrder.Type = new OrderType_LimitOTC(MyInstrument);
				if (Pricing.LatestUpdate != null)
				{
					IOrderType_LimitPrice priceOrder = FixOrder.Type as IOrderType_LimitPrice;
					priceOrder.LimitPrice = Pricing.LatestUpdate.L1.BestAsk;
				}

				//Send
				FixOrder.Reset();
				OnLocalOrder(this, FixOrder);

				FixOrder.Type = oldPriceType;
			}
		}

		private void priceBarSideSell_DoubleClick(object sender, EventArgs e)
		{
			if (FixOrder == null) return;
			if (EnableOneClickDealing) return;

			if (OnLocalOrder != null)
			{
				// This mirrors the buy double-click, using the best bid as the limit price.
				FixOrder.Side.Direction = TradeDirection.Sell;
				//Order type Limit
				OrderType oldPriceType = FixOrder.Type;
				FixOrder.Type = new OrderType_LimitOTC(MyInstrument);
				if (Pricing.LatestUpdate != null)
				{
					IOrderType_LimitPrice priceOrder = FixOrder.Type as IOrderType_LimitPrice;
					priceOrder.LimitPrice = Pricing.LatestUpdate.L1.BestBid;
				}

				//Send
				FixOrder.Reset();
				OnLocalOrder(this, FixOrder);

				FixOrder.Type = oldPriceType;
			}
		}
		#endregion

		#region Validation 

		private void Qty_ValidationChanged(IValidatable param1, bool param2)
		{
            // Highlighting needs all three: the panel expanded, the account valid and the new
            // quantity validity true.
            SetOneClickDealingButtonsEnabled(EnableOneClickDealing && accountComboBox1.IsValid && param2);
		}

		private void SetOneClickDealingButtonsEnabled(bool val)
		{
			// The click handlers test HighlightEnabled, so turning highlight off here also blocks
			// one-click orders.
			priceBarSideBuy.HighlightEnabled = val;
			priceBarSideSell.HighlightEnabled = val;
			priceBarSideSell.DrawOneClickBorder = val;
			priceBarSideBuy.DrawOneClickBorder = val;
		}

		#endregion

		#region ConfigurationOptions

		/// <summary>
		/// Interface to the launcher's plugin configuration
		/// </summary>
		public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
		{
			get { return m_pluginConfig; }
			set
			{
				// Both options are registered with empty defaults and then applied at once with
				// their current values. Any failure is logged and the assignment still stands.
				m_pluginConfig = value;

				if (m_pluginConfig != null)
				{
					try
					{
						ConfigurationOptions.AddConfigOption("DefaultAccount", "", m_pluginConfig_ConfigChanged);
					    m_pluginConfig_ConfigChanged("DefaultAccount", ConfigurationOptions.GetOption("DefaultAccount"));

                        ConfigurationOptions.AddConfigOption("OTCOneClick", "", m_pluginConfig_ConfigChanged);
                        m_pluginConfig_ConfigChanged("OTCOneClick", ConfigurationOptions.GetOption("OTCOneClick"));
					}
					catch (Exception ex)
					{
						Logger.LogError("ConfigurationOptions error in OTCTouchPanel" + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Deals with a configuration update from the launcher
		/// </summary>
		void m_pluginConfig_ConfigChanged(string configOptionName, string configOptionValue)
		{
			switch (configOptionName)
			{
				case "DefaultAccount":
					// The value is kept for OnHandleCreated. It is applied immediately only if a
					// handle already exists, since Invoke needs one.
					_strDefaultAccount = configOptionValue;
					if (IsHandleCreated)
					{
						Invoke(new SingleParamDelegate<string>(UpdateAccountFromConfig), new object[] { configOptionValue });
					}
                    break;

                case "OTCOneClick":
                    SetOneClick(configOptionValue);
                    break;
			}
		}
		#endregion

		#region Toolstrip

        protected override void OnHandleCreated(EventArgs e)
        {
            // Applies config values that arrived before the handle existed and could not be
            // invoked then.
            base.OnHandleCreated(e);
            UpdateAccountFromConfig(_strDefaultAccount);
            UpdateOneClick();
        }

        /// <summary>
        /// Default account from the configuration
        /// </summary>
        private string _strDefaultAccount = null;

		#endregion
		#region Config'd One-Click properties

        private void SetOneClick(string strOneClick)
        {
            // Unchanged values are ignored. Without a handle, the UI update waits for
            // OnHandleCreated.
            if (strOneClick != _strOneClick)
            {
                _strOneClick = strOneClick;
                if (IsHandleCreated)
                {
                    Invoke(new MethodInvoker(UpdateOneClick));
                }
            }
        }

        private void UpdateOneClick()
        {
            // Only "AtQuote" and "True" turn one-click dealing on; null, empty or any other value
            // turns it off. The menu check follows even when the panel holds an IOrder and the
            // EnableOneClickDealing setter ignores the change.
            switch (_strOneClick)
            {
                case "AtQuote":
                case "True":
                    EnableOneClickDealing = true;

                    if (_cm_ocd != null)
                    {
                        _cm_ocd.Checked = true;
                        _cm_ocd.Image = Properties.Resources.Check_Box_Selected;
                    }
                    break;

                default:
                    EnableOneClickDealing = false;

                    if (_cm_ocd != null)
                    {
                        _cm_ocd.Checked = false;
                        _cm_ocd.Image = Properties.Resources.Check_Box;
                    }
                    break;
            }
        }

		#endregion

		#region Code created by Control

        /// <summary>
        /// Prices
        /// </summary>
		private Level1PricingControl Pricing;

        /// <summary>
        /// Buy side (right)
        /// </summary>
		private PriceBarSide priceBarSideBuy;

        /// <summary>
        /// Sell side (left)
        /// </summary>
		private PriceBarSide priceBarSideSell;

        /// <summary>
        /// Qty
        /// </summary>
		private L2.CommonControls.DealTicket.OrderVolumeSelector Qty;

        /// <summary>
        /// Private member data
        /// </summary>
		private double _bid1 = double.NaN;
        /// <summary>
        /// Private member data
        /// </summary>
		private double _ask1 = double.NaN;

        /// <summary>
        /// Private member data
        /// </summary>
        private int _defaultHeight = 0;
		#endregion

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Assigning null to FixOrder disposes the current FIX order through the setter.
			Pricing.Dispose();
		    FixOrder = null;
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Several of these values are replaced at runtime: the constructor removes the bar
		/// background images and changes the corner size, RenderLevel1 overwrites the placeholder
		/// prices, SizeChanged repositions the bars, and Load translates the label. The account
		/// selector is hidden, but its validity still gates one-click dealing.
		/// </summary>
		private void InitializeComponent()
		{
			RangeErrorDefault rangeErrorDefault1 = new RangeErrorDefault();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OTCTouchPanel));
			this.fxTriangle1 = new L2.CommonControls.MiniInstrument.Panels.Types.FXTriangle(new L2.CommonControls.MiniInstrument.Panels.Types.FXTriangleUpdate());
			this.label1 = new System.Windows.Forms.Label();
			this.accountComboBox1 = new L2.CommonControls.DealTicket.OrderAccountSelector();
			this.Qty = new L2.CommonControls.DealTicket.OrderVolumeSelector();
			this.priceBarSideBuy = new PriceBarSide();
			this.priceBarSideSell = new PriceBarSide();
			((System.ComponentModel.ISupportInitialize)(this.Qty)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(3, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Contracts";
			// 
			// fxTriangle1
			// 
			this.fxTriangle1.BackColor = System.Drawing.Color.Black;
			this.fxTriangle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fxTriangle1.ForeColor = System.Drawing.Color.Transparent;
			this.fxTriangle1.Location = new System.Drawing.Point(79, 0);
			this.fxTriangle1.Name = "fxTriangle1";
			this.fxTriangle1.Size = new System.Drawing.Size(70, 28);
			this.fxTriangle1.TabIndex = 15;
			// 
			// accountComboBox1
			// 
			this.accountComboBox1.AccountFundingRestrictionsMode = false;
			this.accountComboBox1.AlwaysValid = false;
			this.accountComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.accountComboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.accountComboBox1.BackColor = System.Drawing.SystemColors.Window;
			this.accountComboBox1.BackColorWhenValid = System.Drawing.SystemColors.Window;
			this.accountComboBox1.DisplayMember = "DisplayName";
			this.accountComboBox1.DropDownWidth = 170;
			this.accountComboBox1.EnableAutoComplete = false;
			this.accountComboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.accountComboBox1.FormattingEnabled = true;
			this.accountComboBox1.IGUserOverride = false;
			this.accountComboBox1.IsAccountCompatible = true;
			this.accountComboBox1.IsBetInput = false;
			this.accountComboBox1.IsDefaultAccountSelector = false;
			this.accountComboBox1.Location = new System.Drawing.Point(121, 60);
			this.accountComboBox1.Name = "accountComboBox1";
			this.accountComboBox1.OnlySelectSubAccounts = false;
			this.accountComboBox1.ShowAccounts = true;
			this.accountComboBox1.ShowProfiles = true;
			this.accountComboBox1.Size = new System.Drawing.Size(76, 24);
			this.accountComboBox1.TabIndex = 14;
			this.accountComboBox1.Visible = false;
			// 
			// Qty
			// 
			this.Qty.AlignSpinStep = false;
			this.Qty.AllowBackgroundSetting = false;
			this.Qty.AlwaysValid = false;
			this.Qty.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.Qty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(146)))), ((int)(((byte)(146)))));
			this.Qty.BackColorWhenValid = System.Drawing.Color.White;
			this.Qty.DefaultValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.Qty.DisableControl = false;
			this.Qty.DisableOverride = false;
			this.Qty.EmptyIsError = false;
			this.Qty.IfDisabledDisplayDefaultValue = false;
			this.Qty.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.Qty.IsLimitHighInvalid = false;
			this.Qty.LimitHigh = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.Qty.LimitLow = new decimal(new int[] { 1, 0, 0, 0 });
			this.Qty.Location = new System.Drawing.Point(54, 60);
			this.Qty.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.Qty.Name = "Qty";
			this.Qty.OrderAttributeVolume = new decimal(new int[] { 0, 0, 0, 0 });
			this.Qty.QuantumSize = new decimal(new int[] { 0, 0, 0, 0 });
			this.Qty.RangeError = rangeErrorDefault1;
			this.Qty.SelectContentOnFocus = false;
			this.Qty.ShowTrailingZeros = false;
			this.Qty.Size = new System.Drawing.Size(61, 23);
			this.Qty.TabIndex = 6;
			this.Qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Qty.ThousandsSeparator = true;
			this.Qty.ValidOverride = false;
			this.Qty.ZeroIsError = true;
			this.Qty.ValidationChanged += new L2.GeneralFunctionLibrary.Delegates.TwoParamsDelegate<L2.GeneralFunctionLibrary.IValidatable, bool>(this.Qty_ValidationChanged);
			this.Qty.ValueChanged += new System.EventHandler(this.Qty_ValueChanged);
			// 
			// priceBarSideBuy
			// 
			this.priceBarSideBuy.AboveLine = 5;
			this.priceBarSideBuy.AmountAlignment = PriceBarSide.Alignment.Center;
			this.priceBarSideBuy.AmountAlignPadding = 0;
			this.priceBarSideBuy.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.AmountText = "6.12345";
			this.priceBarSideBuy.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.priceBarSideBuy.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideBuy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("priceBarSideBuy.BackgroundImage")));
			this.priceBarSideBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideBuy.BelowLine = -5;
			this.priceBarSideBuy.BottomGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(52)))), ((int)(((byte)(205)))));
			this.priceBarSideBuy.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.priceBarSideBuy.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideBuy.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideBuy.ColourText = System.Drawing.Color.White;
			this.priceBarSideBuy.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideBuy.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideBuy.CornerDiameter = 1;
			this.priceBarSideBuy.DrawOneClickBorder = false;
			this.priceBarSideBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.FXDenominator = 0;
			this.priceBarSideBuy.FXMode = false;
			this.priceBarSideBuy.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.FXQtyPos = PriceBarSide.Alignment.BottomRight;
			this.priceBarSideBuy.FXQtyVal = "5";
			this.priceBarSideBuy.HighlightEnabled = true;
			this.priceBarSideBuy.HighlightPermanently = false;
			this.priceBarSideBuy.HorizontalOffset = -7;
			this.priceBarSideBuy.Inactive = false;
			this.priceBarSideBuy.IndexOfFirstLargeChar = 4;
			this.priceBarSideBuy.IsMetalFxInstrument = false;
			this.priceBarSideBuy.Location = new System.Drawing.Point(116, 0);
			this.priceBarSideBuy.Name = "priceBarSideBuy";
			this.priceBarSideBuy.OneClickBorderMargin = ((uint)(3u));
			this.priceBarSideBuy.OneClickBorderThickness = ((uint)(2u));
			this.priceBarSideBuy.ShowVolume = false;
			this.priceBarSideBuy.Size = new System.Drawing.Size(110, 50);
			this.priceBarSideBuy.TabIndex = 3;
			this.priceBarSideBuy.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.TitleText = "Buy";
			this.priceBarSideBuy.TitleVisible = true;
			this.priceBarSideBuy.TopGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(178)))), ((int)(((byte)(255)))));
			this.priceBarSideBuy.Click += new System.EventHandler(this.priceBarSideBuy_Click);
			this.priceBarSideBuy.DoubleClick += new System.EventHandler(this.priceBarSideBuy_DoubleClick);
			// 
			// priceBarSideSell
			// 
			this.priceBarSideSell.AboveLine = 5;
			this.priceBarSideSell.AmountAlignment = PriceBarSide.Alignment.Center;
			this.priceBarSideSell.AmountAlignPadding = 0;
			this.priceBarSideSell.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.AmountText = "6.12345";
			this.priceBarSideSell.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.priceBarSideSell.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideSell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("priceBarSideSell.BackgroundImage")));
			this.priceBarSideSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideSell.BelowLine = -5;
			this.priceBarSideSell.BottomGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.priceBarSideSell.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.priceBarSideSell.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideSell.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideSell.ColourText = System.Drawing.Color.White;
			this.priceBarSideSell.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideSell.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideSell.CornerDiameter = 1;
			this.priceBarSideSell.DrawOneClickBorder = false;
			this.priceBarSideSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.FXDenominator = 0;
			this.priceBarSideSell.FXMode = false;
			this.priceBarSideSell.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.FXQtyPos = PriceBarSide.Alignment.BottomLeft;
			this.priceBarSideSell.FXQtyVal = "5";
			this.priceBarSideSell.HighlightEnabled = true;
			this.priceBarSideSell.HighlightPermanently = false;
			this.priceBarSideSell.HorizontalOffset = 13;
			this.priceBarSideSell.Inactive = false;
			this.priceBarSideSell.IndexOfFirstLargeChar = 4;
			this.priceBarSideSell.IsMetalFxInstrument = false;
			this.priceBarSideSell.Location = new System.Drawing.Point(5, 0);
			this.priceBarSideSell.Name = "priceBarSideSell";
			this.priceBarSideSell.OneClickBorderMargin = ((uint)(3u));
			this.priceBarSideSell.OneClickBorderThickness = ((uint)(2u));
			this.priceBarSideSell.ShowVolume = false;
			this.priceBarSideSell.Size = new System.Drawing.Size(110, 50);
			this.priceBarSideSell.TabIndex = 2;
			this.priceBarSideSell.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.TitleText = "Sell";
			this.priceBarSideSell.TitleVisible = true;
			this.priceBarSideSell.TopGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.priceBarSideSell.Click += new System.EventHandler(this.priceBarSideSell_Click);
			this.priceBarSideSell.DoubleClick += new System.EventHandler(this.priceBarSideSell_DoubleClick);
			// 
			// OTCTouchPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.fxTriangle1);
			this.Controls.Add(this.accountComboBox1);
			this.Controls.Add(this.Qty);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.priceBarSideBuy);
			this.Controls.Add(this.priceBarSideSell);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "OTCTouchPanel";
			this.Size = new System.Drawing.Size(230, 85);
			this.SizeChanged += new System.EventHandler(this.OTCTouchPanel_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.Qty)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        /// <summary>
        /// Label 
        /// </summary>
		private Label label1;
        /// <summary>
        /// Account selector
        /// </summary>
		private L2.CommonControls.DealTicket.OrderAccountSelector accountComboBox1;
        /// <summary>
        /// Fx triangle
        /// </summary>
        private L2.CommonControls.MiniInstrument.Panels.Types.FXTriangle fxTriangle1;
    }
}
