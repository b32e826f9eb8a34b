/*
 * A WinForms header panel for an FX deal ticket. It shows the instrument name, a direction
 * triangle driven by the mid price, and the last trade time, and its title text depends on the
 * order being amended or on the "FXOneClick" plugin option. Price updates come from the Level1
 * pricing wrapper into RenderLevel1. Setting Order or Instrument flows through UpdateDefinition
 * into UpdateTitle. An attached FXDealTicket keeps the title's account in step through its events.
 * Context menu items are built once, lent to a host menu by AddMenuItems, and enabled on each
 * opening according to the current instrument.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Hedging;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.CommonControls.MiniInstrument.ContextMenu;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.PTimeZoneInformation;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public class FXTitlePanel : BorderControl, IAttachPanel, IDisplayPanel, IHasInstrument, IHasOrder, IToolStripSupport , IPanelMoveEvents, IL2PluginConfigAccess, IL2PluginConfig

	{
        #region fields

		/// <summary>
		/// Holds the current instrument: the Instrument property reads and writes through it, it
		/// delivers price updates to RenderLevel1, and it is disposed together with the panel.
		/// </summary>
		private PricingWrappers.Level1PricingControl Pricing;
		
		private DirectionTriangle Direction;
		private Label Definition;
		private Label label1;
		private Label LastUpdateTime;
		private SectionControlMarketInfo Title;
		private ToolStripMenuItem _contextMenuAddToTickchart;
		private ToolStripMenuItem _contextMenuAddToAlert;
        /// <summary>
        /// Static, so it is shared by every panel; CreateInstance overwrites it whenever it is
        /// given a hedge definition.
        /// </summary>
        private static ExposureHedgeDefinition _hedgeDefinition;
        private FXDealTicket _fxDealTicket;
        /// <summary>
        /// When non-null, the title shows the amend text and the instrument is resolved from the
        /// order's symbol.
        /// </summary>
        private IOrder _Order = null;
        private WatchListPro_ToolStripMenuItem _contextMenuAddToWlp;
        private IL2LocalConfigRepositoryPluginHandle m_pluginConfig;
		/// <summary>
		/// Last "FXOneClick" option value; UpdateTitle switches on it to choose between the
		/// one-click titles and the plain deal title.
		/// </summary>
		private string _strOneClick;
        private IContainer components = null;
        #endregion
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FXTitlePanel()
		{
			// The pricing wrapper is created before InitializeComponent, so Instrument is usable
			// as soon as the controls exist.
			Pricing  = new PricingWrappers.Level1PricingControl(this, RenderLevel1);
			BorderRight = true;
			BorderLeft = true;
			SupressPaint = false;

			InitializeComponent();

			// These items are only created here; they join a menu through AddMenuItems.
			BuildTickChartItem();
			BuildAlertItem();
            BuildWLPItem();
        }
		#endregion
		#region metods
		private void BuildTickChartItem()
		{
			_contextMenuAddToTickchart = new ToolStripMenuItem();
			_contextMenuAddToTickchart.Image = Properties.Resources.InstChartIcon;
			_contextMenuAddToTickchart.ImageScaling = ToolStripItemImageScaling.None;
			_contextMenuAddToTickchart.Name = "_context_menu_add_to_tickchart";
			_contextMenuAddToTickchart.Size = new Size(168, 22);
			_contextMenuAddToTickchart.Text = "&L2 Chart";
			_contextMenuAddToTickchart.Click += new EventHandler(ContextMenuAddToTickchartClick);
		}

        private void BuildWLPItem()
        {
            _contextMenuAddToWlp = new WatchListPro_ToolStripMenuItem();
            _contextMenuAddToWlp.Image = Properties.Resources.InstWatchlist_Pro_Icon_Small;
            _contextMenuAddToWlp.ImageScaling = ToolStripItemImageScaling.None;
            _contextMenuAddToWlp.Name = "_context_menu_add_to_wlp";
            _contextMenuAddToWlp.Size = new Size(168, 22);
            _contextMenuAddToWlp.Text = "Send to &Watchlist Pro";
        }

		private void BuildAlertItem()
		{
			_contextMenuAddToAlert = new ToolStripMenuItem();
			_contextMenuAddToAlert.Image = Properties.Resources.InstAlertIcon;
			_contextMenuAddToAlert.ImageScaling = ToolStripItemImageScaling.None;
			_contextMenuAddToAlert.Name = "_context_menu_add_to_alert";
			_contextMenuAddToAlert.Size = new Size(168, 22);
			_contextMenuAddToAlert.Text = "&Alert";
			_contextMenuAddToAlert.Click += new EventHandler(ContextMenuAddToAlertClick);
		}

		private void ContextMenuAddToTickchartClick(object sender, EventArgs e)
		{
			CommonCommands.ShowTickChart(Instrument);
		}
		
		private void ContextMenuAddToAlertClick(object sender, EventArgs e)
		{
			CommonCommands.ShowAlert(Instrument);
		}

		/// <summary>
		/// Keeps the direction triangle and the trade-time label in step with level 1 prices; a
		/// null update resets both.
		/// </summary>
		protected void RenderLevel1(Business.Pricing.L1.IPriceUpdateL1 Update)
		{
            if (Update != null)
            {
                // A NaN on either side sets the triangle's value to zero rather than computing a
                // mid.
                if (Double.IsNaN(Update.L1.BestBid) ||
                    Double.IsNaN(Update.L1.BestAsk))
                {
                    Direction.NextValue = 0m;
                }
                else
                {
                    // Mid price, e.g. bid 1.1000 and ask 1.1002 give (2.2002) / 2 = 1.1001.
                    Direction.NextValue = (Update.L1.BestBid + Update.L1.BestAsk).ToDecimal() / 2.0m;
                }
                
                DateTime tradeTime = new DateTime();
                
                // If the trade time does not parse, the label keeps its previous text.
                if (DateTime.TryParse(Update.L1.TradeTime, out tradeTime))
                {
                    // The parsed time is split into a "yyyyMMdd" date and an "HH:mm:ss" time, e.g.
                    // 20240105 and 14:30:00, before conversion. The result is kept in Tag so
                    // FormatDisplayTime can re-render it.
                    Nullable<DateTime> gmtTradeTime =  L2TradeTimeZoneConvert.ConvertGMTToUTC(tradeTime.Date.ToString("yyyyMMdd"), tradeTime.ToString("HH:mm:ss"));

                    LastUpdateTime.Tag = gmtTradeTime;
                   
                    FormatDisplayTime();
                }
            }
            else
            {
                Direction.NextValue = 0.0m;
                Direction.PreviousValueReset = 0.0m;
                LastUpdateTime.Text = "";
             }
        }

        /// <summary>
        /// Renders Tag as a GMT string by default, or as local time only when
        /// "GENERAL_LOCALTIME_ON_DEAL_TICKET" parses as true. A missing or unparsable option keeps
        /// GMT, and a null Tag gives empty text.
        /// </summary>
        private void FormatDisplayTime()
        {
            string formatedDate = (LastUpdateTime.Tag == null) ? "" : L2TradeTimeZoneConvert.ConvertUTCToGMTlString((DateTime)LastUpdateTime.Tag);

            var config = CentralConfigOptionRepository.Instance;
            if (config != null)
            {
                bool useLocaltime = false;
                if (bool.TryParse(config.GetOption("GENERAL_LOCALTIME_ON_DEAL_TICKET"), out useLocaltime))
                {
                    if (useLocaltime)
                    {
                        formatedDate = (LastUpdateTime.Tag == null) ? "" : L2TradeTimeZoneConvert.ConvertUTCToLocalString((DateTime)LastUpdateTime.Tag);
                    }
                }
            }

            LastUpdateTime.Text = formatedDate;
        }

        #endregion
        #region IDisplayPanel Members

        public int PanelHeight
        {
            get
            {
                return Height;
            }
        }

        public IList PanelControls
        {
            get
            {
                return Controls;
            }
        }

		/// <summary>
		/// Null when the current instrument is not a forex definition.
		/// </summary>
		public Business.InstrumentDefinitionForex MyInstrument
		{
			get { return Instrument as InstrumentDefinitionForex; }
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Business.InstrumentDefinitionClass Instrument
        {
            get
            {
				return Pricing.Instrument;
			}
			// The label update is marshalled to the UI thread only when the handle exists and the
			// caller is on another thread.
			set
            {
				Pricing.Instrument = value;
				if (IsHandleCreated && InvokeRequired)
					Invoke(new MethodInvoker(UpdateDefinition));
				else
					UpdateDefinition();
			}
		}

		/// <summary>
		/// Shows the instrument name, or empty text for no instrument, and then refreshes the title
		/// so both stay consistent.
		/// </summary>
		private void UpdateDefinition()
		{
			if( Instrument != null )
			{
				Definition.Text = Instrument.Name;
			}
			else
			{
                Definition.Text = "";
			}

            UpdateTitle(); 
		}

        public PanelPositions Position
        {
            get 
            { 
                return PanelPositions.TitlePanel; 
            }
        }

		#region Class Methods
		// didnt use TradableDefinition because we want to test specific
		// instrument availability for this panel
		internal static bool IsSupported(object o)
		{
		    // Accepts a forex definition; a hedge definition whose instrument is forex and whose
		    // exchange is tradable; or a BaseOrder flagged IsFX. Anything else is rejected.
		    if (o is InstrumentDefinitionForex)
                return true;
            else
            {
                // A hedge definition counts only when its instrument is forex and its exchange
                // is tradable.
                var d = o as ExposureHedgeDefinition;
                if (d != null)
                    return d.InstrumentDefinition is InstrumentDefinitionForex && d.InstrumentDefinition.Exchange.Tradable;
                else
                {
                    var order = o as Business.BaseOrder;
                    if (order != null && order.IsFX)
                        return true;
                    else
                        return false;
                }
            }
       }


		/// <summary>
		/// A hedge definition is unwrapped to its instrument first. Failing a forex instrument, any
		/// IOrder builds an order panel, and null is returned otherwise.
		/// </summary>
		internal static IDisplayPanel CreateInstance(object o)
		{
            var _def = ((o is ExposureHedgeDefinition) ? _hedgeDefinition = o as ExposureHedgeDefinition : null);
		    var definition = (_def == null) ? o as InstrumentDefinitionForex
		                                    : _def.InstrumentDefinition as InstrumentDefinitionForex;
            if (definition != null)
			{
				FXTitlePanel _panel = new FXTitlePanel();
				_panel.Instrument = definition;
				return _panel;
			}

            var order = o as IOrder;
            if (order != null)
            {
                FXTitlePanel _panel = new FXTitlePanel();
                _panel.Order = order;
                return _panel;
            }

			return null;
		}

		/// <summary>
		/// Objects that are not instrument definitions are ignored.
		/// </summary>
		public void Update( object o)
		{	
			InstrumentDefinitionClass def = o as InstrumentDefinitionClass;

			if (def != null)
			{
				Instrument = def;
			}
        }
        #endregion
        #endregion
        #region IHasOrder
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOrder Order
        {
            get
            {
                return _Order;
            }
            // Setting an order resolves its instrument from the order's symbol, and clearing it
            // clears the instrument. Either way the Instrument setter refreshes the name and
            // title.
            set
            {
                _Order = value;

                if (Order != null)
                {
                    Instrument = new InstrumentDefinition_Handler(InstrumentDefinitionService.Instance).AddInstrument(Order.Symbol);
                }
                else
                {
                    Instrument = null;
                }
            }
        }
        #endregion
        #region IToolStripSupport

        /// <summary>
        /// Subscribes Menu_Opening; RemoveMenuItems must be called on the same menu to detach that
        /// handler.
        /// </summary>
        public void AddMenuItems(ContextMenuStrip menu)
        {
            menu.SuspendLayout();

            if (_contextMenuAddToTickchart != null) menu.Items.Add(_contextMenuAddToTickchart);
            if (_contextMenuAddToAlert != null) menu.Items.Add(_contextMenuAddToAlert);
            if (_contextMenuAddToWlp != null) menu.Items.Add(_contextMenuAddToWlp);

            menu.ResumeLayout(false);

            menu.Opening += Menu_Opening;
        }

        /// <summary>
        /// Decided at each opening: with no instrument all items are disabled. The chart item is
        /// enabled only when AltInstrument is an InstrumentDefinitionOTC, and the watchlist item is
        /// given the current instrument before refreshing its sub-items.
        /// </summary>
        private void Menu_Opening(object sender, CancelEventArgs e)
        {
            if (Instrument != null)
            {
                if(_contextMenuAddToAlert != null) _contextMenuAddToAlert.Enabled = true;

                if (_contextMenuAddToTickchart != null)
                {                    
                    var instr = Instrument.AltInstrument as InstrumentDefinitionOTC;
                    _contextMenuAddToTickchart.Enabled = instr != null;
                }

                if (_contextMenuAddToWlp != null)
                {
                    _contextMenuAddToWlp.Instrument = Instrument;
                    _contextMenuAddToWlp.Enabled = true;
                    _contextMenuAddToWlp.UpdateMenuItems();
                }

            }
            else
            {
                if (_contextMenuAddToTickchart != null) _contextMenuAddToTickchart.Enabled = false;
                if (_contextMenuAddToAlert != null) _contextMenuAddToAlert.Enabled = false;
                if (_contextMenuAddToWlp != null) _contextMenuAddToWlp.Enabled = false;
            }
        }

        public void RemoveMenuItems(ContextMenuStrip menu)
        {
            menu.Opening -= Menu_Opening;

            menu.SuspendLayout();

            if (_contextMenuAddToTickchart != null) menu.Items.Remove(_contextMenuAddToTickchart);
            if (_contextMenuAddToAlert != null) menu.Items.Remove(_contextMenuAddToAlert);
            if (_contextMenuAddToWlp != null) menu.Items.Remove(_contextMenuAddToWlp);

            menu.ResumeLayout(false);
        }

        #endregion

        #region IPanelMoveEvents
        public event EventHandler<MouseEventArgs> BeginMove;
        public event EventHandler<MouseEventArgs> UpdateMove;

        /// <summary>
        /// Title mouse events are forwarded as BeginMove and UpdateMove so a container can drag the
        /// panel.
        /// </summary>
        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            if (BeginMove != null)
            {
                BeginMove(sender, e);
            }
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (UpdateMove != null)
            {
                UpdateMove(sender, e);
            }
        }
        #endregion
        #region IL2PluginConfigAccess Members
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get
            {
                return m_pluginConfig;
            }
            // Registers for "FXOneClick" changes and applies the current value at once; exceptions
            // are logged and not rethrown.
            set
            {
                m_pluginConfig = value;

                if (m_pluginConfig != null)
                {
                    try
                    {
                        ConfigurationOptions.AddConfigOption("FXOneClick", "", m_pluginConfig_ConfigChanged);
                        m_pluginConfig_ConfigChanged("FXOneClick", ConfigurationOptions.GetOption("FXOneClick"));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("ConfigurationOptions error: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// An unchanged value does nothing. Before the handle exists the value is only stored, and
        /// OnHandleCreated applies it later. Invoke blocks until the title is redrawn.
        /// </summary>
        private void SetTitle(string strOneClick)
        {
            if (strOneClick != _strOneClick)
            {
                _strOneClick = strOneClick;

                if (IsHandleCreated)
                {
                    Invoke(new MethodInvoker(UpdateTitle));
                }
            }
        }

        #region Event Handling
		private void m_pluginConfig_ConfigChanged(string configOptionName, string configOptionValue)
		{
			if (configOptionName == "FXOneClick")
			{
				SetTitle(configOptionValue);
			}
		}
		#endregion Event Handling

		#endregion

		#region Event Responders

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			UpdateTitle();
		}
		#endregion Event Responders

		#region Implementation

		/// <summary>
		/// An order gives e.g. "FX - Amend(123)" for DealID 123. Otherwise "Market" and "LimitDay"
		/// set the left title, and any other value, including null, gives the centred "FX - Deal".
		/// </summary>
		private void UpdateTitle()
		{
		    Title.Instrument = Instrument;

            if (Order != null)
            {
                Title.TitleCenter = "";
                Title.Title = "FX - Amend(" + Order.DealID + ")";
            }
            else
            {
                switch (_strOneClick)
                {
                    case "Market":
                        Title.TitleCenter = "";
                        Title.Title = "FX - Deal - One Click (Market)";
                        break;
                    case "LimitDay":
                        Title.TitleCenter = "";
                        Title.Title = "FX - Deal - One Click (Limit-Day)";
                        break;
                    default:
                        Title.Title = "";
                        Title.TitleCenter = "FX - Deal";
                        break;
                }
            }
		}

		#endregion

        #region IAttachPanel Members

        /// <summary>
        /// Only an FXDealTicket is taken. Its account is copied now and kept in sync through its
        /// PropertyChanged ("Account") and AccountUpdateEvent events.
        /// </summary>
        public void Attach(IDisplayPanel panel)
        {
            if (panel is FXDealTicket)
            {
                _fxDealTicket = panel as FXDealTicket;
                Title.Account = _fxDealTicket.Account;
                _fxDealTicket.PropertyChanged += _fxDealTicket_PropertyChanged;
                _fxDealTicket.AccountUpdateEvent += FxDealTicket_AccountUpdateEvent;
            }
        }

        void FxDealTicket_AccountUpdateEvent(L2.Business.AccountManagement.IAllocationIdentifier param)
        {
            Title.Account = param;
        }

        void _fxDealTicket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Account", StringComparison.InvariantCulture))
            {
                Title.Account = _fxDealTicket.Account;
            }
        }


        public void Detach(IDisplayPanel panel)
        {
        }

        /// <summary>
        /// Unhooks the deal ticket's events so the ticket no longer calls into this panel.
        /// </summary>
        private void LocalDispose()
        {
            if (_fxDealTicket != null)
            {
                _fxDealTicket.PropertyChanged -= _fxDealTicket_PropertyChanged;
                _fxDealTicket.AccountUpdateEvent -= FxDealTicket_AccountUpdateEvent;
                _fxDealTicket = null;
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // These run whether or not disposing is true.
            LocalDispose();
            Pricing.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
		this.Definition = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.LastUpdateTime = new System.Windows.Forms.Label();
		this.Direction = new L2.CommonControls.DirectionTriangle();
		this.Title = new L2.CommonControls.SectionControlMarketInfo();
		this.SuspendLayout();
		// 
		// Definition
		// 
		this.Definition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.Definition.AutoSize = true;
		this.Definition.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Definition.ForeColor = System.Drawing.Color.White;
		this.Definition.Location = new System.Drawing.Point(3, 27);
		this.Definition.Name = "Definition";
		this.Definition.Size = new System.Drawing.Size(118, 24);
		this.Definition.TabIndex = 3;
		this.Definition.Text = "Description";
		// 
		// label1
		// 
		this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label1.AutoSize = true;
		this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label1.ForeColor = System.Drawing.Color.White;
		this.label1.Location = new System.Drawing.Point(151, 24);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(80, 16);
		this.label1.TabIndex = 7;
		this.label1.Text = "Last Trade";
		// 
		// LastUpdateTime
		// 
		this.LastUpdateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.LastUpdateTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.LastUpdateTime.ForeColor = System.Drawing.Color.White;
		this.LastUpdateTime.Location = new System.Drawing.Point(154, 38);
		this.LastUpdateTime.Name = "LastUpdateTime";
		this.LastUpdateTime.Size = new System.Drawing.Size(94, 14);
		this.LastUpdateTime.TabIndex = 8;
		this.LastUpdateTime.Text = "--:--:--";
		// 
		// Direction
		// 
		this.Direction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.Direction.BackColor = System.Drawing.Color.Transparent;
		this.Direction.Location = new System.Drawing.Point(129, 30);
		this.Direction.MaximumSize = new System.Drawing.Size(16, 16);
		this.Direction.MinimumSize = new System.Drawing.Size(16, 16);
		this.Direction.Name = "Direction";
		this.Direction.Size = new System.Drawing.Size(16, 16);
		this.Direction.TabIndex = 2;
		this.Direction.TimeFadeOut = ((uint)(500u));
		this.Direction.TimeHighlighted = ((uint)(300u));
		// 
		// Title
		// 
		this.Title.Account = null;
		this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.Title.BackColor = System.Drawing.Color.Transparent;
		this.Title.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(77)))));
		this.Title.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
		this.Title.BorderThickness = ((uint)(1u));
		this.Title.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
		this.Title.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
		this.Title.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
		this.Title.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
		this.Title.ExpansionAllowed = true;
		this.Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Title.ForeColor = System.Drawing.Color.White;
		this.Title.HighlightEnabled = false;
		this.Title.InstitutionalMode = true;
		this.Title.Instrument = null;
		this.Title.Location = new System.Drawing.Point(0, 0);
		this.Title.Margin = new System.Windows.Forms.Padding(0);
		this.Title.Name = "Title";
		this.Title.ResetButtonVisible = false;
		this.Title.ShowArrow = false;
		this.Title.Size = new System.Drawing.Size(255, 20);
		this.Title.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
		this.Title.TabIndex = 5;
		this.Title.Title = "";
		this.Title.TitleCenter = "FX - Deal";
		this.Title.TitleCenterColor = System.Drawing.Color.White;
		this.Title.TitleColour = System.Drawing.Color.White;
		this.Title.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
		this.Title.TitleImage = null;
		this.Title.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
		this.Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
		this.Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
		// 
		// FXTitlePanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Black;
		this.Controls.Add(this.LastUpdateTime);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.Title);
		this.Controls.Add(this.Definition);
		this.Controls.Add(this.Direction);
		this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Margin = new System.Windows.Forms.Padding(0);
		this.Name = "FXTitlePanel";
		this.Size = new System.Drawing.Size(255, 56);
		this.ResumeLayout(false);
		this.PerformLayout();

        }
        #endregion
    }
}
