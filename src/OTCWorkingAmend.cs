/*
 * Hosts an OTC deal ticket in a launcher-managed window for working on an existing OTC order. The
 * launcher first hands the order to CreatePluginParams, which keeps it. On Load, the order's
 * instrument goes into the price strip, summary panel and search box, and the order is connected
 * to the order report control. For amends, the ticket's price selector is seeded with the order's
 * limit or stop price. The window is forced TopMost for about a second by a one-shot timer, and on
 * closing, when a PluginClosed handler is attached, the order is disconnected and that handler is
 * raised.
 */
using System;
using System.Windows.Forms;
using L2.CommonControls.DepthYellowStrip;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using L2.Business.OrderManager;
using L2.Business;

namespace L2.CommonControls
{
    public class OTCWorkingAmend : SnapableForm, IL2DotNetLauncherPlugin2
    {
        #region IL2 Dotnet Launcher Methods/Propertys
        // string that uniquely identifies this instance
        private string _uniqueId;
        /// <summary>
        /// Set only by CreatePluginParams; Load and DataID read the order from here.
        /// </summary>
        private L2Order _l2Order;
        private DepthYellowStripFactory touchStripControl;
        private SectionControl sectionControlTitle;
        private SectionControl sectionControlDealTicket;
        private PanelWithBorder panelSummary;
        private SummaryPanel summaryPanelPrices;
        private InstrumentSearch instrumentSearch1;
        private PanelWithBorder panelDealTicket;
        private L2.CommonControls.DealTicket.CommonTickets.DealTicketHostOTC otcDealTicket1;
        private OrderReportControl orderReportControl;
        /// <summary>
        /// One-shot timer that clears TopMost about a second after Load; it stops itself on its
        /// first handled tick.
        /// </summary>
        private readonly System.Windows.Forms.Timer _topMostTimer = new System.Windows.Forms.Timer();
        private System.ComponentModel.IContainer components = null;
        public event EventHandler PluginClosed;

        // sets and retrieves the unique identifier for this instance
        string IL2DotNetLauncherPlugin.UniqueID
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        System.Drawing.Point IL2DotNetLauncherPlugin.Location
        {
            get { return Location; }
        }

        public string PersistantObjectData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Parameters pushed by the launcher are discarded; the order arrives only through
        /// CreatePluginParams.
        /// </summary>
        public PluginParameters PluginParam { set { } }

        /// <summary>
        /// Anything that is not an L2Order_OTC, including null, throws instead of leaving the
        /// window without an order. The additional parameters string is passed unchanged into the
        /// returned PluginParameters.
        /// </summary>
        public PluginParameters CreatePluginParams(object obj, string additionalParameters)
        {
            L2Order_OTC order = obj as L2Order_OTC;
            if (order != null)
                _l2Order = order;
            else
                throw new NullReferenceException("Could not create OTCWorkingAmend: unknown startup parameter");
            return new PluginParameters(additionalParameters);
        }

        public void UpdateParams(Object obj)
        {
        }

        public string DataID
        {
            get
            {
                // Reads the order stored by CreatePluginParams through an L2Order_Fix cast; for a
                // deal ID of 1234 the result is "OTCWorkingAmend 1234".
                var fix = _l2Order as L2Order_Fix;
                string data = "OTCWorkingAmend " + fix.BaseOrder.DealID;
                return data;
            }
        }
        /// <summary>
        /// This indicates whetehr or not the window should store its last location / size upon shutdown.
        /// In the case of OTC working amend we do not want to do this as they should always come up in teh
        /// same place.
        /// </summary>
        public bool RestoreLocationAfterShutdown { get { return false; } }
        public bool RestoreSizeAfterShutdown { get { return false; } }

        public bool RepositionAllowed => true;

        #endregion
        public OTCWorkingAmend()
        {
            // InitializeComponent has to run first because it creates otcDealTicket1, whose cancel
            // event then closes the form.
            InitializeComponent();
            otcDealTicket1.CancelOrderEvent += CancelOrderEventHandler;
        }

