/*
 * Shows the title strip of a mini instrument panel: a title bar, the instrument name, a
 * market-status icon, a price direction triangle and the last update time. A Level1PricingControl
 * is built around the current instrument and calls RenderLevel1 with each price update. Setting
 * Order resolves the order's symbol to an instrument, so an amend view and a plain instrument view
 * share the same path through Instrument, UpdateDefinition and UpdateTitle. The title text also
 * depends on an "HSOneClick" value read from the plugin configuration. Three context menu items
 * are added to and removed from a host menu, and they are enabled each time it opens.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.Common;
using L2.Business.Pricing;
using System.Drawing;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Launcher;
using L2.CommonControls.MiniInstrument.Panels;
using L2.CommonControls.MiniInstrument.PricingWrappers;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.MiniInstrument.Panels
{
    public class HSTitlePanel : L2.CommonControls.BorderControl, IDisplayPanel, IHasInstrument, IHasOrder, L2.CommonControls.MiniInstrument.ContextMenu.IToolStripSupport, IL2PluginConfigAccess, L2.GeneralFunctionLibrary.Launcher.IL2PluginConfig
    {
        private System.ComponentModel.IContainer components = null;
        private L2.Business.OrderManager.IOrder _Order = null;
        /// <summary>
        /// Holds the current instrument and feeds RenderLevel1; it is created before
        /// InitializeComponent and is disposed in Dispose whatever the disposing flag is.
        /// </summary>
        private Level1PricingControl Pricing;
        private DirectionTriangle Direction;
        private System.Windows.Forms.Label Definition;
        private System.Windows.Forms.PictureBox Status;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LastUpdateTime;
        private SectionControl Title;
        #region "CONTEXT_MENU_REFERENCES"
        private System.Windows.Forms.ToolStripMenuItem _context_menu_add_to_tickchart;
        private System.Windows.Forms.ToolStripMenuItem _context_menu_add_to_alert;
        private WatchListPro_ToolStripMenuItem _context_menu_add_to_wlp;
        private IL2LocalConfigRepositoryPluginHandle m_pluginConfig;

        /// <summary>
        /// Last "HSOneClick" value; it starts as null, which UpdateTitle treats like any other
        /// value that is not "LimitDay".
        /// </summary>
        private string _strOneClick;
        #endregion

        public HSTitlePanel()
        {
            // The callback may touch Direction, Status and LastUpdateTime, which exist only once
            // InitializeComponent has run.
            Pricing = new Level1PricingControl(this, new Level1PricingControl.L1PriceCallback(RenderLevel1));
            BorderRight = true;
            BorderLeft = true;
            SupressPaint = false;
            InitializeComponent();
            // The menu items are built here but only reach a menu through AddMenuItems.
            BuildTickChartItem();
            BuildAlertItem();
            BuildWLPItem();
        }

        private void BuildTickChartItem()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTitlePanel));
            this._context_menu_add_to_tickchart = new System.Windows.Forms.ToolStripMenuItem();
            this._context_menu_add_to_tickchart.Image = ((System.Drawing.Image)(resources.GetObject("_context_menu_add_to_tickchart.Image")));
            this._context_menu_add_to_tickchart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._context_menu_add_to_tickchart.ImageTransparentColor = System.Drawing.Color.White;
            this._context_menu_add_to_tickchart.Name = "_context_menu_add_to_tickchart";
            this._context_menu_add_to_tickchart.Size = new System.Drawing.Size(168, 22);
            this._context_menu_add_to_tickchart.Text = "&L2 Chart";
            this._context_menu_add_to_tickchart.Click += new System.EventHandler(this._context_menu_add_to_tickchart_Click);
        }

        /// <summary>
        /// Unlike the other two items, this one gets no Click handler here; Menu_Opening gives it
        /// the instrument and calls its UpdateMenuItems before each display.
        /// </summary>
        private void BuildWLPItem()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTitlePanel));
            this._context_menu_add_to_wlp = new WatchListPro_ToolStripMenuItem();
            this._context_menu_add_to_wlp.Image = ((System.Drawing.Image)(resources.GetObject("Watchlist Pro - Mini")));
            this._context_menu_add_to_wlp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._context_menu_add_to_wlp.ImageTransparentColor = System.Drawing.Color.White;
            this._context_menu_add_to_wlp.Name = "_context_menu_add_to_wlp";
            this._context_menu_add_to_wlp.Size = new System.Drawing.Size(168, 22);
            this._context_menu_add_to_wlp.Text = "Send to &Watchlist Pro";
        }

        private void BuildAlertItem()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTitlePanel));
            this._context_menu_add_to_alert = new System.Windows.Forms.ToolStripMenuItem();
            this._context_menu_add_to_alert.Image = ((System.Drawing.Image)(resources.GetObject("AlertsMini")));
            this._context_menu_add_to_alert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._context_menu_add_to_alert.ImageTransparentColor = System.Drawing.Color.White;
            this._context_menu_add_to_alert.Name = "_context_menu_add_to_alert";
            this._context_menu_add_to_alert.Size = new System.Drawing.Size(168, 22);
            this._context_menu_add_to_alert.Text = "&Alert";
            this._context_menu_add_to_alert.Click += new System.EventHandler(this._context_menu_add_to_alert_Click);
        }

        private void _context_menu_add_to_tickchart_Click(object sender, System.EventArgs e)
        {
            CommonCommands.ShowTickChart(this.Instrument);
        }

        private void _context_menu_add_to_alert_Click(object sender, System.EventArgs e)
        {
            CommonCommands.ShowAlert(this.Instrument);
        }

        /// <summary>
        /// Draws one Level 1 update; a null update resets the panel to an idle state rather than
        /// leaving stale values on screen.
        /// </summary>
        protected void RenderLevel1(IPriceUpdateL1 Update)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTitlePanel));
            if (Update != null)
            {
                // A NaN mid price feeds 0 to the triangle instead of attempting the decimal
                // conversion.
                if (double.IsNaN(Update.L1.MidPrice))
                {
                    Direction.NextValue = 0;
                }
                else
                {
                    Direction.NextValue = Update.L1.MidPrice.ToDecimal();
                }

                // Every status other than Open, including unknown ones, shows the closed icon.
                if (Update.L1.MarketStatus == MarketStatus.Open)
                {
                    Status.Image = ((System.Drawing.Image)(resources.GetObject("MarketOpen")));
                }
                else
                {
                    Status.Image = ((System.Drawing.Image)(resources.GetObject("MarketClosed")));
                }
                DateTime stamp;
                // An update time that does not parse leaves the previous time on screen; a parsed
                // value shows as 24-hour time, for example 14:05:09.
                if (DateTime.TryParse(Update.L1.UpdateTime, out stamp))
                {
                    LastUpdateTime.Text = stamp.ToString("HH:mm:ss");
                }
            } else
            {
                // Both the next and previous values are zeroed, so the next real price does not
                // count as a move from an old one.
                Direction.NextValue = 0.0M;
                Direction.PreviousValueReset = 0.0M;
                Status.Image = ((System.Drawing.Image)(resources.GetObject("MarketClosed")));
                LastUpdateTime.Text = "";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public L2.Business.InstrumentDefinitionClass Instrument
        {
            get
            {
                return Pricing.Instrument;
            }
            set
            {
                Pricing.Instrument = value;
                // Cross-thread sets are marshalled to the UI thread; before the handle exists the
                // label is written directly on the calling thread.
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

        private void UpdateDefinition()
        {
            // A null instrument clears the name, and the title is refreshed in both cases.
            if (Instrument != null)
            {
                Definition.Text = ((InstrumentDefinitionFields)Instrument).Name;
            }
            else
            {
                Definition.Text = "";
            }
            UpdateTitle();
        }

        public int PanelHeight
        {
            get { return this.Height; }
        }

        public System.Collections.IList PanelControls
        {
            get { return this.Controls; }
        }

        public PanelPositions Position
        {
            get { return PanelPositions.TitlePanel; }
        }

        #region IDisplayPanel create
        /// <summary>
        /// Must agree with CreateInstance: it accepts an InstrumentDefinitionHS, or a BaseOrder
        /// whose IsHS is true.
        /// </summary>
        internal static Boolean IsSupported(object o)
        {
            var definition = o as L2.Business.InstrumentDefinitionHS;
            if (definition != null)
            {
                return true;
            }
            var order = o as L2.Business.BaseOrder;
            if (order != null && order.IsHS)
            {
                return true;
            }
            return false;
        }

        internal static IDisplayPanel CreateInstance(Object o)
        {
            // The definition check comes first, so an object that is both kinds is shown as an
            // instrument, not as an order.
            var definition = o as L2.Business.InstrumentDefinitionHS;
            if (definition != null)
            {
                var panel = new HSTitlePanel();
                panel.Instrument = definition;
                return panel;
            }
            // Any IOrder is accepted here, while IsSupported also requires BaseOrder.IsHS.
            var order = o as L2.Business.OrderManager.IOrder;
            if (order != null)
            {
                var panel = new HSTitlePanel();
                panel.Order = order;
                return panel;
            }
            return null;
        }

        public void Update(Object o)
        {
            // Objects that are not instrument definitions are ignored, so an order cannot be
            // swapped in through this path.
            var definition = o as L2.Business.InstrumentDefinitionClass;
            if (definition != null)
            {
                Instrument = definition;
            }
        }
        #endregion

        #region IHasOrder
        public L2.Business.OrderManager.IOrder Order
        {
            get { return _Order; }
            set
            {
                // _Order must be set before Instrument, because the Instrument setter ends in
                // UpdateTitle, which reads Order to choose the amend title.
                _Order = value;
                if (Order != null)
                {
                    // Resolves the order's symbol into an instrument definition through the
                    // definition service, which Pricing then prices.
                    Instrument = new L2.Business.InstrumentDefinition_Handler(L2.Business.InstrumentDefinitionService.Instance).AddInstrument(Order.Symbol);
                }
                else
                {
                    Instrument = null;
                }
            }
        }
        #endregion

        #region "Context Menu Routines"

        /// <summary>
        /// Adds menu items to the given context menu
        /// </summary>
        /// <param name="menu"></param>
        public void AddMenuItems(ContextMenuStrip menu)
        {
            // Items that are null are skipped; layout is suspended so the three additions cause a
            // single relayout.
            menu.SuspendLayout();
            if (_context_menu_add_to_tickchart != null) menu.Items.Add(_context_menu_add_to_tickchart);
            if (_context_menu_add_to_alert != null) menu.Items.Add(_context_menu_add_to_alert);
            if (_context_menu_add_to_wlp != null) menu.Items.Add(_context_menu_add_to_wlp);
            menu.ResumeLayout(false);
            // Each call adds another Opening subscription, so this should be paired with
            // RemoveMenuItems before it is called again on the same menu.
            menu.Opening +=new System.ComponentModel.CancelEventHandler(Menu_Opening);
        }

        /// <summary>
        /// Re-evaluates the items each time the menu opens, so they follow the instrument at that
        /// moment rather than when they were added.
        /// </summary>
        void Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Instrument != null)
            {
                if (_context_menu_add_to_alert != null) _context_menu_add_to_alert.Enabled = true;
                if (_context_menu_add_to_tickchart != null)
                {
                    // Tick charts are enabled only when the instrument's AltInstrument is an OTC
                    // definition; alerts and the watchlist item only need an instrument.
                    L2.Business.InstrumentDefinitionOTC otc = Instrument.AltInstrument as L2.Business.InstrumentDefinitionOTC;
                    _context_menu_add_to_tickchart.Enabled = (otc != null);
                }
                if (_context_menu_add_to_wlp != null) {
                    _context_menu_add_to_wlp.Instrument = Instrument;
                    _context_menu_add_to_wlp.Enabled = true;
                    _context_menu_add_to_wlp.UpdateMenuItems();
                }
            }
            else
            {
                if (_context_menu_add_to_tickchart != null) _context_menu_add_to_tickchart.Enabled = false;
                if (_context_menu_add_to_alert != null) _context_menu_add_to_alert.Enabled = false;
                if (_context_menu_add_to_wlp != null) _context_menu_add_to_wlp.Enabled = false;
            }
        }

        /// <summary>
        /// Removes menu items from the given context menu
        /// </summary>
        /// <param name="menu"></param>
        public void RemoveMenuItems(ContextMenuStrip menu)
        {
            // A new delegate for the same method and target equals the one added, so this removes
            // the subscription made in AddMenuItems.
            menu.Opening -= new System.ComponentModel.CancelEventHandler(Menu_Opening);
            menu.SuspendLayout();
            if (_context_menu_add_to_tickchart != null) menu.Items.Remove(_context_menu_add_to_tickchart);
            if (_context_menu_add_to_alert != null) menu.Items.Remove(_context_menu_add_to_alert);
            if (_context_menu_add_to_wlp != null) menu.Items.Remove(_context_menu_add_to_wlp);
            menu.ResumeLayout(false);
        }
        #endregion


        public event EventHandler<MouseEventArgs> BeginMove;
        public event EventHandler<MouseEventArgs> UpdateMove;

        /// <summary>
        /// The Title control is passed as sender, so coordinates in e are relative to the title
        /// bar, not to the panel.
        /// </summary>
        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            // Ripping panel out, send the event up the chain
            if (BeginMove != null)
            {
                BeginMove(sender, e);
            }
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            // Panel being dragged, send the event up the chain
            if (UpdateMove != null)
            {
                UpdateMove(sender, e);
            }
        }

        public L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get
            {
                return m_pluginConfig;
            }
            set
            {
                // Setting null keeps the value but registers nothing; _strOneClick then keeps
                // whatever it held before.
                m_pluginConfig = value;

                // read in the config options if we have one
                if (m_pluginConfig != null)
                {
                    try
                    {
                        // Registers "HSOneClick" with an empty default and a change callback, then
                        // reads the current value at once so the title is right without waiting
                        // for a change.
                        ConfigurationOptions.AddConfigOption("HSOneClick", "", new L2.GeneralFunctionLibrary.Launcher.PluginConfigChangeEventDelegate(m_pluginConfig_ConfigChanged));
                        m_pluginConfig_ConfigChanged("HSOneClick", ConfigurationOptions.GetOption("HSOneClick"));
                    }
                    catch (Exception e)
                    {
                        // Failures are only logged, so the panel keeps working with its previous
                        // one-click value.
                        L2.GeneralFunctionLibrary.Logger.Logger.LogError("ConfigurationOptions error in HSTitlePanel " + e.Message);
                    }
                }
            }
        }

        private void SetTitle(string strOneClick)
        {
            // Repeated equal values cause no redraw; the value is kept even before the handle
            // exists.
            if (strOneClick != _strOneClick) 
            { 
                _strOneClick = strOneClick;
                if (this.IsHandleCreated)
                {
                    // Invoke makes the title change happen on the UI thread; if the handle does
                    // not exist yet, OnHandleCreated applies the stored value later.
                    this.Invoke(new MethodInvoker(UpdateTitle));
                }
            }
        }

        private void m_pluginConfig_ConfigChanged(string configOptionName, string configOptionValue)
        {
            if (configOptionName == "HSOneClick")
            {
                SetTitle(configOptionValue);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Applies whatever order and one-click value were set before the handle existed,
            // replacing the title text set in InitializeComponent.
            UpdateTitle();
        }

        /// <summary>
        /// An order always takes precedence and shows its DealID; otherwise only the exact value
        /// "LimitDay" selects the one-click title, and anything else, including null or empty,
        /// shows the centred title.
        /// </summary>
        private void UpdateTitle()
        {
            if (Order != null)
            {
                // TitleCenter and Title are both set in each branch so no text from the other mode
                // stays behind.
                Title.TitleCenter = "";
                Title.Title = "Lanvaren - Amend(" + Order.DealID + ")";
            }
            else
            {
                switch (_strOneClick)
                {
                    case "LimitDay":
                        Title.Title = "Lanvaren - Deal - One Click";
                        Title.TitleCenter = "";
                        break;
                    default:
                        Title.Title = "";
                        Title.TitleCenter = "Lanvaren";
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Stops the price callback from reaching controls that are being torn down.
            Pricing.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the child controls; Status starts with the closed-market icon until the first
        /// update, and the title text is replaced by UpdateTitle once the handle is created.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTitlePanel));
            this.Direction = new L2.CommonControls.DirectionTriangle();
            this.Definition = new System.Windows.Forms.Label();
            this.Status = new System.Windows.Forms.PictureBox();
            this.Title = new L2.CommonControls.SectionControl();
            this.label1 = new System.Windows.Forms.Label();
            this.LastUpdateTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Status)).BeginInit();
            this.SuspendLayout();
            // 
            // Direction
            // 
            this.Direction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Direction.BackColor = System.Drawing.Color.Black;
            this.Direction.Location = new System.Drawing.Point(175, 30);
            this.Direction.MaximumSize = new System.Drawing.Size(16, 16);
            this.Direction.MinimumSize = new System.Drawing.Size(16, 16);
            this.Direction.Name = "Direction";
            this.Direction.Size = new System.Drawing.Size(16, 16);
            this.Direction.TabIndex = 2;
            this.Direction.TimeFadeOut = ((uint)(500u));
            this.Direction.TimeHighlighted = ((uint)(300u));
            // 
            // Definition
            // 
            this.Definition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Definition.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Definition.ForeColor = System.Drawing.Color.White;
            this.Definition.Location = new System.Drawing.Point(25, 24);
            this.Definition.Name = "Definition";
            this.Definition.Size = new System.Drawing.Size(144, 28);
            this.Definition.TabIndex = 3;
            // 
            // Status
            // 
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.Image = ((System.Drawing.Image)(resources.GetObject("MarketClosed")));
            this.Status.Location = new System.Drawing.Point(3, 29);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(16, 16);
            this.Status.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Status.TabIndex = 4;
            this.Status.TabStop = false;
            // 
            // Title
            // 
            this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Title.BackColor = System.Drawing.Color.Black;
            this.Title.BorderColor = System.Drawing.Color.Gray;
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
            this.Title.Location = new System.Drawing.Point(0, 0);
            this.Title.Margin = new System.Windows.Forms.Padding(0);
            this.Title.Name = "Title";
            this.Title.ShowArrow = false;
            this.Title.Size = new System.Drawing.Size(255, 20);
            this.Title.TabIndex = 5;
            this.Title.Title = "";
            this.Title.TitleCenter = "Contract Exchange";
            this.Title.TitleCenterColor = System.Drawing.Color.White;
            this.Title.TitleColour = System.Drawing.Color.White;
            this.Title.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.Title.TitleImage = null;
            this.Title.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Title_MouseMove);
            this.Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(197, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "Updated";
            // 
            // LastUpdateTime
            // 
            this.LastUpdateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LastUpdateTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LastUpdateTime.ForeColor = System.Drawing.Color.White;
            this.LastUpdateTime.Location = new System.Drawing.Point(199, 38);
            this.LastUpdateTime.Name = "LastUpdateTime";
            this.LastUpdateTime.Size = new System.Drawing.Size(49, 14);
            this.LastUpdateTime.TabIndex = 6;
            this.LastUpdateTime.Text = "12:24:46";
            // 
            // HSTitlePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.Title);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.Definition);
            this.Controls.Add(this.Direction);
            this.Controls.Add(this.LastUpdateTime);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HSTitlePanel";
            this.Size = new System.Drawing.Size(255, 56);
            ((System.ComponentModel.ISupportInitialize)(this.Status)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
