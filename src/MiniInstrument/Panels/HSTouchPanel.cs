/*
 * Shows a two-sided price display with sell on the left and buy on the right, fed by a level-1
 * pricing wrapper, and can add a one-click dealing strip below it. Setting an instrument runs
 * UpdateDefinition, which builds the strip and its context-menu item. Pricing updates flow through
 * RenderLevel1 to both price bars and the strip. One-click dealing is the same thing as the
 * expanded state. A plugin config option ("HSOneClick") drives SetOneClick and UpdateOneClick,
 * which switch between the two states. Volume, account, attach and local-order calls are passed
 * through to the strip once it exists.
 */
using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.CommonControls.MiniInstrument.ContextMenu;
using L2.CommonControls.MiniInstrument.PricingWrappers;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Launcher;
using L2.Business.Pricing.L1;
using L2.Business.OrderManager;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public partial class HSTouchPanel : BorderControl, IDisplayPanel, IExpansionPanel, ISizeablePanel, IOneClickDealing, IAttachPanel, 
		ISharedAccount , ISharedVolume<decimal, int , IVolumeFormatter> , IHasInstrument, IHasOrder, IToolStripSupport, IL2PluginConfigAccess, IL2PluginConfig, ILocalOrderEvent
	{
		private HSOneClickDealing			bidAskStrip;
		private L2Order_OTC					_order = null;
		/// <summary>
		/// Height used when expanded; it starts as the designer height and becomes the strip's
		/// bottom edge once the strip is inserted.
		/// </summary>
		private int							_defaultHeight = 0;
		private OrderReportControl			_orderStatus = null;
		private int							volumeScale = 0;						
		private IVolumeFormatter			volumeFormatter = null;
		private	IOrder						_Order = null;
		private ToolStripMenuItem			_cm_ocd = null;
		/// <summary>
		/// Last "HSOneClick" option value seen; SetOneClick compares against it so that a repeated
		/// value does nothing.
		/// </summary>
		private	string						_strOneClick = null;

		private SectionControl.State		_State = SectionControl.State.Contracted;	// Start contracted, allow user to choose
		#region OtherComponents
		L2.CommonControls.MiniInstrument.PricingWrappers.Level1PricingControl	Pricing;
		private PriceBarSide priceBarSideBuy;
		private PriceBarSide priceBarSideSell;
		#endregion
		#region Constructors and Destructors
		public HSTouchPanel()
		{
			// Pricing is created before InitializeComponent, so RenderLevel1 may be called back
			// before the price bars exist only if the wrapper calls it during construction.
			Pricing = new Level1PricingControl(this, new Level1PricingControl.L1PriceCallback(RenderLevel1));

			BorderRight = true;
			BorderLeft = true;
			SupressPaint = false;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Captures the designer height (51), then applies the contracted state, which shrinks
			// the panel to the price bar height (50).
			_defaultHeight = this.Height;
			UpdateExpansionState();
		}
		#endregion

		#region ideal orders related events and helper methods

		/// <summary>
		/// This method is used to insert local order controls.
		/// </summary>
		private void InsertBidAskStrip()
		{
			// Idempotent: only the first instrument assignment builds the strip.
			if(bidAskStrip != null) return;
			bidAskStrip = new HSOneClickDealing();
			this.SuspendLayout();

			bidAskStrip.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			bidAskStrip.BackColor = System.Drawing.Color.Black;
			bidAskStrip.Instrument = null;
			bidAskStrip.Location = new System.Drawing.Point(1, 52);
			bidAskStrip.Name = "bidAskStrip";
			bidAskStrip.OrderStatus = null;
			bidAskStrip.Size = new System.Drawing.Size(228, 27);
			bidAskStrip.TabIndex = 3;

			this.Controls.Add(bidAskStrip);							
			this.ResumeLayout(false);

			// The strip's volume and account changes are re-raised by this panel through its
			// ISharedVolume and ISharedAccount events.
			bidAskStrip.VolumeUpdateEvent += new L2.GeneralFunctionLibrary.Delegates.ThreeParamsDelegate<decimal, int, L2.Business.IVolumeFormatter>(bidAskStrip_VolumeUpdateEvent);
			bidAskStrip.AccountUpdateEvent += new SingleParamDelegate<IAllocationIdentifier>(bidAskStrip_AccountUpdateEvent);

			// Paints the latest known prices at once, so the new strip isn't blank until the next
			// tick.
			bidAskStrip.RenderLevel1(Pricing.LatestUpdate);

			// Strip at y=52 with height 27 gives an expanded height of 79, against a contracted
			// height of 50.
			_defaultHeight = bidAskStrip.Location.Y + bidAskStrip.Height;
		}

		/// <summary>
		/// This method renders L1. 
		/// </summary>
		/// <param name="Update"></param>
		protected void RenderLevel1(IPriceUpdateL1 Update)
		{
			// A null update blanks both prices and volumes.
			if(Update == null)
			{
				this.priceBarSideBuy.AmountText = "";
				this.priceBarSideSell.AmountText = "";
				this.priceBarSideBuy.FXQtyVal = "";
				this.priceBarSideSell.FXQtyVal = "";
			}
			else
			{
				if(_order != null)
				{
					((L2Order_Fix) _order).MarketPrices = Update;
				}

				if(Instrument != null)
				{
					// The buy bar shows the best ask and the sell bar shows the best bid, which
					// are the prices a buyer and a seller would trade at.
					priceBarSideBuy.AmountText = this.Instrument.FormatPriceAsString(Update.L1.BestAsk);
					priceBarSideSell.AmountText = this.Instrument.FormatPriceAsString(Update.L1.BestBid);
					// With the custom "#" pattern, 1500000 renders as "1,500,000" and a zero
					// volume renders as an empty string.
					this.priceBarSideBuy.FXQtyVal = Update.L1.BestAskVolume.ToString("#,###,###,###");
					this.priceBarSideSell.FXQtyVal = Update.L1.BestBidVolume.ToString("#,###,###,###");
				}
				if(bidAskStrip != null) bidAskStrip.RenderLevel1(Update);
			}
		}
		#endregion ideal orders


		#region IDisplayPanel Members

		public int PanelHeight
		{
			get{ return this.Height;}
		}

		public System.Collections.IList PanelControls
		{
			get{ return this.Controls; }
		}

		public InstrumentDefinitionHS MyInstrument
		{
			get
			{
				return Instrument as InstrumentDefinitionHS;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InstrumentDefinitionClass Instrument
		{
			get{ return Pricing.Instrument;}
			// Off the UI thread, the definition update is marshalled with a blocking Invoke.
			// Before the handle exists it runs on the calling thread.
			set
			{ 
				Pricing.Instrument = value;
				if (this.IsHandleCreated && this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(UpdateDefinition));
				}
				else
					UpdateDefinition();
			}
		}
		public IOrder Order
		{
			get { return _Order; }
			set 
			{
				_Order =value;
				// The instrument is resolved from the order's symbol. Pricing.Instrument is
				// assigned directly rather than through the Instrument property, so
				// UpdateDefinition does not run from here.
				if(_Order != null)
					Pricing.Instrument = new Business.InstrumentDefinition_Handler(InstrumentDefinitionService.Instance).AddInstrument(_Order.Symbol); 
				else
					Pricing.Instrument = null;

				if (this.IsHandleCreated && this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(UpdateOrder));
				}
				else
				{
					UpdateOrder();
				}

			}
		}
		private void UpdateOrder()
		{
		}
		private void UpdateDefinition()
		{
			// The strip is built on the first call only; later instrument changes reuse it.
			InsertBidAskStrip();
			if(bidAskStrip != null)
			{
				bidAskStrip.Instrument = Instrument;
			}
			// Runs only after InsertBidAskStrip, so OneClickDealingAllowed is true and each call
			// builds a fresh menu item.
			BuildOneClickDealingMenuItem();

		}

		public OrderReportControl OrderStatus
		{
			get { return _orderStatus; }
			set { _orderStatus = value; }
		}

		public PanelPositions Position
		{
			get{ return PanelPositions.TouchStrip; }
		}

		public void Update(object o)
		{
			InstrumentDefinitionClass inst = o as InstrumentDefinitionClass;
			if(inst != null)
			{
				Instrument = inst;
			}
		}

		/// <summary>
		/// Accepts an HS instrument definition, or an order flagged IsHS. Any other object,
		/// including null, returns false.
		/// </summary>
		internal static bool IsSupported(object o) 
		{
			InstrumentDefinitionHS inst = o as InstrumentDefinitionHS;
			if(inst != null)
				return true;

			BaseOrder order = o as BaseOrder;
			if (order!=null && order.IsHS)
				return true;

			return false;
		}

		/// <summary>
		/// Any instrument definition or order is accepted here; callers are expected to filter with
		/// IsSupported first. Returns null otherwise.
		/// </summary>
		internal static IDisplayPanel CreateInstance(object o) 
		{
			InstrumentDefinitionClass inst = o as InstrumentDefinitionClass;
			if(inst != null)
			{
				HSTouchPanel panel = new HSTouchPanel();
				panel.Instrument = inst;
				return panel;
			}
			IOrder order = o as IOrder;
			if(order != null)
			{
				HSTouchPanel panel = new HSTouchPanel();
				panel.Order = order;
				return panel;
			}
			return null;
		}
		#endregion
		#region IExpansionPanel members

		public SectionControl.State ExpansionState
		{
			set 
			{
				// Setting the current value again does nothing, so no height change and no
				// PanelHeightChangedEvent.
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
			get{ return _State; }
		}

		public event MethodInvoker PanelHeightChangedEvent;
		#endregion

		#region ISizeablePanel members

		public bool ResizePanel(int Delta)
		{
			return false;
		}

		public bool ResizeEnabled
		{
			get { return false; }
		}
		#endregion

		#region MiscFunctions
		internal int		ExpandedHeight
		{
			get { return _defaultHeight; }
		}

		internal int		ContractedHeight
		{
			get { return priceBarSideBuy.Height; }
		}
		#endregion

		#region Private Methods
		private void UpdateExpansionState()
		{
			this.SuspendLayout();
			// Contracted shows only the price bars (50). Expanded also shows the strip, because
			// _defaultHeight reaches the strip's bottom.
			if (ExpansionState == SectionControl.State.Contracted)
			{	// Contract !
				this.Height = ContractedHeight;
			}
			else
			{
				this.Height = ExpandedHeight;
			}            
			// Listeners are told while layout is suspended, after Height has already changed, so
			// they can read the new PanelHeight.
			Fire_ExpansionChanged();
			this.ResumeLayout(false);
		}

		private void Fire_ExpansionChanged()
		{
			MethodInvoker handler = PanelHeightChangedEvent;
			if (handler != null)
			{
				handler();
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Pricing is disposed whether or not disposing is true.
			Pricing.Dispose();
			base.Dispose( disposing );
		}

		#region OneClick Dealing related events and functions


		#region IOneClickDealing Members

		public bool EnableOneClickDealing
		{
			// One-click dealing is on exactly when the strip is visible, that is, in the expanded
			// state.
			get { return ExpansionState == SectionControl.State.Expanded; }
			set 
			{ 
				// Ignored until the strip exists, so the panel can't expand to show a strip that
				// isn't there.
				if(!OneClickDealingAllowed) return;

				if(EnableOneClickDealing != value)
				{
					if(EnableOneClickDealing == true)	ExpansionState = SectionControl.State.Contracted;
					else								ExpansionState = SectionControl.State.Expanded;
				}
			}
		}

		public bool OneClickDealingAllowed
		{
			get { return (this.bidAskStrip != null); }
		}

		#endregion
		#endregion

		#region IAttachPanel
		public void Attach(IDisplayPanel panel)
		{
			IAttachPanel api = bidAskStrip as IAttachPanel;
			if(api!=null)
				api.Attach(panel);
		}
		public void Detach(IDisplayPanel panel)
		{
			IAttachPanel api = bidAskStrip as IAttachPanel;
			if(api!=null)
				api.Detach(panel);
		}
		#endregion

		#region ISharedVolume
		public event ThreeParamsDelegate<decimal , int, IVolumeFormatter> VolumeUpdateEvent;

		public decimal Volume
		{
			// Without a strip, Volume is zero and Account is null.
			get {if(bidAskStrip != null) return bidAskStrip.Volume; else return decimal.Zero;}
		}
		
		private void bidAskStrip_VolumeUpdateEvent( decimal param, int scale, IVolumeFormatter formatter)
		{
			volumeScale = scale;
			volumeFormatter = formatter;

			if(VolumeUpdateEvent != null)
				VolumeUpdateEvent(Volume, volumeScale ,volumeFormatter);			
		}
		
		public int VolumeScale
		{
			get{ return volumeScale;}
		}

		public IVolumeFormatter VolumeFormatter
		{
			get{ return volumeFormatter;}
		}
		#endregion
		#region ISharedAccount Members

		public event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;

		public IAllocationIdentifier Account
		{
			get {if(bidAskStrip != null) return bidAskStrip.Account; else return null;}
		}

		private void bidAskStrip_AccountUpdateEvent( IAllocationIdentifier param)
		{
			if(AccountUpdateEvent !=null)
			{
				AccountUpdateEvent(Account);
			}
		}

		#endregion
		#region IToolStripSupport Members

		public void AddMenuItems(ContextMenuStrip menu)
		{
			if(_cm_ocd != null)
			{
				menu.SuspendLayout();
				menu.Items.Add(_cm_ocd);
				menu.ResumeLayout(false);
				// Each add hooks Opening; RemoveMenuItems unhooks it. A new delegate for the same
				// method and target compares equal, so the removal works.
				menu.Opening += new System.ComponentModel.CancelEventHandler(Menu_Opening);
			}
		}
		private void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(_cm_ocd != null)
			{
				// Greys out the item when there is no strip.
				_cm_ocd.Enabled = OneClickDealingAllowed;
			}
		}

		public void RemoveMenuItems(ContextMenuStrip menu)
		{
			if(_cm_ocd != null)
			{
				menu.SuspendLayout();
				menu.Items.Remove(_cm_ocd);
				menu.ResumeLayout(false);
				menu.Opening -= new System.ComponentModel.CancelEventHandler(Menu_Opening);
			}
		}
        
		#endregion

		private void BuildOneClickDealingMenuItem()
		{
			if (OneClickDealingAllowed)
			{
				_cm_ocd = new ToolStripMenuItem();
				_cm_ocd.CheckOnClick = true;
				_cm_ocd.Name = "_cm_ocd";
				_cm_ocd.Size = new System.Drawing.Size(168, 22);
				_cm_ocd.Text = "&One Click Dealing";
				_cm_ocd.Click += new System.EventHandler(this._cm_ocd_CheckedChanged);
			}
		}

		/// <summary>
		/// Wired to Click; with CheckOnClick, Checked has already been toggled when this runs. The
		/// value written comes back through m_pluginConfig_ConfigChanged and SetOneClick to apply
		/// the state.
		/// </summary>
		private void _cm_ocd_CheckedChanged(object sender, System.EventArgs e)
		{
			//change launcher's link var
			ConfigurationOptions.InformLauncherOfConfigChange("HSOneClick", _cm_ocd.Checked ? "LimitDay" : "");
		}

		#region IL2PluginConfigAccess Members

		public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
		{
			get
			{
				if(bidAskStrip != null)
				{
					return bidAskStrip.ConfigurationOptions;
				}
				return null;
			}
			// Does nothing until the strip exists, because the configuration lives on the strip.
			set
			{
				if(bidAskStrip != null)
				{
					if(ConfigurationOptions != null)
					{
						// Unhooks from the old handle before replacing it, so a replaced handle no
						// longer reaches this panel.
						ConfigurationOptions.ConfigChanged -= new PluginConfigChangeEventDelegate(m_pluginConfig_ConfigChanged);
					}
					// set the config
					bidAskStrip.ConfigurationOptions = value;

					if(ConfigurationOptions != null)
					{
						try
						{
							//register the event handler firstly
							ConfigurationOptions.AddConfigOption("HSOneClick", "", new PluginConfigChangeEventDelegate(m_pluginConfig_ConfigChanged));
							// Applies the stored value at once, so the panel matches the saved
							// setting without waiting for a change event.
							m_pluginConfig_ConfigChanged("HSOneClick", ConfigurationOptions.GetOption("HSOneClick"));
						}
						catch(Exception ex)
						{
							Logger.LogError ("ConfigurationOptions error in HSTouchPanel" + ex.Message);
						}
					}
				}
			}
		}
		private void m_pluginConfig_ConfigChanged(string configOptionName, string configOptionValue)
		{
			if(configOptionName == "HSOneClick")
			{
				SetOneClick(configOptionValue);
			}
		}

		#endregion

		private void HSTouchPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// Splits the width evenly. At width 230, mid is 115: sell covers 0–115 and buy
			// 115–230. An odd width such as 231 leaves the last pixel column uncovered.
			int mid = this.Size.Width/2;

			this.SuspendLayout();
			this.priceBarSideSell.Width = mid;
			this.priceBarSideSell.Location = new System.Drawing.Point(0,0);
			this.priceBarSideBuy.Location = new System.Drawing.Point(mid, 0);
			this.priceBarSideBuy.Width = mid;
			// The strip sits at x=1, so Width-2 keeps a one-pixel margin on each side.
			if(this.bidAskStrip != null)  bidAskStrip.Width = this.Size.Width-2;
			this.ResumeLayout();
		}

		#region ILocalOrderEvent
		private void priceBarSideBuy_DoubleClick(object sender, System.EventArgs e)
		{
			// While one-click dealing is on, double-clicking the bars is ignored; otherwise the
			// strip raises a local order for that side.
			if(EnableOneClickDealing) return;
			if(bidAskStrip != null)
			{
				bidAskStrip.BuySideLocalOrder();
			}
		}

		private void priceBarSideSell_DoubleClick(object sender, System.EventArgs e)
		{
			if(EnableOneClickDealing) return;
			if(bidAskStrip != null)
			{
				bidAskStrip.SellSideLocalOrder();
			}
		}

		public event TwoParamsDelegate<object, L2Order>	OnLocalOrder
		{
			add
			{
				// Subscriptions made before the strip exists are not stored and are lost.
				if(bidAskStrip != null)
				{
					bidAskStrip.OnLocalOrder+=value;
				}
			}
			remove
			{
				if(bidAskStrip != null)
				{
					bidAskStrip.OnLocalOrder-=value;
				}
			}
		}
		#endregion

		private void SetOneClick (string strOneClick)
		{
			if (strOneClick != this._strOneClick)
			{
				this._strOneClick = strOneClick;
				// Invoke blocks until UpdateOneClick has run on the UI thread. Before the handle
				// exists, OnHandleCreated applies the stored value instead.
				if (this.IsHandleCreated)
				{
					this.Invoke (new MethodInvoker (this.UpdateOneClick));
				}
			}
		}


		protected override void OnHandleCreated (EventArgs e)
		{
			base.OnHandleCreated (e);
			this.UpdateOneClick ();			
		}

		private void UpdateOneClick ()
		{
			// Only "LimitDay" enables one-click dealing. Any other value, including null or empty,
			// disables it. Either way, nothing changes while there is no strip.
			switch (this._strOneClick)
			{
				case "LimitDay": 
					EnableOneClickDealing = true;
					if (this._cm_ocd != null) this._cm_ocd.Checked = true;
					
					break;

				default: 
					EnableOneClickDealing = false;
					if (this._cm_ocd != null) this._cm_ocd.Checked = false;				
					break;
			}
		}
	}
}