        private void CancelOrderEventHandler()
        {
            Close();
        }

        private void OTCWorkingAmendLoad(object sender, EventArgs e)
        {
            // The ticket gets the report control before any order work, because the lines below
            // reach the report through otcDealTicket1.OrderReportCtrl.
            otcDealTicket1.OrderReportCtrl = orderReportControl;
            if (_l2Order != null)
            {
                if (_l2Order.Instrument != null)
                {
                    // The chained assignment gives the touch strip and the summary panel the same
                    // instrument.
                    touchStripControl.Instrument = summaryPanelPrices.Instrument = _l2Order.Instrument;
                    instrumentSearch1.Instrument = _l2Order.Instrument;
                    Text = _l2Order.Instrument.Symbol;

                    // Subscribed only when an order with an instrument is present, so the form
                    // height follows report expansion only in that case.
                    orderReportControl.Resize += ActiveOrderReportSectionCtrl1Resize;

                    var l2OrderFix = ((_l2Order as L2Order_OTC));
                    // Computed before the ticket receives the order; for amends this call also
                    // sets the price selector, which is set again below after the order swap.
                    double workingOrderPrice = GetWorkingOrderPrice(l2OrderFix);

                    // Disconnect whatever order the ticket held before replacing it, then connect
                    // the new one, so the report control follows the current order.
                    otcDealTicket1.OrderReportCtrl.DisconnectOrder(otcDealTicket1.L2OrderFix);
                    otcDealTicket1.L2OrderFix = l2OrderFix;
                    otcDealTicket1.OrderReportCtrl.ConnectOrder(otcDealTicket1.L2OrderFix);
                    if(l2OrderFix != null && (l2OrderFix.IsAmend))
                    {
                        // This property reassigns all limit/stop/tif values in the ticket with a new
                        // snapshot of data.
                        otcDealTicket1.OTCPriceSelector.Value = workingOrderPrice;
                    }
                }
            }
            // Runs whether or not an order was supplied.
            instrumentSearch1.Active = false;

            // Intended behavior is to ensure working amends appear TopMost
            // TopMost must be removed afterward so other components can perform as intended
            TopMost = true;
            _topMostTimer.Tick += TopMostTimerTick;
            // Interval is in milliseconds, so TopMost lasts roughly one second.
            _topMostTimer.Interval = 1000;
            _topMostTimer.Start();
        }

        /// <summary>
        /// Get pricing to use when displaying Order details
        /// </summary>
        /// <returns>Working order limit price or stop price</returns>
        private double GetWorkingOrderPrice(L2Order_Fix l2OrderFix)
        {
            // Stays 0.0 when the order is null, is not an amend, or has a type with neither a
            // limit nor a stop price. Limit is tested first, so a type exposing both yields the
            // limit price. The chosen price is also written straight into the ticket's price
            // selector.
            double workingPrice = 0.0;
            if (l2OrderFix != null && l2OrderFix.IsAmend)
            {
                if(l2OrderFix.Type is IOrderType_LimitPrice)
                {
                    var limitPriceOrder = l2OrderFix.Type as IOrderType_LimitPrice;
                    var limitPrice = limitPriceOrder.LimitPrice;
                    otcDealTicket1.OTCPriceSelector.Value = workingPrice = limitPrice;
                }
                else if(l2OrderFix.Type is IOrderType_StopPrice)
                {
                    var stopPriceOrder = l2OrderFix.Type as IOrderType_StopPrice;
                    var stopPrice = stopPriceOrder.StopPrice;
                    otcDealTicket1.OTCPriceSelector.Value = workingPrice = stopPrice;
                }
            }
            return workingPrice;
        }

