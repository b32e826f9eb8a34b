/*
 * Shows a forex instrument as a sell price bar on the left and a buy price bar on the right,
 * redrawn each time the Level1 pricing wrapper passes an update to RenderLevel1. Setting
 * Instrument stores it in the wrapper and then, on the UI thread, UpdateDefinition creates the
 * one-click dealing strip once, builds the context menu and copies the tick denominator to both
 * bars. Expansion state and one-click dealing are the same flag: expanded means enabled, and the
 * panel grows to show the strip. The strip's configuration handle registers the FXOneClick and
 * LadderInvert options, whose values set the menu ticks, the expansion and the strip's ladder
 * direction. With one-click on, a click on a bar submits a market or limit-day order through the
 * strip; with it off, a double-click raises a local order. Volume, account, attach and local-order
 * members forward to the strip and fall back to defaults when it does not exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.AccountManagement;
using L2.Business.Hedging;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.Business.Pricing;
using L2.Business.Pricing.L1;
using L2.Business.TradeBook.DataModel;
using L2.CommonControls.Equities;
using L2.CommonControls.MiniInstrument.ContextMenu;
using SectionControl=L2.CommonControls.SectionControl;
using L2.Business.InstrumentDefinition;
using L2.CommonControls.MiniInstrument.PricingWrappers;


namespace L2.CommonControls.MiniInstrument.Panels
{
    public partial class FXTouchPanel : BorderControl, IDisplayPanel, IExpansionPanel, ISizeablePanel, IOneClickDealing, IAttachPanel, ISharedVolume<decimal, int, IVolumeFormatter>, ISharedAccount2, ISharedAccount, IDragDropAmend, IHasInstrument, IHasOrder, IToolStripSupport, IL2PluginConfigAccess, IL2PluginConfig, ILocalOrderEvent
    {
        /// <summary>
        /// Copied into the strip only when InsertBidAskStrip creates it, so it must be set before
        /// Instrument; CreateInstance's initializer keeps that order, and later changes never reach
        /// the strip.
        /// </summary>
        public ExposureHedgeDefinition ExposureHedge { get; set; }
        /// <summary>
        /// Stays null until InsertBidAskStrip runs for a null or tradable instrument; most members
        /// test it and fall back to zero, null or no-op.
        /// </summary>
        private FXOneClickDealing _bidAskStrip;
        private DragDropAmendControl m_amendControl;
        /// <summary>
        /// Height used when expanded: the designer height (50) after construction, then 52 + 27 =
        /// 79 once the strip exists.
        /// </summary>
        private int _defaultHeight = 0;
        /// <summary>
        /// The menu items are built only by BuildOneClickDealingMenuItem and only when the strip
        /// exists, so they can stay null; UpdateOneClick checks each one before use.
        /// </summary>
        private ToolStripMenuItem _cm_ocd; 
        private ToolStripMenuItem _cm_ocd_Market; 
        private ToolStripMenuItem _cm_ocd_LimitDay; 
        private ToolStripSeparator _cm_Separator; 
        private ToolStripMenuItem _cm_ocd_Disable;
        private ToolStripMenuItem _cm_ocd_Reverse; 
        /// <summary>
        /// Last FXOneClick value passed to SetOneClick; null at start, which UpdateOneClick treats
        /// as disabled.
        /// </summary>
        private string _strOneClick;
        /// <summary>
        /// Owns the current instrument and the latest level-1 update; Instrument, the drag handlers
        /// and the click handlers all read from it.
        /// </summary>
        private readonly PricingWrappers.Level1PricingControl Pricing;

        public FXTouchPanel()
        {
            // RenderLevel1 is handed to the wrapper as the callback for each level-1 update.
            Pricing = new L2.CommonControls.MiniInstrument.PricingWrappers.Level1PricingControl(this,
                                                                                                new PricingWrappers.
                                                                                                    Level1PricingControl.
                                                                                                    L1PriceCallback(
                                                                                                        RenderLevel1));
            BorderRight = true;
            BorderLeft = true;
            SupressPaint = false;
            InitializeComponent();
            // Records the designer height (50) as the expanded height until a strip is inserted.
            _defaultHeight = Height;

            // note - hide area that is un-colour-able via UI editor
            priceBarSideBuy.BackgroundImage = null;
            priceBarSideSell.BackgroundImage = null;
            priceBarSideBuy.CornerDiameter = 20;
            priceBarSideSell.CornerDiameter = 20;
            // The initial state is Contracted, so this sets Height to 50 + 4 = 54 and raises
            // PanelHeightChangedEvent once at construction.
            UpdateExpansionState();
        }

        /// <summary>
        /// Called from UpdateDefinition on every Instrument assignment; a null instrument passes
        /// the tradable check, so the strip can be created before any instrument is known.
        /// </summary>
        private void InsertBidAskStrip()
        {
            // Only insert if tradable
            if (Instrument != null)
                if (Instrument.Exchange.Tradable == false) return;

            // The strip is created once; later Instrument sets reuse it.
            if (_bidAskStrip != null) return;
            _bidAskStrip = new FXOneClickDealing { ExposureHedge = ExposureHedge };
            SuspendLayout();
            _bidAskStrip.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _bidAskStrip.BackColor = Color.Black;
            // Left null here because UpdateDefinition assigns the instrument to the strip straight
            // after this method returns.
            _bidAskStrip.Instrument = null;
            // Y = 52 puts the strip just under the 50-pixel price bars; width 228 is the 230 panel
            // width minus 2, the same rule HSTouchPanel_SizeChanged applies later.
            _bidAskStrip.Location = new Point(1, 52);
            _bidAskStrip.Name = "bidAskStrip";
            _bidAskStrip.OrderStatus = null;
            _bidAskStrip.Size = new Size(228, 27);
            _bidAskStrip.TabIndex = 3;
            Controls.Add(_bidAskStrip);
            ResumeLayout(false);

            // These handlers re-raise the strip's volume, account and validation changes as this
            // panel's own events and highlight state.
            _bidAskStrip.VolumeUpdateEvent += bidAskStrip_VolumeUpdateEvent;
            _bidAskStrip.AccountUpdateEvent += bidAskStrip_AccountUpdateEvent;
            _bidAskStrip.AccountAdded += BidAskStripOnAccountAdded;
            _bidAskStrip.ValidationChanged += bidAskStrip_ValidationChanged;

           
            // Seeds the strip with the last update the wrapper holds, which is null if no price
            // has arrived yet, so it does not wait for the next tick.
            _bidAskStrip.RenderLevel1(Pricing.LatestUpdate);

            // With Y = 52 and height 27 this gives 79; Height itself only changes at the next
            // UpdateExpansionState.
            _defaultHeight = _bidAskStrip.Location.Y + _bidAskStrip.Height;
            
        }

        #region pricing
        /// <summary>
        /// A null update blanks both bars; otherwise the bars are filled only when an instrument is
        /// set, while the strip receives the update either way.
        /// </summary>
        protected void RenderLevel1(IPriceUpdateL1 Update)
        {
  
            if (Update==null)
            {
                
                priceBarSideBuy.AmountText = "";
                priceBarSideSell.AmountText = "";
                priceBarSideBuy.FXQtyVal = "";
                priceBarSideSell.FXQtyVal = "";
            
            }
            else
            {
                if (Instrument != null)
                {
                	// IsMetalFxInstrument is set in UpdateDefinition from the symbol suffix; metal
                	// instruments show the update's own price text, and a null text keeps whatever
                	// the bar showed before.
                	if (!priceBarSideBuy.IsMetalFxInstrument)
	                {
                        // The buy bar shows the best ask and the sell bar the best bid, since a
                        // buyer pays the offer and a seller receives the bid.
                        priceBarSideBuy.AmountText = Instrument.FormatPriceAsString(Update.L1.BestAsk);
                        priceBarSideSell.AmountText = Instrument.FormatPriceAsString(Update.L1.BestBid);
                    }
                    else
                    {
	                    if (Update.L1.BestAskText != null)
	                    {
	                        priceBarSideBuy.AmountText = Update.L1.BestAskText;
	                    }

	                    if (Update.L1.BestBidText != null)
	                    {
	                        priceBarSideSell.AmountText = Update.L1.BestBidText;
	                    }
                    }

                    // The custom format adds group separators, so 1500000 becomes "1,500,000";
                    // with only '#' placeholders a zero volume formats as an empty string.
                    priceBarSideBuy.FXQtyVal=Update.L1.BestAskVolume.ToString("#,###,###,###");
                    priceBarSideSell.FXQtyVal=Update.L1.BestBidVolume.ToString("#,###,###,###");
                   
                }
                // Forwarded even when Instrument is null, so the strip stays current on its own.
                if (_bidAskStrip != null) _bidAskStrip.RenderLevel1(Update);
                

            }

        }
        #endregion

        public int PanelHeight { get { return Height; } }

        public System.Collections.IList PanelControls { get { return Controls; } }

        /// <summary>
        /// Null when no instrument is set or the instrument is not a forex definition.
        /// </summary>
        public InstrumentDefinitionForex MyInstrument { get { return Instrument as InstrumentDefinitionForex; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return Pricing.Instrument;
            }
            set
            {
                // Stored in the wrapper first because UpdateDefinition reads it back through the
                // getter.
                Pricing.Instrument = value;

                // Calls from another thread are marshalled with Invoke, which blocks until
                // UpdateDefinition has run; before the handle exists the update runs inline on the
                // caller's thread.
                if (IsHandleCreated && InvokeRequired)
                {
                    Invoke(new MethodInvoker(UpdateDefinition));
                }
                else
                {
                    UpdateDefinition();
                }
            }
        }

        /// <summary>
        /// Cached from the strip's last volume event; 1 and null until the first event arrives.
        /// </summary>
        private int volumeScale = 1;
        private IVolumeFormatter volumeFormatter = null;
        private IOrder _Order = null;
        /// <summary>
        /// Panels start contracted, which also means one-click dealing starts off.
        /// </summary>
        private SectionControl.State _State = SectionControl.State.Contracted;

        /// <summary>
        /// Unlike Instrument, this setter writes the wrapper directly and never calls
        /// UpdateDefinition, so a panel built from an order has no strip, no one-click menu and no
        /// one-click dealing.
        /// </summary>
        public IOrder Order
        {
            get { return _Order; }
            set
            {
                _Order = value;
                if (Order != null)
                {
                    // Builds an InstrumentDefinition_Handler over the shared service and uses the
                    // definition it returns for the order's symbol as the priced instrument.
                    Pricing.Instrument = new InstrumentDefinition_Handler(
                        InstrumentDefinitionService.Instance).AddInstrument(Order.Symbol);

                }
                else
                {
                    Pricing.Instrument = null;
                }
 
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
        /// Only the denominators are set on this path; a TickDenominator that does not parse, such
        /// as null or "", leaves the bars' current values.
        /// </summary>
        private void UpdateOrder()
        {
            int d = 0;
            if (Instrument != null && int.TryParse(Instrument.TickDenominator, out d))
            {
                priceBarSideSell.FXDenominator = priceBarSideBuy.FXDenominator = d;
            }
        }

        /// <summary>
        /// The strip must be inserted first, because BuildOneClickDealingMenuItem builds the menu
        /// only when OneClickDealingAllowed, which tests the strip.
        /// </summary>
        private void UpdateDefinition()
        {
            InsertBidAskStrip();
            if (_bidAskStrip != null)
            {
                _bidAskStrip.Instrument = Instrument;
            }
                       
            BuildOneClickDealingMenuItem();
            
            int d = 0;
            if (Instrument !=null && int.TryParse(Instrument.TickDenominator, out d))
            {
                // The metal flag and the denominators are set only when TickDenominator parses,
                // e.g. "32" gives 32; the suffix test is an exact, case-sensitive match on "MET".
                priceBarSideSell.IsMetalFxInstrument =priceBarSideBuy.IsMetalFxInstrument=Instrument.SymbolSfx.Equals("MET");
                priceBarSideSell.FXDenominator = priceBarSideBuy.FXDenominator = d;
            }

           
        }
        
        public PanelPositions Position { get { return PanelPositions.TouchStrip; } }

        /// <summary>
        /// Only instrument definitions are applied; any other object is ignored.
        /// </summary>
        public void Update(object o)
        {
            if (o is InstrumentDefinitionClass) { Instrument = (InstrumentDefinitionClass)o; }
        }

        /// <summary>
        /// Gate for CreateInstance: besides forex definitions and qualifying hedges, only orders of
        /// type BaseOrder with IsFX set are accepted.
        /// </summary>
        internal static bool IsSupported(object o)
        {
            // Exposure hedges are supported only when their instrument is forex and its exchange
            // is tradable; plain forex instruments are accepted either way.
            if (o is InstrumentDefinitionForex) return true;
            else if (o is ExposureHedgeDefinition)
                return ((ExposureHedgeDefinition) o).InstrumentDefinition is InstrumentDefinitionForex && ((ExposureHedgeDefinition) o).InstrumentDefinition.Exchange.Tradable;
            else if (o is BaseOrder && ((BaseOrder)o).IsFX) return true;
            else return false;
        }

        /// <summary>
        /// A hedge supplies both the hedge and its forex instrument; the initializer sets
        /// ExposureHedge before Instrument so the strip created by the Instrument setter picks up
        /// the hedge.
        /// </summary>
        internal static IDisplayPanel CreateInstance(object o)
        {
            InstrumentDefinitionForex instrument = null;
            ExposureHedgeDefinition exposureHedge = null;
            if (o is ExposureHedgeDefinition)
            {
                exposureHedge = (ExposureHedgeDefinition)o;
                instrument = exposureHedge.InstrumentDefinition as InstrumentDefinitionForex;
            }
            else if (o is InstrumentDefinitionForex)
            {
                instrument = o as InstrumentDefinitionForex;
            }

            if (instrument != null)
            {
                return new FXTouchPanel
                    {
                        ExposureHedge = exposureHedge,
                        Instrument = instrument
                    };
            }
            else
            {
                // Any IOrder is accepted here, and the panel is then built through the Order
                // setter rather than Instrument.
                IOrder order = o as IOrder;
          
                if (order != null)
                {
                    return new FXTouchPanel {
                        ExposureHedge = exposureHedge,
                        Order = order
                    };
                }
                else return null;
            }
            
        }

        #region IExpansionPanel Members

        /// <summary>
        /// Assigning the current value does nothing, so PanelHeightChangedEvent is raised only on a
        /// real change.
        /// </summary>
        public SectionControl.State ExpansionState
        {
            get
            {
                return _State;
            }
            set
            {
                if (_State != value)
                {
                    _State = value;

                    if (IsHandleCreated && InvokeRequired)
                    {
                        Invoke(new MethodInvoker(UpdateExpansionState));
                    }
                    else
                    {
                        UpdateExpansionState();
                    }
                }
            }
        }

        /// <summary>
        /// 79 with a strip and 50 without one.
        /// </summary>
        internal int ExpandedHeight
        {
            get { return _defaultHeight; }
        }
        internal int ContractedHeight
        {
            // 50 + 4 = 54 with the designer bar height.
            get { return priceBarSideBuy.Height + 4; } 
        }

        /// <summary>
        /// Contracting clears highlights and one-click borders; expanding restores them from the
        /// strip's current validity, and the height event is raised while layout is still
        /// suspended.
        /// </summary>
        private void UpdateExpansionState()
        {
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
                if (_bidAskStrip != null)
                {
                    // Reuses the validation handler with the strip's IsValid so highlights match
                    // the strip right after expanding.
                    bidAskStrip_ValidationChanged(_bidAskStrip, _bidAskStrip.IsValid);
                }
            }

            Fire_ExpansionChanged();

            ResumeLayout(false);
        }

        #endregion

        #region ISizeablePanel Members

        /// <summary>
        /// Manual resizing is not supported: the call is refused and the height is left alone.
        /// </summary>
        public bool ResizePanel(int Delta)
        {
            return false;
        }

        public bool ResizeEnabled
        {
            get { return false; }
        }

        public event MethodInvoker PanelHeightChangedEvent;

        /// <summary>
        /// Copies the delegate to a local so an unsubscribe between the null check and the call
        /// cannot null it.
        /// </summary>
        private void Fire_ExpansionChanged()
        {
            MethodInvoker handler = PanelHeightChangedEvent;
            if (handler != null) handler();
        }

        #endregion

        /// <summary>
        /// Splits the width between the two bars; for 230 pixels centre = 115 and width = 105, so
        /// the sell bar spans 7–112, the buy bar 118–223 and the strip gets 228.
        /// </summary>
        private void HSTouchPanel_SizeChanged(object sender, EventArgs e)
        {
            int centre = Size.Width / 2;
            int width = (Size.Width / 2) - 10;

            SuspendLayout();
            priceBarSideSell.Width = width;
            priceBarSideBuy.Width = width;
            priceBarSideSell.Location = new Point(7, 0);
            priceBarSideBuy.Location = new Point(centre+3, 0);
            if (_bidAskStrip != null) _bidAskStrip.Width = Size.Width - 2;
            ResumeLayout();

        }

        #region IOneClickDealing Members

        /// <summary>
        /// Reads and writes the expansion state; without a strip the setter is ignored, so the
        /// panel stays in its current state.
        /// </summary>
        public bool EnableOneClickDealing
        {
            get { return ExpansionState == SectionControl.State.Expanded; }
            set
            {
                if (!OneClickDealingAllowed) return;

                if (EnableOneClickDealing != value)
                {
                    // Only reached when the value differs, so currently enabled means the request
                    // is to disable, and the panel contracts.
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
        /// True only once InsertBidAskStrip has created the strip.
        /// </summary>
        public bool OneClickDealingAllowed
        {
            get { return _bidAskStrip != null; }
        }

        #endregion

        #region Attach Members

        /// <summary>
        /// Attached panels are handed to the strip; without a strip the call does nothing.
        /// </summary>
        public void Attach(IDisplayPanel panel)
        {

            IAttachPanel attachStrip = _bidAskStrip;
            if (attachStrip != null) { attachStrip.Attach(panel); }
        }

        public void Detach(IDisplayPanel panel)
        {
                        
            IAttachPanel attachStrip = _bidAskStrip;
            if (attachStrip != null) { attachStrip.Detach(panel); }
        }

        #endregion

        #region SharedVolume Members

        public event ThreeParamsDelegate<decimal, int, IVolumeFormatter> VolumeUpdateEvent;
        public event EventHandler<AccountChangedEventArgs> AccountAdded;

        /// <summary>
        /// Zero when there is no strip.
        /// </summary>
        public decimal Volume
        {
            get
            {
                if (_bidAskStrip != null)
                {
                    return _bidAskStrip.Volume;
                }
                return decimal.Zero;
            }
        }

        public int VolumeScale
        {
            get
            {
                return volumeScale;
            }
        }

        public IVolumeFormatter VolumeFormatter
        {
            get
            {
                return volumeFormatter;
            }
        }

        /// <summary>
        /// The event's volume argument is not forwarded; the Volume getter is read from the strip
        /// instead, while scale and formatter are cached for their getters.
        /// </summary>
        private void bidAskStrip_VolumeUpdateEvent(decimal param, int scale, IVolumeFormatter formatter)
        {
            volumeScale = scale;
            volumeFormatter = formatter;
            if (VolumeUpdateEvent != null) VolumeUpdateEvent(Volume, volumeScale, volumeFormatter);
        }
        #endregion

        #region SharedAccount Members

        public event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;

        public IAllocationIdentifier Account
        {
            get
            {
                if (_bidAskStrip != null) return _bidAskStrip.Account;

                return null;
            }
        }

        /// <summary>
        /// Like the volume relay, the argument is ignored and the strip's current Account is passed
        /// on.
        /// </summary>
        private void bidAskStrip_AccountUpdateEvent(IAllocationIdentifier param)
        {
            if (AccountUpdateEvent != null)
            {
                AccountUpdateEvent(Account);
            }
        }

        /// <summary>
        /// The strip is passed on as sender, so subscribers see the strip rather than this panel.
        /// </summary>
        private void BidAskStripOnAccountAdded(object sender, AccountChangedEventArgs e)
        {
            EventHandler<AccountChangedEventArgs> handler = AccountAdded;
            if (handler != null) handler(sender, e);
        }
        #endregion

        #region IDragDropAmend Members

        /// <summary>
        /// Supplied by the host; both drag handlers do nothing while it is null.
        /// </summary>
        public DragDropAmendControl AmendControl
        {
            get
            {
                return m_amendControl;
            }
            set
            {
                m_amendControl = value;
            }
        }

        #endregion

        /// <summary>
        /// Only drops carrying a double are handled, and only after a price has arrived; the amend
        /// price is chosen by drop position, not taken from the payload.
        /// </summary>
        private void DepthYellowStripBase_DragDrop(object sender, DragEventArgs e)
        {
            if (Pricing.LatestUpdate == null) return;

            if (e.Data.GetDataPresent(typeof(double)))
            {
                Object dropPrice = e.Data.GetData(typeof(double));
                if (m_amendControl != null)
                {
                    // MousePosition is in screen coordinates, so it is converted to client
                    // coordinates before the half-width test.
                    Point dropPoint = PointToClient(new Point(MousePosition.X, MousePosition.Y));

                    // The right half holds the buy bar, so it amends to the best ask; e.g. on a
                    // 230-pixel panel x = 150 > 115 picks the ask, x = 60 picks the bid.
                    if (dropPoint.X > Size.Width/2) // offer side clicked			
                        m_amendControl.ToPrice =
                            Instrument.FormatPriceAsString(Pricing.LatestUpdate.L1.BestAsk);
                    else
                        m_amendControl.ToPrice = Instrument.FormatPriceAsString(
                            Pricing.LatestUpdate.L1.BestBid);

                    m_amendControl.SendAmend();
                }
            }
        }

        /// <summary>
        /// Keeps the amend control in Amend mode, previewing the price the drop would use, while
        /// the cursor moves over the panel.
        /// </summary>
        private void DepthYellowStripBase_DragOver(object sender, DragEventArgs e)
        {
            if (Pricing.LatestUpdate == null) return;

            if (m_amendControl != null)
            {
                m_amendControl.Mode = DragDropAmendControl.EMode.Amend;

                Point dropPoint = PointToClient(new Point(MousePosition.X, MousePosition.Y));

                if (dropPoint.X > Size.Width / 2) // offer side clicked			
                    m_amendControl.ToPrice =
                        Instrument.FormatPriceAsString(Pricing.LatestUpdate.L1.BestAsk);
                else
                    m_amendControl.ToPrice =
                        Instrument.FormatPriceAsString(Pricing.LatestUpdate.L1.BestBid);

                // Positioned 10 pixels right of and below the cursor's screen position.
                m_amendControl.Location = new Point(MousePosition.X + 10, MousePosition.Y + 10);
                // Copy is offered only when an amend control exists.
                e.Effect = DragDropEffects.Copy;
            }
        }

        #region IOCDToolStrip Members

        /// <summary>
        /// Nothing is added until the menu item has been built; the Opening handler enables the
        /// item from OneClickDealingAllowed each time the menu opens.
        /// </summary>
        public void AddMenuItems(ContextMenuStrip menu)
        {
            if (_cm_ocd != null)
            {
                menu.SuspendLayout();
                menu.Items.Add(_cm_ocd);
                menu.ResumeLayout(false);

                menu.Opening += new System.ComponentModel.CancelEventHandler(Menu_Opening);
            }
        }

        

        private void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_cm_ocd != null)
            {
                _cm_ocd.Enabled = OneClickDealingAllowed;
            }
        }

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

        /// <summary>
        /// Builds One Click Dealing with Market, Limit - Day, a separator, Invert Offer Side Ladder
        /// and Disabled. The three order choices do not toggle themselves on click; their ticks
        /// come from UpdateOneClick. The invert item toggles on click and writes its state to
        /// configuration.
        /// </summary>
        private void BuildOneClickDealingMenuItem()
        {
            if (OneClickDealingAllowed)
            {
                _cm_ocd = new ToolStripMenuItem();
                _cm_ocd_Market = new ToolStripMenuItem();
                _cm_ocd_LimitDay = new ToolStripMenuItem();
                _cm_ocd_Disable = new ToolStripMenuItem();
                _cm_Separator = new ToolStripSeparator();
                _cm_ocd_Reverse = new ToolStripMenuItem();

                _cm_ocd.CheckOnClick = false;
                _cm_ocd.Name = "_cm_ocd";
                _cm_ocd.Size = new System.Drawing.Size(168, 22);
                _cm_ocd.Text = "&One Click Dealing";
                _cm_ocd.DropDownItems.Add(_cm_ocd_Market);
                _cm_ocd.DropDownItems.Add(_cm_ocd_LimitDay);
                _cm_ocd.DropDownItems.Add(_cm_Separator);
                _cm_ocd.DropDownItems.Add(_cm_ocd_Reverse);
                _cm_ocd.DropDownItems.Add(_cm_ocd_Disable);

                _cm_ocd_Market.CheckOnClick = false;
                _cm_ocd_Market.Name = "_cm_ocd_Market";
                _cm_ocd_Market.Size = new System.Drawing.Size(168, 22);
                _cm_ocd_Market.Text = "&Market";
                _cm_ocd_Market.Click += new System.EventHandler(_cm_ocd_CheckedChanged);
                _cm_ocd_Market.ForeColor = System.Drawing.Color.White;
                _cm_ocd_Market.ImageScaling = ToolStripItemImageScaling.None;

                _cm_ocd_LimitDay.CheckOnClick = false;
                _cm_ocd_LimitDay.Name = "_cm_ocd_LimitDay";
                _cm_ocd_LimitDay.Size = new System.Drawing.Size(168, 22);
                _cm_ocd_LimitDay.Text = "&Limit - Day";
                _cm_ocd_LimitDay.Click += new System.EventHandler(_cm_ocd_CheckedChanged);
                _cm_ocd_LimitDay.ForeColor = System.Drawing.Color.White;
                _cm_ocd_LimitDay.ImageScaling = ToolStripItemImageScaling.None;

                _cm_ocd_Disable.CheckOnClick = false;
                _cm_ocd_Disable.Name = "_cm_ocd_Disable";
                _cm_ocd_Disable.Size = new System.Drawing.Size(168, 22);
                _cm_ocd_Disable.Text = "&Disabled";
                _cm_ocd_Disable.Click += new System.EventHandler(_cm_ocd_CheckedChanged);
                _cm_ocd_Disable.ForeColor = System.Drawing.Color.White;
                _cm_ocd_Disable.ImageScaling = ToolStripItemImageScaling.None;

                _cm_Separator.Name = "_cm_Separator";
                _cm_Separator.Size = new System.Drawing.Size(168, 22);
            
                _cm_ocd_Reverse.CheckOnClick = true;
                _cm_ocd_Reverse.Name = "_cm_ocd_Reverse";
                _cm_ocd_Reverse.Size = new System.Drawing.Size(168, 22);
                _cm_ocd_Reverse.Text = "&Invert Offer Side Ladder";
                _cm_ocd_Reverse.CheckedChanged += new EventHandler(_cm_ocd_Reverse_CheckedChanged);
                _cm_ocd_Reverse.ForeColor = System.Drawing.Color.White;
                _cm_ocd_Reverse.ImageScaling = ToolStripItemImageScaling.None;
            }
        }

        /// <summary>
        /// The option is written only when the new state differs from the stored one, so a tick set
        /// from configuration by UpdateInvert is not sent back unchanged; without configuration
        /// only the image changes.
        /// </summary>
        private void _cm_ocd_Reverse_CheckedChanged(object sender, EventArgs e)
        {
            _cm_ocd_Reverse.Image = (_cm_ocd_Reverse.Checked) ? Resources.Check_Box_Selected : Resources.Check_Box;

            if (ConfigurationOptions == null)
            {
                // do nothing
            }
            else if (_cm_ocd_Reverse.Checked.ToString() != ConfigurationOptions.GetOption("LadderInvert"))
            {
                ConfigurationOptions.InformLauncherOfConfigChange("LadderInvert", _cm_ocd_Reverse.Checked.ToString());
            }
        }

        /// <summary>
        /// Sends "Market", "LimitDay" or "" for FXOneClick, chosen by the clicked item's Name; the
        /// ticks are not changed here but by UpdateOneClick once SetOneClick receives a new value.
        /// </summary>
        private void _cm_ocd_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                switch (item.Name)
                {
                    case "_cm_ocd_Market":
                        ConfigurationOptions.InformLauncherOfConfigChange("FXOneClick", "Market");
                        break;
                    case "_cm_ocd_LimitDay":
                        ConfigurationOptions.InformLauncherOfConfigChange("FXOneClick", "LimitDay");
                        break;
                    case "_cm_ocd_Disable":
                        ConfigurationOptions.InformLauncherOfConfigChange("FXOneClick", "");
                        break;
                }
            }
        }

        /// <summary>
        /// Repeated values are ignored. Before the handle exists the value is only stored, and
        /// OnHandleCreated applies it.
        /// </summary>
        private void SetOneClick(String strOneClick)
        {
            if (strOneClick != _strOneClick)
            {
                _strOneClick = strOneClick;
                if (IsHandleCreated)
                {
                    Invoke(new MethodInvoker(UpdateOneClick));
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Applies any FXOneClick value received before the handle existed.
            UpdateOneClick();
        }

        /// <summary>
        /// "Market" and "LimitDay" turn one-click on and tick their item; any other value,
        /// including null and "", turns it off and ticks Disabled. Each branch checks the items for
        /// null because they exist only after BuildOneClickDealingMenuItem.
        /// </summary>
        private void UpdateOneClick()
        {
            switch (_strOneClick)
            {
                case "Market":
                    EnableOneClickDealing = true;

                    if (_cm_ocd_LimitDay != null)
                    {
                        _cm_ocd_LimitDay.Checked = false;
                        _cm_ocd_LimitDay.Image = Resources.Check_Box;
                    }
                    if (_cm_ocd_Market != null)
                    {
                        _cm_ocd_Market.Checked = true;
                        _cm_ocd_Market.Image = Resources.Check_Box_Selected;
                    }
                    if (_cm_ocd_Disable != null)
                    {
                        _cm_ocd_Disable.Checked = false;
                        _cm_ocd_Disable.Image = Resources.Check_Box;
                    }
                    break;

                case "LimitDay":
                    EnableOneClickDealing = true;

                    if (_cm_ocd_LimitDay != null)
                    {
                        _cm_ocd_LimitDay.Checked = true;
                        _cm_ocd_LimitDay.Image = Resources.Check_Box_Selected;
                    }
                    if (_cm_ocd_Market != null)
                    {
                        _cm_ocd_Market.Checked = false;
                        _cm_ocd_Market.Image = Resources.Check_Box;
                    }
                    if (_cm_ocd_Disable != null)
                    {
                        _cm_ocd_Disable.Checked = false;
                        _cm_ocd_Disable.Image = Resources.Check_Box;
                    }
                    break;
                default:
                    EnableOneClickDealing = false;

                    if (_cm_ocd_LimitDay != null)
                    {
                        _cm_ocd_LimitDay.Checked = false;
                        _cm_ocd_LimitDay.Image = Resources.Check_Box;
                    }
                    if (_cm_ocd_Market != null)
                    {
                        _cm_ocd_Market.Checked = false;
                        _cm_ocd_Market.Image = Resources.Check_Box;
                    }
                    if (_cm_ocd_Disable != null)
                    {
                        _cm_ocd_Disable.Checked = true;
                        _cm_ocd_Disable.Image = Resources.Check_Box_Selected;
                    }
                    break;
            }
        }
        #endregion

        #region IL2PluginConfigAccess Members

        /// <summary>
        /// Kept on the strip, so it reads null and the setter does nothing until the strip exists.
        /// Setting it registers both options with an empty default and their change callbacks,
        /// registers this panel as a plugin, then applies the current stored values; any exception
        /// is logged, not thrown.
        /// </summary>
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get
            {
                if (_bidAskStrip != null)
                {
                    return _bidAskStrip.ConfigurationOptions;
                }
                return null;
            }
            set
            {
                if (_bidAskStrip != null)
                {
                    _bidAskStrip.ConfigurationOptions = value;

                    if (ConfigurationOptions != null)
                    {
                        try
                        {
                            ConfigurationOptions.AddConfigOption(
                                            "FXOneClick",
                                            "",
                                            new PluginConfigChangeEventDelegate(m_pluginConfig_ConfigChanged));
                            ConfigurationOptions.AddConfigOption(
                                            "LadderInvert",
                                            "",
                                            new PluginConfigChangeEventDelegate(UpdateInvert));
                            L2Application.RegisterPluginDirect(this);
                            // Applying the stored values at once syncs the expansion, the menu
                            // ticks and the ladder direction without waiting for a change
                            // callback.
                            m_pluginConfig_ConfigChanged("FXOneClick", ConfigurationOptions.GetOption("FXOneClick"));
                            UpdateInvert("LadderInvert", ConfigurationOptions.GetOption("LadderInvert"));
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("ConfigurationOptions in FXTouchPanel error: " + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only FXOneClick is handled; other option names are ignored.
        /// </summary>
        private void m_pluginConfig_ConfigChanged(String configOptionName, String configOptionValue)
        {
            if (configOptionName == "FXOneClick")
            {
                SetOneClick(configOptionValue);
            }
        }

        /// <summary>
        /// Unlike the other cross-thread paths, this queues the call with BeginInvoke and returns
        /// without waiting.
        /// </summary>
        private void UpdateInvert(String configOptionName, String configOptionValue)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TwoParamsDelegate<String, String>(UpdateInvert), new object[] { configOptionName, configOptionValue });
            }
            else
            {
                bool ladderInvert;
                // An unparsable or empty value leaves ladderInvert false, so anything but
                // "True"/"False" text clears the menu tick.
                bool.TryParse(configOptionValue, out ladderInvert);

                // CheckedChanged fires only when the tick actually changes; when it does, the
                // handler writes back only a value that differs from the stored option.
                _cm_ocd_Reverse.Checked = ladderInvert;
                _cm_ocd_Reverse.Image = (_cm_ocd_Reverse.Checked) ? Resources.Check_Box_Selected : Resources.Check_Box;
                
                // The strip's ReverseLadder gets the opposite of the parsed flag: "True" sets it
                // false, and false or unparsable text sets it true.
                _bidAskStrip.ReverseLadder = !ladderInvert;

                
            }
        }

        #endregion


        /// <summary>
        /// Acts only with one-click on and a price available; sells at the best bid.
        /// </summary>
        private void priceBarSideSell_Click(object sender, EventArgs e)
        {
            if (!EnableOneClickDealing) return;
            if (Pricing.LatestUpdate == null) return;

            BuildAndSubmitOrder(TradeDirection.Sell, Pricing.LatestUpdate.L1.BestBid);
        }

        /// <summary>
        /// Acts only with one-click on and a price available; buys at the best ask.
        /// </summary>
        private void priceBarSideBuy_Click(object sender, EventArgs e)
        {
            if (!EnableOneClickDealing) return;
            if (Pricing.LatestUpdate == null) return;

            BuildAndSubmitOrder(TradeDirection.Buy, Pricing.LatestUpdate.L1.BestAsk);
        }

        /// <summary>
        /// The Limit - Day tick picks a day limit order at the clicked price; otherwise a market
        /// order is used. E.g. a buy click with best ask 1.2345 and Limit - Day ticked submits a
        /// day limit buy at 1.2345. The whole latest update is attached as market prices before the
        /// strip submits.
        /// </summary>
        private void BuildAndSubmitOrder(TradeDirection direction, double p)
        {
            if (_bidAskStrip == null) return;

            if (_cm_ocd_LimitDay.Checked)
            {
                _bidAskStrip.FixOrder.Type = new OrderType_LimitForex(Instrument);
                _bidAskStrip.FixOrder.Type.TimeInForce = new TimeInForce_Day();
                // The limit price is set only when the order type exposes IOrderType_LimitPrice.
                if (_bidAskStrip.FixOrder.Type as IOrderType_LimitPrice != null)
                {
                    ((IOrderType_LimitPrice)_bidAskStrip.FixOrder.Type).LimitPrice = p;
                }
            }
            else
            {
                _bidAskStrip.FixOrder.Type = new OrderType_MarketForex(Instrument);
            }
            _bidAskStrip.FixOrder.MarketPrices = Pricing.LatestUpdate;
            ((L2Order)_bidAskStrip.FixOrder).Side.Direction = direction;
            _bidAskStrip.SubmitOrder();
        }

        /// <summary>
        /// Highlights and one-click borders go on only when one-click is enabled and the strip
        /// reports valid; both operands of &amp; are evaluated.
        /// </summary>
        private void bidAskStrip_ValidationChanged(IValidatable param1, bool param2)
        {
            if (EnableOneClickDealing & param2)
            {
                priceBarSideBuy.HighlightEnabled = true;
                priceBarSideSell.HighlightEnabled = true;
                priceBarSideSell.DrawOneClickBorder = true;
                priceBarSideBuy.DrawOneClickBorder = true;
            }
            else
            {
                priceBarSideBuy.HighlightEnabled = false;
                priceBarSideSell.HighlightEnabled = false;
                priceBarSideSell.DrawOneClickBorder = false;
                priceBarSideBuy.DrawOneClickBorder = false;
            }
        }

        /// <summary>
        /// Works only when one-click is off; the bar's quantity text, already formatted with
        /// separators such as "1,500,000", is copied to the strip before it raises the local buy
        /// order.
        /// </summary>
        private void priceBarSideBuy_DoubleClick(object sender, EventArgs e)
        {
            if (EnableOneClickDealing) return;

            if (_bidAskStrip != null)
            {
                _bidAskStrip.FXQtyVal = priceBarSideBuy.FXQtyVal;
                _bidAskStrip.BuySideLocalOrder();
            }
        }

        /// <summary>
        /// Mirror of the buy double-click for the sell side, using the sell bar's quantity text.
        /// </summary>
        private void priceBarSideSell_DoubleClick(object sender, EventArgs e)
        {
            if (EnableOneClickDealing) return;

            if (_bidAskStrip != null)
            {
                _bidAskStrip.FXQtyVal = priceBarSideSell.FXQtyVal;
                _bidAskStrip.SellSideLocalOrder();
            }
        }

        /// <summary>
        /// Subscriptions go straight to the strip; while there is no strip, add and remove do
        /// nothing and the handler is not kept.
        /// </summary>
        public event TwoParamsDelegate<object, L2Order> OnLocalOrder
        {
            add
            {
                if(_bidAskStrip != null)
                {
                    _bidAskStrip.OnLocalOrder += value;
                }
            }
            remove
            {
                if(_bidAskStrip != null)
                {
                    _bidAskStrip.OnLocalOrder -= value;
                }
            }
        }

        /// <summary>
        /// Designer components are disposed only when disposing; the pricing wrapper is disposed in
        /// both cases, before the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            Pricing.Dispose();
            base.Dispose(disposing);
        }
    }
}
