namespace L2.CommonControls.MiniInstrument.Panels
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using L2.Business;
    using L2.Business.AccountManagement;
    using L2.Business.InstrumentDefinition.InstrumentTypes;
    using L2.Business.OrderManager;
    using L2.Business.OrderManager.Orders;
    using L2.Business.Pricing.Common;
    using L2.Business.Pricing.L1;
    using L2.CommonControls.MiniInstrument.ContextMenu;
    using L2.CommonControls.MiniInstrument.PricingWrappers;
    using L2.CommonControls.Properties;
    using L2.GeneralFunctionLibrary.Extension;
    using L2.GeneralFunctionLibrary.Launcher;
    using L2.GeneralFunctionLibrary.Logger;
    using L2.GeneralFunctionLibrary.Translator;

    using Delegates = L2.GeneralFunctionLibrary.Delegates;

    /// <summary>
    /// Title panel used on OTC forms
    /// </summary>
    public class OTCTitlePanel : BorderControl, IAttachPanel, IDisplayPanel, IHasInstrument, IHasOrder, IToolStripSupport, IPanelMoveEvents, IL2PluginConfigAccess, IL2PluginConfig
    {
        /// <summary>
        /// An instance of the translator
        /// </summary>
        private readonly Translator _translator = Translator.Instance;

        /// <summary>
        /// The level1 pricing for the panel instrument
        /// </summary>
        private Level1PricingControl Pricing;

        /// <summary>
        /// Market information for instrument
        /// </summary>
        private SectionControlMarketInfo Title;

        /// <summary>
        /// Arrow showing movement of quote
        /// </summary>
        private DirectionTriangle Direction;

        /// <summary>
        /// Label of the instrument name
        /// </summary>
        private Label Definition;

        /// <summary>
        /// Image of the market open/close status
        /// </summary>
        private PictureBox Status;

        /// <summary>
        /// Label of the instrument period
        /// </summary>
        private Label PeriodLabel;

        /// <summary>
        /// Static label for the "Updated" time of the instrument
        /// </summary>
        private Label label1;

        /// <summary>
        /// Label containing the actual time updated of the instrument
        /// </summary>
        private Label LastUpdateTime;

        /// <summary>
        /// The period
        /// </summary>
        private Label Period;

        /// <summary>
        /// Keeps track of the market status (open, closed etc)
        /// </summary>
        private MarketStatus _status = MarketStatus.None;

        /// <summary>
        /// Designer components
        /// </summary>
        private IContainer components = null;

        // The add to tickchart menu item
        private ToolStripMenuItem _contextMenuAddToTickchart;
        private ToolStripMenuItem _contextMenuAddToAlert;
        private WatchListPro_ToolStripMenuItem _contextMenuAddToWlp;        

        /// <summary>
        /// The OTC deal ticket
        /// Attached for Account updates
        /// </summary>
        private OTCDealTicket _otcDealTicket;

        /// <summary>
        /// The order
        /// </summary>
        private IOrder _order;

        /// <summary>
        /// The plugin config parameters
        /// </summary>
        private IL2LocalConfigRepositoryPluginHandle _mPluginConfig;

        /// <summary>
        /// The current setting of OneClick
        /// </summary>
        private string _strOneClick;

        /// <summary>
        /// Initializes a new instance of the OTCTitlePanel class
        /// </summary>
        public OTCTitlePanel()
        {
            // Pricing is created first because the Instrument property reads and writes through
            // it, and RenderLevel1 is handed over here as the price update callback.
            Pricing = new Level1PricingControl(this, RenderLevel1);

            BorderRight = true;
            BorderLeft = true;

            SupressPaint = false;

            InitializeComponent();
            BuildTickChartItem();
            BuildAlertItem();
            BuildWLPItem();

            // Translation waits for Load, so the labels built in InitializeComponent exist before
            // their text is replaced.
            Load += OtcTitlePanelLoad;
        }

        /// <summary>
        /// Raised when the user starts dragging the title
        /// </summary>
        public event EventHandler<MouseEventArgs> BeginMove;

        /// <summary>
        /// Raised while the user drags the title
        /// </summary>
        public event EventHandler<MouseEventArgs> UpdateMove;

        /// <summary>
        /// Performs translations on static labels
        /// </summary>
        private void PerformTranslations()
        {
            this.Title.Title = _translator.GetWord("OTCDealTicket_OTCDeal");
            this.Definition.Text = _translator.GetWord("OTCDealTicket_Description");
            // The colon is appended here, so the translated word itself should not include one.
            this.PeriodLabel.Text = _translator.GetWord("Period") + ":";
            this.label1.Text = _translator.GetWord("OTCDealTicket_Updated");
        }

        /// <summary>
        /// Translates the text on startup
        /// </summary>
        /// <param name="sender">the panel</param>
        /// <param name="e">the event arguments</param>
        private void OtcTitlePanelLoad(object sender, EventArgs e)
        {
            PerformTranslations();
            if (Instrument != null)
            {
                UpdateDefinition();
            }
        }

        /// <summary>
        /// Sets up the tickchart button in the main context menu
        /// </summary>
        private void BuildTickChartItem()
        {
            _contextMenuAddToTickchart = new ToolStripMenuItem();
            _contextMenuAddToTickchart.Image = Resources.InstChartIcon;
            _contextMenuAddToTickchart.ImageScaling = ToolStripItemImageScaling.None;
            _contextMenuAddToTickchart.Name = "_context_menu_add_to_tickchart";
            _contextMenuAddToTickchart.Size = new Size(168, 22);
            _contextMenuAddToTickchart.Text = "&L2 Chart";
            _contextMenuAddToTickchart.Click += ContextMenuAddToTickchartClick;
        }

        /// <summary>
        /// Sets up the WLP button in the main context menu
        /// </summary>
        private void BuildWLPItem()
        {
            _contextMenuAddToWlp = new WatchListPro_ToolStripMenuItem();
            _contextMenuAddToWlp.Image = Resources.InstWatchlist_Pro_Icon_Small;              
            _contextMenuAddToWlp.ImageScaling = ToolStripItemImageScaling.None;
            _contextMenuAddToWlp.Name = "_context_menu_add_to_wlp";
            _contextMenuAddToWlp.Size = new Size(168, 22);
            _contextMenuAddToWlp.Text = "Send to &Watchlist Pro";
        }

        /// <summary>
        /// Builds the Alerts  button in the main context menu
        /// </summary>
        private void BuildAlertItem()
        {
            _contextMenuAddToAlert = new ToolStripMenuItem();
            _contextMenuAddToAlert.Image = Resources.InstAlertIcon;
            _contextMenuAddToAlert.ImageScaling = ToolStripItemImageScaling.None;
            _contextMenuAddToAlert.Name = "_context_menu_add_to_alert";
            _contextMenuAddToAlert.Size = new Size(168, 22);
            _contextMenuAddToAlert.Text = "&Alert";
            _contextMenuAddToAlert.Click += ContextMenuAddToAlertClick;
        }

        /// <summary>
        /// The context menu items that have the handling attached to them inside the panel itself are just events that push it through to the main form
        /// </summary>
        /// <param name="sender">the menu item clicked</param>
        /// <param name="e">the event arguments</param>
        private void ContextMenuAddToTickchartClick(object sender, EventArgs e)
        {
            CommonCommands.ShowTickChart(Instrument);
        }

        /// <summary>
        /// Opens a new alert using the current Instrument symbol
        /// </summary>
        /// <param name="sender">the menu item clicked</param>
        /// <param name="e">the event arguments</param>
        private void ContextMenuAddToAlertClick(object sender, EventArgs e)
        {
            // An alert needs a symbol, so nothing opens without an instrument or symbol. The chart
            // command passes the instrument unchecked.
            if (Instrument != null && Instrument.Symbol != null)
            {
                CommonCommands.ShowAlert(Instrument.Symbol);
            }
        }

        /// <summary>
        /// Callback method used when update comes in for this instrument
        /// </summary>
        /// <param name="update">the update</param>
        protected void RenderLevel1(IPriceUpdateL1 update)
        {
            if (update != null)
            {
                // A NaN mid price has no decimal value, so the arrow is given 0 instead.
                if (double.IsNaN(update.L1.MidPrice))
                {
                    Direction.NextValue = 0.0M;
                }
                else
                {
                    Direction.NextValue = update.L1.MidPrice.ToDecimal();
                }

                // The status image is swapped only when the market status changes. _status starts
                // as None, so an update that also reports None leaves the image set in
                // InitializeComponent in place.
                if (!_status.Equals(update.L1.MarketStatus))
                {
                    _status = update.L1.MarketStatus;

                    switch (_status)
                    {
                        case MarketStatus.Open:
                            Status.Image = Resources.InstMarketOpen;
                            break;
                        case MarketStatus.Call:
                            Status.Image = Resources.InstMarketCall;
                            break;
                        case MarketStatus.Edits:
                            Status.Image = Resources.InstMarketClosedWithEdits;
                            break;
                        default:
                            Status.Image = Resources.InstMarketClosed;
                            break;
                    }
                }

                DateTime time;

                // If the update time does not parse, the previous time stays on screen. A parsed
                // time shows in 24 hour form, so 2:05:09 PM shows as "14:05:09".
                if (DateTime.TryParse(update.L1.UpdateTime, out time))
                {
                    LastUpdateTime.Text = time.ToString("HH:mm:ss");
                }
            }
            else
            {
                // A null update clears the panel. The arrow's previous value is reset too, so the
                // next price is not compared with a quote from before the reset.
                Direction.NextValue = 0.0m;
                Direction.PreviousValueReset = 0.0m;
                LastUpdateTime.Text = "";
                // Putting the status back to None means the next real update always differs from
                // it and replaces the image.
                _status = MarketStatus.None;
                Status.Image = Resources.MarketClosed;
            }
        }

        /// <summary>
        /// Gets the height of the panel
        /// </summary>
        public int PanelHeight
        {
            // The height reported is the control's current height, which InitializeComponent sets
            // to 56.
            get { return Height; }
        }

        /// <summary>
        /// Exposes the panel Controls collection
        /// </summary>
        public IList PanelControls
        {
            get { return Controls; }
        }

        /// <summary>
        /// Gets the OTC Instrument, cast as an InstrumentDefinitionOTC
        /// </summary>
        public InstrumentDefinitionOTC MyInstrument
        {
            get
            {
                return Instrument as InstrumentDefinitionOTC;
            }
        }

        /// <summary>
        /// Gets or sets the Instrument assigned to this panel
        /// Pricing is always a level1 for this panel
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return Pricing.Instrument;
            }

            set
            {
                Pricing.Instrument = value;

                // Marshalling happens only once a window handle exists. Before that the definition
                // is updated on the calling thread, and OnHandleCreated later runs UpdateTitle
                // again.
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
        /// Updates the label text.
        /// </summary>
        private void UpdateDefinition()
        {
            // Description
            if (Instrument != null)
            {
                Definition.Text = Instrument.Name;
            }
            else
            {
                Definition.Text = "";
            }

            // Period
            if (MyInstrument != null)
            {
                // The period is shown only for OTC instruments. Any other instrument, or none,
                // falls through to "Undated".
                Period.Text = GeneralFunctionLibrary.PeriodFormatter.ParseAndFormatPeriod(MyInstrument.DisplayPeriod);
            }
            else
            {
                Period.Text = "Undated";
            }

            // The title also carries the instrument, so it is refreshed whenever the definition
            // changes.
            UpdateTitle();
        }

        /// <summary>
        /// Gets the position of the panel, Title Panel.
        /// </summary>
        public PanelPositions Position
        {
            get { return PanelPositions.TitlePanel; }
        }

        /// <summary>
        /// Returns true if passed in instrument or order is supported by this type of panel
        /// </summary>
        /// <param name="o">The instrument</param>
        /// <returns>True if the instrument type is supported by the panel</returns>
        internal static bool IsSupported(object o)
        {
            // Orders are accepted here as well as OTC instruments, because an order panel takes
            // its instrument from the order's symbol.
            return
                o != null &&
                (o is InstrumentDefinitionOTC ||
                 o is WorkingOrderDefinition ||
                 o is MultipleOrder);
        }        

        /// <summary>
        /// Creates an instance of the OTCTitlePanel
        /// </summary>
        /// <param name="o">an OTC instrument or an order</param>
        /// <returns>the new panel, or null if the object is not supported</returns>
        internal static IDisplayPanel CreateInstance(object o)
        {
            // An OTC instrument is checked before IOrder, so an object that is both opens in deal
            // mode, not amend mode.
            InstrumentDefinitionOTC instrument = o as InstrumentDefinitionOTC;

            if (instrument != null)
            {
                OTCTitlePanel panel = new OTCTitlePanel();

                panel.Instrument = instrument;

                return panel;
            }

            IOrder order = o as IOrder;

            if (order != null)
            {
                OTCTitlePanel panel = new OTCTitlePanel();

                panel.Order = order;

                return panel;
            }

            // Anything that is neither an OTC instrument nor an order gets no panel.
            return null;
        }

        /// <summary>
        /// Updates the Instrument
        /// </summary>
        /// <param name="o">instrument to update</param>
        public void Update(object o)
        {
            // Objects that are not instruments, null included, are ignored, so Update never clears
            // the current instrument.
            InstrumentDefinitionClass instrument = o as InstrumentDefinitionClass;

            if (instrument != null)
            {
                Instrument = instrument;
            }
        }

        public IOrder Order
        {
            get { return _order; }

            set
            {
                _order = value;

                if (Order != null)
                {
                    // Only the order's symbol is used to resolve the instrument. Setting
                    // Instrument then refreshes pricing, labels and the title.
                    Instrument = new InstrumentDefinition_Handler(InstrumentDefinitionService.Instance).AddInstrument(Order.Symbol);
                }
                else
                {
                    // Clearing the order also clears the instrument, so the labels and pricing are
                    // reset.
                    Instrument = null;
                }
            }
        }

        public void AddMenuItems(ContextMenuStrip menu)
        {
            menu.SuspendLayout();

            // The null checks cover items that LocalDispose has already released.
            if (_contextMenuAddToTickchart != null) menu.Items.Add(_contextMenuAddToTickchart);
            if (_contextMenuAddToAlert != null) menu.Items.Add(_contextMenuAddToAlert);
            if (_contextMenuAddToWlp != null) menu.Items.Add(_contextMenuAddToWlp);            

            menu.ResumeLayout(false);
            // MenuOpening is attached each time the items are added. RemoveMenuItems detaches it,
            // so adds and removes must be paired, otherwise the handler runs more than once.
            menu.Opening += MenuOpening;
        }

        private void MenuOpening(object sender, CancelEventArgs e)
        {
            if (_contextMenuAddToTickchart != null)
            {
                _contextMenuAddToTickchart.Enabled = true;
            }

            if (_contextMenuAddToAlert != null)
            {
                _contextMenuAddToAlert.Enabled = true;
            }            

            // The watchlist item is refreshed only when there is an instrument. Without one it
            // keeps whatever state it had from the last opening.
            if (Instrument != null)
            {
                if (_contextMenuAddToWlp != null)
                {
                    _contextMenuAddToWlp.Instrument = Instrument;
                    _contextMenuAddToWlp.Enabled = true;
                    _contextMenuAddToWlp.UpdateMenuItems();
                }
            }
        }

        public void RemoveMenuItems(ContextMenuStrip menu)
        {
            // The handler is detached before the items are removed, so an opening menu cannot
            // touch items that are already gone.
            menu.Opening -= MenuOpening;
            menu.SuspendLayout();

            if (_contextMenuAddToTickchart != null) menu.Items.Remove(_contextMenuAddToTickchart);
            if (_contextMenuAddToAlert != null) menu.Items.Remove(_contextMenuAddToAlert);
            if (_contextMenuAddToWlp != null) menu.Items.Remove(_contextMenuAddToWlp);

            menu.ResumeLayout(false);
        }

        #region FloatingFormEventHandling

        /// <summary>
        /// Handles the mouse down event on the title section of the panel.
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">the event arguments</param>
        private void TitleMouseDown(object sender, MouseEventArgs e)
        {
            // The title strip is the drag handle. Moving the panel is left to whoever subscribes
            // to these events.
            if (BeginMove != null)
            {
                BeginMove(sender, e);
            }
        }

        /// <summary>
        /// Handles the mouse move event on the title section of the panel.
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">the event arguments</param>
        private void TitleMouseMove(object sender, MouseEventArgs e)
        {
            if (UpdateMove != null)
            {
                UpdateMove(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Local dispose
        /// </summary>
        private void LocalDispose()
        {
            if (_contextMenuAddToTickchart != null)
            {
                _contextMenuAddToTickchart.Dispose();
                _contextMenuAddToTickchart = null;
            }

            if (_contextMenuAddToAlert != null)
            {
                _contextMenuAddToAlert.Dispose();
                _contextMenuAddToAlert = null;
            }

            if (_contextMenuAddToWlp != null)
            {
                _contextMenuAddToWlp.Dispose();
                _contextMenuAddToWlp = null;
            }

            // Unhooking the deal ticket's events stops the ticket from keeping a reference to this
            // disposed panel through its handlers.
            if (_otcDealTicket != null)
            {                
                _otcDealTicket.AccountUpdateEvent -= _otcDealTicketOnAccountUpdateEvent;
                _otcDealTicket.PropertyChanged -= _otcDealTicket_PropertyChanged;
                _otcDealTicket = null;
            }
        }

        /// <summary>
        /// Gets or sets the configuration options of the plugin
        /// </summary>
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get
            {
                return _mPluginConfig;
            }

            set
            {
                _mPluginConfig = value;

                if (_mPluginConfig != null)
                {
                    try
                    {
                        ConfigurationOptions.AddConfigOption(
                            "OTCOneClick",
                            string.Empty,
                            MPluginConfigConfigChanged);

                        // The stored value is applied straight away, so the title matches the
                        // saved setting without waiting for a change. Any failure is logged, and
                        // the title keeps its current text.
                        MPluginConfigConfigChanged("OTCOneClick", ConfigurationOptions.GetOption("OTCOneClick"));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("ConfigurationOptions in OTCTitlePanel " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Update the title by refreshing
        /// </summary>
        /// <param name="strOneClick">The One Click string from config</param>
        private void SetTitle(string strOneClick)
        {
            // Only a changed value triggers a refresh. If the handle does not exist yet, the new
            // value is just stored, and OnHandleCreated applies it later.
            if (strOneClick != _strOneClick)
            {
                _strOneClick = strOneClick;

                if (IsHandleCreated)
                {
                    Invoke(new MethodInvoker(UpdateTitle));
                }
            }
        }

        /// <summary>
        /// Handle One Click config changing
        /// </summary>
        /// <param name="configOptionName">The name of the config which has changed</param>
        /// <param name="configOptionValue">The value</param>
        private void MPluginConfigConfigChanged(string configOptionName, string configOptionValue)
        {
            if (configOptionName == "OTCOneClick")
            {
                SetTitle(configOptionValue);
            }
        }

        /// <summary>
        /// Update the title if the handle is created
        /// </summary>
        /// <param name="e">The EventArgs</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateTitle();
        }

        /// <summary>
        /// Update the title on the title bar, depending on whether we are amending or not, and whether we are in one click mode or not
        /// </summary>
        private void UpdateTitle()
        {
            lock (Title)
            {
                Title.Instrument = Instrument;

                // Amend mode takes precedence over the one click setting and shows the order's
                // deal id.
                if (Order != null)
                {
                    Title.Title = "OTC Amend (" + Order.DealID + ")";
                    Title.TitleCenter = "";
                }
                else
                {
                    // Both "AtQuote" and "True" mean one click mode. Any other value, including
                    // null or empty, shows the plain deal title centred.
                    switch (_strOneClick)
                    {
                        case "AtQuote":
                        case "True":
                            Title.Title = "OTC - Deal - One Click";
                            Title.TitleCenter = "";
                            break;
                        default:
                            Title.Title = "";
                            Title.TitleCenter = "OTC - Deal";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Attach to a display panel
        /// </summary>
        /// <param name="panel">panel</param>
        public void Attach(IDisplayPanel panel)
        {
            if (panel is OTCDealTicket)
            {
                // The account is copied once on attach, then kept in step through both the
                // property change and account update events.
                _otcDealTicket = panel as OTCDealTicket;
                Title.Account = _otcDealTicket.Account;
                _otcDealTicket.PropertyChanged += _otcDealTicket_PropertyChanged;
                _otcDealTicket.AccountUpdateEvent += _otcDealTicketOnAccountUpdateEvent;
            }
        }

        /// <summary>
        /// Handle account updates
        /// </summary>
        /// <param name="allocationIdentifier">The account identifier</param>
        private void _otcDealTicketOnAccountUpdateEvent(IAllocationIdentifier allocationIdentifier)
        {
            Title.Account = allocationIdentifier;
        }

        /// <summary>
        /// Property change handler
        /// </summary>
        /// <param name="sender">caller</param>
        /// <param name="e">event arguments</param>
        private void _otcDealTicket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the "Account" property affects this panel. Other property changes are ignored.
            if (e.PropertyName.Equals("Account", StringComparison.InvariantCulture))
            {
                Title.Account = _otcDealTicket.Account;
            }
        }

        /// <summary>
        /// Detach from a display panel
        /// </summary>
        /// <param name="panel">panel</param>
        public void Detach(IDisplayPanel panel)
        {
        }

        /// <summary>
        /// Releases the resources used by the panel
        /// </summary>
        /// <param name="disposing">true when called from Dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Pricing is disposed on every call, whatever the value of disposing, so no further
            // price callbacks reach the panel's controls.
            Pricing.Dispose();
            // The menu items are disposed here because they are never added to components.
            LocalDispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls of the panel
        /// </summary>
        private void InitializeComponent()
        {
            this.Definition = new Label();
            this.Status = new PictureBox();
            this.PeriodLabel = new Label();
            this.label1 = new Label();
            this.LastUpdateTime = new Label();
            this.Period = new Label();
            this.Title = new SectionControlMarketInfo();
            this.Direction = new DirectionTriangle();
            ((ISupportInitialize)this.Status).BeginInit();
            this.SuspendLayout();

            // Definition
            this.Definition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Definition.AutoSize = true;
            this.Definition.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Definition.ForeColor = Color.White;
            this.Definition.Location = new Point(25, 24);
            this.Definition.Name = "Definition";
            this.Definition.Size = new Size(89, 16);
            this.Definition.TabIndex = 3;
            this.Definition.Text = "Description";

            // Status
            this.Status.BackColor = Color.Transparent;
            this.Status.Image = Resources.InstMarketClosed;
            this.Status.Location = new Point(3, 28);
            this.Status.Name = "Status";
            this.Status.Size = new Size(20, 20);
            this.Status.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Status.TabIndex = 4;
            this.Status.TabStop = false;

            // PeriodLabel
            this.PeriodLabel.AutoSize = true;
            this.PeriodLabel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.PeriodLabel.ForeColor = Color.White;
            this.PeriodLabel.Location = new Point(25, 38);
            this.PeriodLabel.Name = "PeriodLabel";
            this.PeriodLabel.Size = new Size(58, 16);
            this.PeriodLabel.TabIndex = 6;
            this.PeriodLabel.Text = "Period:";

            // label1
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(197, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Updated";

            // LastUpdateTime
            this.LastUpdateTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.LastUpdateTime.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LastUpdateTime.ForeColor = Color.White;
            this.LastUpdateTime.Location = new Point(199, 38);
            this.LastUpdateTime.Name = "LastUpdateTime";
            this.LastUpdateTime.Size = new Size(49, 14);
            this.LastUpdateTime.TabIndex = 8;
            this.LastUpdateTime.Text = "12:24:46";

            // Period
            this.Period.AutoSize = true;
            this.Period.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Period.ForeColor = Color.White;
            this.Period.Location = new Point(71, 38);
            this.Period.Name = "Period";
            this.Period.Size = new Size(67, 16);
            this.Period.TabIndex = 9;
            this.Period.Text = "Undated";

            // Title
            this.Title.Account = null;
            this.Title.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Title.BackColor = Color.Black;
            this.Title.BorderColor = Color.FromArgb(70, 70, 77);
            this.Title.BordersToPaint = BaseControl.EBorders.ALL;
            this.Title.BorderThickness = 1U;
            this.Title.ColourOfBottomHalf = Color.FromArgb(34, 34, 34);
            this.Title.ColourOfTopHalfBottomGradient = Color.FromArgb(78, 78, 78);
            this.Title.ColourOfTopHalfTopGradient = Color.FromArgb(34, 34, 34);
            this.Title.ExpandState = SectionControl.State.Expanded;
            this.Title.ExpansionAllowed = true;
            this.Title.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Title.ForeColor = Color.White;
            this.Title.HighlightEnabled = false;
            this.Title.InstitutionalMode = true;
            this.Title.Instrument = null;
            this.Title.Location = new Point(0, 0);
            this.Title.Margin = new Padding(0);
            this.Title.Name = "Title";
            this.Title.ResetButtonVisible = false;
            this.Title.ShowArrow = false;
            this.Title.Size = new Size(255, 20);
            this.Title.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.Title.TabIndex = 5;
            this.Title.Title = "";
            this.Title.TitleCenter = "OTC - Deal";
            this.Title.TitleCenterColor = Color.White;
            this.Title.TitleColour = Color.White;
            this.Title.TitleFont = new Font("Arial", 8.75F, FontStyle.Bold);
            this.Title.TitleImage = null;
            this.Title.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.Title.MouseDown += TitleMouseDown;
            this.Title.MouseMove += TitleMouseMove;

            // Direction
            this.Direction.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Direction.BackColor = Color.Black;
            this.Direction.Location = new Point(176, 30);
            this.Direction.MaximumSize = new Size(16, 16);
            this.Direction.MinimumSize = new Size(16, 16);
            this.Direction.Name = "Direction";
            this.Direction.Size = new Size(16, 16);
            this.Direction.TabIndex = 2;
            this.Direction.TimeFadeOut = 500U;
            this.Direction.TimeHighlighted = 300U;

            // OTCTitlePanel
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.Period);
            this.Controls.Add(this.LastUpdateTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PeriodLabel);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.Definition);
            this.Controls.Add(this.Direction);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(0);
            this.Name = "OTCTitlePanel";
            this.Size = new Size(255, 56);
            ((ISupportInitialize)this.Status).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