        /// <summary>
        /// Runs on every resize of the report: Contracted subtracts ExpansionSize from the form
        /// height and any other state adds it. With ExpansionSize 100, a form 500 high goes to 400
        /// on contract.
        /// </summary>
        private void ActiveOrderReportSectionCtrl1Resize(object sender, EventArgs e)
        {
            // order report ctrl removed
            if(orderReportControl.ExpandState == SectionControl.State.Contracted)
                Height -= orderReportControl.ExpansionSize;
            else
                Height += orderReportControl.ExpansionSize;
        }

        private void TopMostTimerTick(object sender, EventArgs e)
        { 
            // BeginInvoke needs a window handle, so ticks before the handle exists are skipped and
            // the timer keeps running until one does.
            if (!this.IsHandleCreated) return;
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // Stopping on the first handled tick makes the TopMost period one-shot.
                TopMost = false; _topMostTimer.Stop();

            }));
        }

        private void OTCWorkingAmendFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Both the disconnect and the notification happen only when something has subscribed
            // to PluginClosed.
            if (PluginClosed != null)
            {
                // Disconnect order from OrderReportControl
                if (orderReportControl != null && otcDealTicket1 !=null)
                    orderReportControl.DisconnectOrder(otcDealTicket1.L2OrderFix);

                PluginClosed(sender, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// All controls dock Top, and WinForms docks the last-added control first, so the Add calls
        /// at the end stack from top to bottom: title, summary, touch strip, deal ticket header,
        /// deal ticket panel, order report.
        /// </summary>
        private void InitializeComponent()
        {
            this.touchStripControl = new L2.CommonControls.DepthYellowStrip.DepthYellowStripFactory();
            this.sectionControlTitle = new L2.CommonControls.SectionControl();
            this.sectionControlDealTicket = new L2.CommonControls.SectionControl();
            this.panelSummary = new L2.CommonControls.PanelWithBorder();
            this.summaryPanelPrices = new L2.CommonControls.SummaryPanel();
            this.instrumentSearch1 = new L2.CommonControls.InstrumentSearch();
            this.panelDealTicket = new L2.CommonControls.PanelWithBorder();
            this.otcDealTicket1 = new L2.CommonControls.DealTicket.CommonTickets.DealTicketHostOTC();
            this.orderReportControl = new L2.CommonControls.OrderReportControl();
            this.panelSummary.SuspendLayout();
            this.panelDealTicket.SuspendLayout();
            this.SuspendLayout();
            // 
            // touchStripControl
            // 
            this.touchStripControl.AmendControl = null;
            this.touchStripControl.ArrowVisible = false;
            this.touchStripControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.touchStripControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.touchStripControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.touchStripControl.Location = new System.Drawing.Point(1, 86);
            this.touchStripControl.Name = "touchStripControl";
            this.touchStripControl.Size = new System.Drawing.Size(408, 35);
            this.touchStripControl.TabIndex = 3;
            // 
            // sectionControlTitle
            // 
            this.sectionControlTitle.BackColor = System.Drawing.Color.Black;
            this.sectionControlTitle.BorderColor = System.Drawing.Color.Gray;
            this.sectionControlTitle.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
            this.sectionControlTitle.BorderThickness = ((uint)(1u));
            this.sectionControlTitle.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlTitle.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.sectionControlTitle.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionControlTitle.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
            this.sectionControlTitle.ExpansionAllowed = true;
            this.sectionControlTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlTitle.ForeColor = System.Drawing.Color.White;
            this.sectionControlTitle.HighlightEnabled = false;
            this.sectionControlTitle.Location = new System.Drawing.Point(1, 1);
            this.sectionControlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControlTitle.Name = "sectionControlTitle";
            this.sectionControlTitle.ResetButtonVisible = false;
            this.sectionControlTitle.ShowArrow = false;
            this.sectionControlTitle.Size = new System.Drawing.Size(408, 20);
            this.sectionControlTitle.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
            this.sectionControlTitle.TabIndex = 1;
            this.sectionControlTitle.Title = "";
            this.sectionControlTitle.TitleCenter = "";
            this.sectionControlTitle.TitleCenterColor = System.Drawing.Color.White;
            this.sectionControlTitle.TitleColour = System.Drawing.Color.White;
            this.sectionControlTitle.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.sectionControlTitle.TitleImage = null;
            this.sectionControlTitle.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // sectionControlDealTicket
            // 
            this.sectionControlDealTicket.BackColor = System.Drawing.Color.Black;
            this.sectionControlDealTicket.BorderColor = System.Drawing.Color.Gray;
            this.sectionControlDealTicket.BordersToPaint = L2.CommonControls.BaseControl.EBorders.TOP_AND_LEFT_AND_RIGHT;
            this.sectionControlDealTicket.BorderThickness = ((uint)(1u));
            this.sectionControlDealTicket.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlDealTicket.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.sectionControlDealTicket.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlDealTicket.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionControlDealTicket.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
            this.sectionControlDealTicket.ExpansionAllowed = true;
            this.sectionControlDealTicket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlDealTicket.ForeColor = System.Drawing.Color.White;
            this.sectionControlDealTicket.HighlightEnabled = false;
            this.sectionControlDealTicket.Location = new System.Drawing.Point(1, 121);
            this.sectionControlDealTicket.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControlDealTicket.Name = "sectionControlDealTicket";
            this.sectionControlDealTicket.ResetButtonVisible = false;
            this.sectionControlDealTicket.ShowArrow = false;
            this.sectionControlDealTicket.Size = new System.Drawing.Size(408, 20);
            this.sectionControlDealTicket.SpecificBordersToPaint = ((L2.CommonControls.BaseControl.EBordersSpecific)(((L2.CommonControls.BaseControl.EBordersSpecific.TOP | L2.CommonControls.BaseControl.EBordersSpecific.LEFT) 
            | L2.CommonControls.BaseControl.EBordersSpecific.RIGHT)));
            this.sectionControlDealTicket.TabIndex = 4;
            this.sectionControlDealTicket.Title = "Deal Ticket";
            this.sectionControlDealTicket.TitleCenter = "";
            this.sectionControlDealTicket.TitleCenterColor = System.Drawing.Color.White;
            this.sectionControlDealTicket.TitleColour = System.Drawing.Color.White;
            this.sectionControlDealTicket.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.sectionControlDealTicket.TitleImage = null;
            this.sectionControlDealTicket.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // panelSummary
            // 
            this.panelSummary.BackColor = System.Drawing.Color.Black;
            this.panelSummary.BorderColor = System.Drawing.Color.Gray;
            this.panelSummary.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.SIDES_AND_BOTTOM;
            this.panelSummary.BorderThickness = ((uint)(1u));
            this.panelSummary.Controls.Add(this.summaryPanelPrices);
            this.panelSummary.Controls.Add(this.instrumentSearch1);
            this.panelSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSummary.GradientBackground = false;
            this.panelSummary.Location = new System.Drawing.Point(1, 21);
            this.panelSummary.Margin = new System.Windows.Forms.Padding(0);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new System.Drawing.Size(408, 65);
            this.panelSummary.TabIndex = 2;
            // 
            // summaryPanelPrices
            // 
            this.summaryPanelPrices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.summaryPanelPrices.BackColor = System.Drawing.Color.Black;
            this.summaryPanelPrices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.summaryPanelPrices.ForeColor = System.Drawing.Color.White;
            this.summaryPanelPrices.Instrument = null;
            this.summaryPanelPrices.Location = new System.Drawing.Point(174, 2);
            this.summaryPanelPrices.Name = "summaryPanelPrices";
            this.summaryPanelPrices.Size = new System.Drawing.Size(232, 59);
            this.summaryPanelPrices.TabIndex = 4;
            // 
            // instrumentSearch1
            // 
            this.instrumentSearch1.AlwaysShowIcon = false;
            this.instrumentSearch1.BackColor = System.Drawing.Color.Black;
            this.instrumentSearch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instrumentSearch1.HideSymbol = false;
            this.instrumentSearch1.IconVisible = true;
            this.instrumentSearch1.Location = new System.Drawing.Point(3, 19);
            this.instrumentSearch1.Name = "instrumentSearch1";
            this.instrumentSearch1.Padding = new System.Windows.Forms.Padding(1);
            this.instrumentSearch1.SearchFont = null;
            this.instrumentSearch1.Size = new System.Drawing.Size(171, 26);
            this.instrumentSearch1.TabIndex = 3;
            // 
            // panelDealTicket
            // 
            this.panelDealTicket.AutoSize = true;
            this.panelDealTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDealTicket.BackColor = System.Drawing.Color.Black;
            this.panelDealTicket.BorderColor = System.Drawing.Color.Gray;
            this.panelDealTicket.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelDealTicket.BorderThickness = ((uint)(1u));
            this.panelDealTicket.Controls.Add(this.otcDealTicket1);
            this.panelDealTicket.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDealTicket.GradientBackground = false;
            this.panelDealTicket.Location = new System.Drawing.Point(1, 141);
            this.panelDealTicket.Margin = new System.Windows.Forms.Padding(0);
            this.panelDealTicket.Name = "panelDealTicket";
            this.panelDealTicket.Padding = new System.Windows.Forms.Padding(1);
            this.panelDealTicket.Size = new System.Drawing.Size(408, 272);
            this.panelDealTicket.TabIndex = 6;
            // 
            // otcDealTicket1
            // 
            this.otcDealTicket1.AutomaticOrderProcessing = true;
            this.otcDealTicket1.AutoSize = true;
            this.otcDealTicket1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.otcDealTicket1.BackColor = System.Drawing.Color.Black;
            this.otcDealTicket1.Dock = System.Windows.Forms.DockStyle.Top;
            this.otcDealTicket1.ExposureHedge = null;
            this.otcDealTicket1.ForeColor = System.Drawing.Color.White;
            this.otcDealTicket1.Location = new System.Drawing.Point(1, 1);
            this.otcDealTicket1.Margin = new System.Windows.Forms.Padding(0);
            this.otcDealTicket1.Name = "otcDealTicket1";
            this.otcDealTicket1.Padding = new System.Windows.Forms.Padding(1, 1, 0, 1);
            this.otcDealTicket1.PropogateExpansionChange = true;
            this.otcDealTicket1.Size = new System.Drawing.Size(406, 270);
            this.otcDealTicket1.TabIndex = 5;
            // 
            // orderReportControl
            // 
            this.orderReportControl.BackColor = System.Drawing.Color.Black;
            this.orderReportControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderReportControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderReportControl.ForeColor = System.Drawing.Color.White;
            this.orderReportControl.isOTC = false;
            this.orderReportControl.Location = new System.Drawing.Point(1, 413);
            this.orderReportControl.Margin = new System.Windows.Forms.Padding(1);
            this.orderReportControl.MinimumSize = new System.Drawing.Size(0, 22);
            this.orderReportControl.Name = "orderReportControl";
            this.orderReportControl.OrderState = default(L2.Business.OrderManager.Orders.EOrderState);
            this.orderReportControl.Size = new System.Drawing.Size(408, 22);
            this.orderReportControl.TabIndex = 10;
            // 
            // OTCWorkingAmend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(410, 464);
            this.Controls.Add(this.orderReportControl);
            this.Controls.Add(this.panelDealTicket);
            this.Controls.Add(this.sectionControlDealTicket);
            this.Controls.Add(this.touchStripControl);
            this.Controls.Add(this.panelSummary);
            this.Controls.Add(this.sectionControlTitle);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "OTCWorkingAmend";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OTCWorkingAmendFormClosing);
            this.Load += new System.EventHandler(this.OTCWorkingAmendLoad);
            this.panelSummary.ResumeLayout(false);
            this.panelDealTicket.ResumeLayout(false);
            this.panelDealTicket.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
