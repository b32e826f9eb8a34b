/*
 * Hosts a launcher plugin window that builds an order for a chosen instrument and shows it in a
 * depth strip, deal ticket, positions panel, action panel and order report. The instrument search
 * is filtered through InstrumetHelperCls.IsDordaLixExchange, and each accepted symbol gets a fresh
 * order from L2OrderManager. That order is then pushed into every child control. An order assigned
 * before the window handle exists is parked in _cachedOrder and applied in OnLoad, so
 * CreatePluginParams can run before the form is shown. Section headers toggle panels, and the form
 * grows or shrinks its Height by the heights of what was shown or hidden. Placing an order
 * connects it to the report control first, then sends it.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.InstrumentDefinition.Core.Misc;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.GeneralFunctionLibrary;
using L2.Business.Instruments;
using L2.Business.OrderManager;
using L2.CommonControls.Algos.AlgoSectionControl;

#endregion

namespace L2.CommonControls.Dordalix {
    /// <summary>
    /// Registered with the launcher under the component name "DORDALIX", with a data ID built by
    /// GetMyDataID from the current symbol.
    /// </summary>
    public class DordalixForm : SnapableForm, IL2DotNetLauncherPlugin2 {
        private PluginParameters _parameters;
        private string _persistantObjectData;
        /// <summary>
        /// One-shot timer started in OnLoad. Its first tick clears TopMost, then disposes the timer
        /// and nulls this field, which is why LocalDispose checks for null.
        /// </summary>
        private Timer _onTopTimer = new Timer();
        private bool _disposed;
        private InstrumentDefinition_Handler _instrumentHandler;
        private string _uniqueId;
        /// <summary>
        /// _l2OrderFix is the order the controls show. _cachedOrder holds an order set before the
        /// handle exists; OnLoad applies it and never clears it.
        /// </summary>
        private L2Order_Fix _l2OrderFix;
        private L2Order_Fix _cachedOrder;

        private FlowLayoutPanel flowLayoutPanel1;
        private SectionControl sectionControl1;
        private InstrumentSearch instrumentSearch1;
        private DepthYellowStrip.DepthYellowStripFactory depthYellowStripFactory1;
        private SectionControl sectionControl2;
        private DealTicket.CommonTickets.DealTicketDordalix dealTicketDordalix;
        private SectionControl sectionControlMiniPos;
        private MiniPositions.MiniPositions miniPositions;
        private DealTicket.CommonTickets.ActionPanel actionPanel1;
        private OrderReportControl orderReportControl1;
        private IContainer components = null;

        public DordalixForm() {
            InitializeComponent();
        }

        public event EventHandler PluginClosed;
        /// <summary>
        /// Empty when no order is set, so the first non-empty symbol chosen always counts as a
        /// symbol change.
        /// </summary>
        private string Symbol
        {
            get
            {
                return this._l2OrderFix == null
                       ? string.Empty
                       : _l2OrderFix.Symbol;
            }
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            // Assigning the same reference does nothing. Before the handle exists, only the cache
            // changes and the getter still returns the old order; if this happens several times,
            // only the last one is applied in OnLoad.
            set
            {
                if (_l2OrderFix == value)
                    return;

                if (!IsHandleCreated)
                {
                    _cachedOrder = value;
                    return;
                }

                _l2OrderFix = value;
                PopulateControlsWithOrder();
            }
        }

        private void PopulateControlsWithOrder()
        {
            // Re-posts itself to the UI thread, so a call from another thread returns before any
            // control is updated.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)PopulateControlsWithOrder);
                return;
            }

            // An order without an instrument leaves the controls and title as they were, although
            // the setter has already stored it.
            if (this.L2OrderFix == null || this.L2OrderFix.Instrument == null)
            {
                return;
            }

            SuspendLayout();

            // Runs before the controls are filled, so the launcher's record and DataID follow the
            // new symbol even if a control setter throws.
            InformLauncherOfSymbolChange(this.L2OrderFix.Instrument);
            depthYellowStripFactory1.L2Order = this.L2OrderFix;
            this.depthYellowStripFactory1.Instrument = this.L2OrderFix.Instrument;
            dealTicketDordalix.L2OrderFix = this.L2OrderFix;
            this.instrumentSearch1.Instrument = this.L2OrderFix.Instrument;
            miniPositions.L2OrderFix = this.L2OrderFix;
            actionPanel1.L2OrderFix = this.L2OrderFix;
            SetFormTitle(true);
            ResumeLayout();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // The new window stays above other windows for about 1000 ms, until the timer tick
            // resets TopMost.
            this.TopMost = true;
            _onTopTimer.Interval = 1000;
            _onTopTimer.Tick += (sender, ev) => {
                this.TopMost = false;
                _onTopTimer.Stop();
                _onTopTimer.Dispose();
                _onTopTimer = null;
            };
            _onTopTimer.Start();

            instrumentSearch1.AlwaysShowIcon = true;
            this.instrumentSearch1.OnInstrumentChanged += InstrumentSearch1_OnInstrumentChanged;
            this.instrumentSearch1.InstrumentFilterDelegate =
                instr => InstrumetHelperCls.IsDordaLixExchange(instr.SymSfx);
            // The handle exists by now, so this assignment goes through to
            // PopulateControlsWithOrder instead of caching again.
            if (this._cachedOrder != null) {
                this.L2OrderFix = this._cachedOrder;
            }

        }

        private L2Order_Fix GenerateL2Order(InstrumentDefinitionClass instrument) {
            // The as cast yields null when NewOrder returns any other type, and
            // PopulateControlsWithOrder then skips the update.
            return L2OrderManager.GetInstance(false).NewOrder(instrument) as L2Order_OTC;
        }

        private void InstrumentSearch1_OnInstrumentChanged(InstrumentDefinitionClass instrument) {
            if (instrument == null || string.IsNullOrEmpty(instrument.Symbol)) return;
            // Reselecting the current symbol does nothing. For a new symbol, a Dordalix window
            // already open on it gets focus instead, and this window keeps its own order.
            bool isSymbolChange = instrument.Symbol != Symbol;
            // Example: picking ABC looks for a DORDALIX component whose data ID is "Dordalix-ABC",
            // the same form DataID takes for that symbol.
            bool shouldLaunchChild = isSymbolChange && !L2Application.SetFocusToExistingComponent("DORDALIX", GetMyDataID(instrument.Symbol));
            if (shouldLaunchChild) {
                this.L2OrderFix = GenerateL2Order(instrument);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PersistantObjectData
        {
            get { return _persistantObjectData; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PluginParameters PluginParam
        {
            // Write-only. The value is stored but not read anywhere in this form.
            set { _parameters = value; }
        }

        private InstrumentDefinition_Handler InstrumentHandler
        {
            get
            {
                // Created on first use, so the update handler is subscribed exactly once per form.
                if (_instrumentHandler == null)
                {
                    _instrumentHandler = new InstrumentDefinition_Handler(L2.Business.InstrumentDefinitionService.Instance);
                    _instrumentHandler.InstrumentUpdateEvent +=
                        InstrumentUpdateEvent;
                }
                return _instrumentHandler;
            }
        }

        #region IL2DotNetLauncherPlugin Members

        /// <summary>
        /// Only an instrument, an InstrumentDefinitionEx or a string sets the persisted data and
        /// the cached order. Any other object leaves both unchanged, and the returned parameters
        /// never depend on obj.
        /// </summary>
        public PluginParameters CreatePluginParams(object obj, string additionalParameters)
        {
            PluginParameters param = new PluginParameters(additionalParameters);
            if (obj is InstrumentDefinitionClass)
            {
                _persistantObjectData = obj.ToString();
                _cachedOrder = GenerateL2Order(obj as InstrumentDefinitionClass);
            }
            if (obj is InstrumentDefinitionEx)
            {
                _persistantObjectData = obj.ToString();
                InstrumentDefinitionEx ex = obj as InstrumentDefinitionEx;
                _cachedOrder = GenerateL2Order(ex.Instrument);
            }
            else if (obj is string)
            {
                _persistantObjectData = obj.ToString();
                // A bare symbol is registered with the handler. When InstrumentUpdateEvent later
                // delivers its definition, the order is built again and the symbol removed.
                InstrumentDefinitionClass instrument = InstrumentHandler.AddInstrument(obj as string);
                _cachedOrder = GenerateL2Order(instrument);
            }

            return param;
        }

        /// <summary>
        /// Lets the report control follow the order's state; ActionPanel1_PlaceOrderEvent calls
        /// this before sending.
        /// </summary>
        internal void ConnectOrder(L2Order_Fix l2OrderFix) {
            orderReportControl1.ConnectOrder(l2OrderFix);
        }

        public void UpdateParams(object obj) { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataID
        {
            // Example: after XYZ is persisted this gives "Dordalix-XYZ". When nothing is
            // persisted, the null formats as empty and gives "Dordalix-".
            get { return GetMyDataID(_persistantObjectData); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RestoreLocationAfterShutdown
        {
            get { return true; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RestoreSizeAfterShutdown
        {
            get { return false; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RepositionAllowed
        {
            get { return true; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string IL2DotNetLauncherPlugin.UniqueID
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        Point IL2DotNetLauncherPlugin.Location
        {
            get { return Location; }
        }


        #endregion

        private void CancelOrderEventHandler()
        {
            dealTicketDordalix.Reset();
        }

        /// <summary>
        /// _persistantObjectData is set first so that the DataID passed to the launcher already
        /// carries the new symbol.
        /// </summary>
        private void InformLauncherOfSymbolChange(InstrumentDefinitionClass instrument) {
            if (instrument == null) return;
            this._persistantObjectData = instrument.Symbol;
            L2Application.UpdateComponentLaunchDetails("DORDALIX", DataID, instrument.Symbol);
        }

        /// <summary>
        /// Rebuilds the order from the delivered definition, then stops tracking that symbol in the
        /// handler.
        /// </summary>
        private void InstrumentUpdateEvent(IUpdate update)
        {
            InstrumentDefinitionUpdate instrumnetUpdate = update as InstrumentDefinitionUpdate;
            if (instrumnetUpdate != null)
            {
                this.L2OrderFix = this.GenerateL2Order(instrumnetUpdate.Instrument);
                InstrumentHandler.RemoveInstrument(instrumnetUpdate.Instrument.Symbol);
            }

        }

        private void SetFormTitle(bool isPhysical) {
            // The title falls back to empty when the order, its instrument or the instrument name
            // is missing.
            this.Text = (this.L2OrderFix != null && this.L2OrderFix.Instrument != null && this.L2OrderFix.Instrument.Name != null) ? this.L2OrderFix.Instrument.Name : string.Empty;
        }

        private static string GetMyDataID(string index) {
            return string.Format("Dordalix-{0}", index);
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);

            // Raised on every FormClosing, after the base handlers have run.
            if (PluginClosed != null) PluginClosed(this, new EventArgs());
        }

        private void SectionControlDealTicket_ExpansionChanged(object sender, SectionClickedEventArgs e) {
            // Deferred with BeginInvoke so the toggle runs after the section control finishes its
            // click. Positions visibility is read before it is forced off so its height can be
            // subtracted. Example with the designer sizes: collapsing with positions open changes
            // Height by -(209+35+20+100) = -364. Expanding changes it by +(209+35+20) = +264,
            // because the positions header returns but its panel stays hidden.
            BeginInvoke((MethodInvoker)
                        delegate {
                            bool miniPosWasVisible = miniPositions.Visible;
                            dealTicketDordalix.Visible = !dealTicketDordalix.Visible;
                            actionPanel1.Visible = !actionPanel1.Visible;
                            if (e.Expanded)
                            {
                                sectionControlMiniPos.Visible = true;
                                miniPositions.Visible = false;
                            }
                            else
                            {
                                sectionControlMiniPos.Visible =
                                    miniPositions.Visible = false;
                            }
                            int expandedSign = dealTicketDordalix.Visible ? 1 : -1;
                            Height += (dealTicketDordalix.Height + actionPanel1.Height + sectionControlMiniPos.Height + (miniPosWasVisible ? miniPositions.Height : 0)) * expandedSign;
                        });
        }



        private void SectionControlMiniPos_ExpansionChanged(object sender, SectionClickedEventArgs e) {
            BeginInvoke((MethodInvoker)
                        delegate {
                            // Toggles the positions panel and moves Height by its height, 100 with
                            // the designer size, in the same direction.
                            miniPositions.Visible = !miniPositions.Visible;
                            int expandedSign = miniPositions.Visible ? 1 : -1;
                            Height += miniPositions.Height * expandedSign;
                        });

        }

        private void OrderReportControl1_Resize( object sender, EventArgs e ) {
            BeginInvoke((MethodInvoker)
                        delegate {
                            // Runs on every resize of the report control. It adds or removes the
                            // report panel height plus 10, depending on whether the section is
                            // contracted.
                            int expandSign = orderReportControl1.ExpandState == SectionControl.State.Contracted ? -1 : 1;
                            Height += (orderReportControl1.ReportPanelHeight + 10) * expandSign;
                        } );
        }

        /// <summary>
        /// The header's reset button clears the ticket, as CancelOrderEventHandler does for the
        /// action panel's cancel.
        /// </summary>
        private void SectionControl2_ResetClicked(object sender, EventArgs e)
        {
            dealTicketDordalix.Reset();
        }

        private void LocalDispose() {
            // The flag makes repeated Dispose calls run this only once. The timer is only disabled
            // here, since its tick may already have disposed it and nulled the field.
            if (!_disposed) {
                _disposed = true;
                if (_onTopTimer != null) {
                    _onTopTimer.Enabled = false;
                }
            }
        }

        public void HandleValidationChanged(bool isValid)
        {
            this.actionPanel1.HandleValidationChanged(isValid);
        }

        /// <summary>
        /// Connecting before sending lets the report control see the order from its first update.
        /// Any exception is logged and shown in a message box instead of reaching the action panel.
        /// </summary>
        private void ActionPanel1_PlaceOrderEvent() {
            try {
                ConnectOrder(L2OrderFix);
                L2OrderFix.PlaceOrderWithOptionalOrderId( null );
            } catch (Exception ex) {
                GeneralFunctionLibrary.Logger.Logger.LogError("Error sending order: " + ex.ToString());
                MessageBox.Show("Error sending order: " + ex.Message);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LocalDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The flow panel stacks children top to bottom without wrapping and resizes itself to fit,
        /// so a hidden child leaves no gap. The form's own Height is adjusted separately by the
        /// expansion handlers. The positions panel starts hidden under a contracted header, which
        /// matches the sign logic in those handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.sectionControl1 = new SectionControl();
            this.instrumentSearch1 = new InstrumentSearch();
            this.depthYellowStripFactory1 = new DepthYellowStrip.DepthYellowStripFactory();
            this.sectionControl2 = new SectionControl();
            this.dealTicketDordalix = new DealTicket.CommonTickets.DealTicketDordalix();
            this.sectionControl1 = new SectionControl();
            this.sectionControlMiniPos = new SectionControl();
            this.miniPositions = new MiniPositions.MiniPositions();
            this.actionPanel1 = new DealTicket.CommonTickets.ActionPanel(this.dealTicketDordalix);
            this.orderReportControl1 = new OrderReportControl();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.sectionControl1);
            this.flowLayoutPanel1.Controls.Add(this.instrumentSearch1);
            this.flowLayoutPanel1.Controls.Add(this.depthYellowStripFactory1);
            this.flowLayoutPanel1.Controls.Add(this.sectionControl2);
            this.flowLayoutPanel1.Controls.Add(this.miniPositions);
            this.flowLayoutPanel1.Controls.Add(this.dealTicketDordalix);
            this.flowLayoutPanel1.Controls.Add(this.sectionControlMiniPos);
            this.flowLayoutPanel1.Controls.Add(this.miniPositions);
            this.flowLayoutPanel1.Controls.Add(this.actionPanel1);
            this.flowLayoutPanel1.Controls.Add(this.orderReportControl1);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(424, 542);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // sectionControl1
            // 
            this.sectionControl1.BackColor = Color.Black;
            this.sectionControl1.BorderColor = Color.FromArgb(70, 70, 77);
            this.sectionControl1.BordersToPaint = BaseControl.EBorders.ALL;
            this.sectionControl1.BorderThickness = 1U;
            this.sectionControl1.ColourOfBottomHalf = Color.FromArgb(38, 38, 41);
            this.sectionControl1.ColourOfTopHalfBottomGradient = Color.FromArgb(78, 78, 78);
            this.sectionControl1.ColourOfTopHalfTopGradient = Color.FromArgb(55, 55, 63);
            this.sectionControl1.ExpandState = SectionControl.State.Contracted;
            this.sectionControl1.ExpansionAllowed = true;
            this.sectionControl1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sectionControl1.ForeColor = Color.White;
            this.sectionControl1.HighlightEnabled = false;
            this.sectionControl1.InstitutionalMode = true;
            this.sectionControl1.Location = new Point(0, 0);
            this.sectionControl1.Margin = new Padding(0);
            this.sectionControl1.Name = "sectionControl1";
            this.sectionControl1.ResetButtonVisible = false;
            this.sectionControl1.ShowArrow = false;
            this.sectionControl1.Size = new Size(421, 20);
            this.sectionControl1.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.sectionControl1.TabIndex = 1;
            this.sectionControl1.Title = "";
            this.sectionControl1.TitleCenter = "";
            this.sectionControl1.TitleCenterColor = Color.White;
            this.sectionControl1.TitleColour = Color.White;
            this.sectionControl1.TitleFont = new Font("Arial", 8.75F, FontStyle.Bold);
            this.sectionControl1.TitleImage = null;
            this.sectionControl1.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // instrumentSearch1
            // 
            this.instrumentSearch1.AlwaysShowIcon = true;
            this.instrumentSearch1.BackColor = Color.Black;
            this.instrumentSearch1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.instrumentSearch1.HideSymbol = false;
            this.instrumentSearch1.IconVisible = true;
            this.instrumentSearch1.Location = new Point(3, 40);
            this.instrumentSearch1.Margin = new Padding(3, 20, 3, 3);
            this.instrumentSearch1.Name = "instrumentSearch1";
            this.instrumentSearch1.Padding = new Padding(1);
            this.instrumentSearch1.SearchFont = null;
            this.instrumentSearch1.Size = new Size(418, 35);
            this.instrumentSearch1.ShowFullLabel = true;
            this.instrumentSearch1.TabIndex = 2;
            // 
            // depthYellowStripFactory1
            // 
            this.depthYellowStripFactory1.AmendControl = null;
            this.depthYellowStripFactory1.ArrowVisible = false;
            this.depthYellowStripFactory1.BackColor = Color.Red;
            this.depthYellowStripFactory1.ForeColor = Color.Black;
            this.depthYellowStripFactory1.Location = new Point(1, 80);
            this.depthYellowStripFactory1.Margin = new Padding(1, 2, 0, 2);
            this.depthYellowStripFactory1.Name = "depthYellowStripFactory1";
            this.depthYellowStripFactory1.Size = new Size(419, 37);
            this.depthYellowStripFactory1.TabIndex = 3;
            // 
            // sectionControl2
            // 
            this.sectionControl2.BackColor = Color.Black;
            this.sectionControl2.BorderColor = Color.FromArgb(70, 70, 77);
            this.sectionControl2.BordersToPaint = BaseControl.EBorders.ALL;
            this.sectionControl2.BorderThickness = 1U;
            this.sectionControl2.ColourOfBottomHalf = Color.FromArgb(38, 38, 41);
            this.sectionControl2.ColourOfTopHalfBottomGradient = Color.FromArgb(78, 78, 78);
            this.sectionControl2.ColourOfTopHalfTopGradient = Color.FromArgb(55, 55, 63);
            this.sectionControl2.ExpandState = SectionControl.State.Expanded;
            this.sectionControl2.ExpansionAllowed = true;
            this.sectionControl2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sectionControl2.ForeColor = Color.White;
            this.sectionControl2.HighlightEnabled = true;
            this.sectionControl2.InstitutionalMode = true;
            this.sectionControl2.Location = new Point(0, 119);
            this.sectionControl2.Margin = new Padding(0);
            this.sectionControl2.Name = "sectionControl2";
            this.sectionControl2.ResetClicked += new EventHandler(this.SectionControl2_ResetClicked);
            this.sectionControl2.ResetButtonVisible = true;
            this.sectionControl2.ShowArrow = true;
            this.sectionControl2.Size = new Size(421, 20);
            this.sectionControl2.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.sectionControl2.TabIndex = 5;
            this.sectionControl2.Title = "Deal Ticket";
            this.sectionControl2.TitleCenter = "";
            this.sectionControl2.TitleCenterColor = Color.White;
            this.sectionControl2.TitleColour = Color.White;
            this.sectionControl2.TitleFont = new Font("Arial", 8.75F, FontStyle.Bold);
            this.sectionControl2.TitleImage = null;
            this.sectionControl2.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.sectionControl2.ExpansionChanged += new SectionClickedDelegate(this.SectionControlDealTicket_ExpansionChanged);
            // 
            // dealTicketDordalix
            // 
            this.dealTicketDordalix.BackColor = Color.Black;
            this.dealTicketDordalix.L2OrderFix = null;
            this.dealTicketDordalix.Location = new Point(0, 142);
            this.dealTicketDordalix.Name = "dealTicketDordalix";
            this.dealTicketDordalix.Size = new Size(400, 209);
            this.dealTicketDordalix.TabIndex = 6;
            // 
            // sectionControlMiniPos
            // 
            this.sectionControlMiniPos.BackColor = Color.Black;
            this.sectionControlMiniPos.BorderColor = Color.Gray;
            this.sectionControlMiniPos.BordersToPaint = BaseControl.EBorders.ALL;
            this.sectionControlMiniPos.BorderThickness = 0U;
            this.sectionControlMiniPos.ColourOfBottomHalf = Color.FromArgb(34, 34, 34);
            this.sectionControlMiniPos.ColourOfTopHalfBottomGradient = Color.FromArgb(78, 78, 78);
            this.sectionControlMiniPos.ColourOfTopHalfTopGradient = Color.FromArgb(34, 34, 34);
            this.sectionControlMiniPos.ExpandState = SectionControl.State.Contracted;
            this.sectionControlMiniPos.ExpansionAllowed = true;
            this.sectionControlMiniPos.ExpansionChanged += new SectionClickedDelegate(this.SectionControlMiniPos_ExpansionChanged);
            this.sectionControlMiniPos.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlMiniPos.ForeColor = Color.White;
            this.sectionControlMiniPos.HighlightEnabled = true;
            this.sectionControlMiniPos.InstitutionalMode = true;
            this.sectionControlMiniPos.Location = new Point(0, 161);
            this.sectionControlMiniPos.Margin = new Padding(0);
            this.sectionControlMiniPos.Name = "sectionControlMiniPos";
            this.sectionControlMiniPos.ResetButtonVisible = false;
            this.sectionControlMiniPos.ShowArrow = true;
            this.sectionControlMiniPos.Size = new Size(421, 20);
            this.sectionControlMiniPos.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.sectionControlMiniPos.TabIndex = 7;
            this.sectionControlMiniPos.Title = "Positions";
            this.sectionControlMiniPos.TitleCenter = "";
            this.sectionControlMiniPos.TitleCenterColor = Color.White;
            this.sectionControlMiniPos.TitleColour = Color.White;
            this.sectionControlMiniPos.TitleFont = new Font("Arial", 8.75F, FontStyle.Bold);
            this.sectionControlMiniPos.TitleImage = null;
            this.sectionControlMiniPos.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // miniPositions
            // 
            this.miniPositions.BackColor = Color.Black;
            this.miniPositions.Location = new Point(0, 182);
            this.miniPositions.Margin = new Padding(0);
            this.miniPositions.Name = "miniPositions";
            this.miniPositions.Size = new Size(403, 100);
            this.miniPositions.TabIndex = 8;
            this.miniPositions.Visible = false;
            // 
            // actionPanel1
            // 
            this.actionPanel1.BackColor = Color.Transparent;
            this.actionPanel1.BackColor2 = Color.Black;
            this.actionPanel1.CancelOrderEvent += new MethodInvoker(this.CancelOrderEventHandler);
            this.actionPanel1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.actionPanel1.ForeColor = Color.White;
            this.actionPanel1.IsInstrumentAccountInCompatible = false;
            this.actionPanel1.IsProfileInvalid = false;
            this.actionPanel1.IsVolumeInvalid = false;
            this.actionPanel1.Location = new Point(0, 191);
            this.actionPanel1.Margin = new Padding(0);
            this.actionPanel1.MinimumSize = new Size(403, 35);
            this.actionPanel1.Name = "actionPanel1";
            this.actionPanel1.PlaceOrderEvent += new MethodInvoker(this.ActionPanel1_PlaceOrderEvent);
            this.actionPanel1.Size = new Size(403, 35);
            this.actionPanel1.TabIndex = 9;
            // 
            // orderReportControl1
            // 
            this.orderReportControl1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.orderReportControl1.isOTC = true;
            this.orderReportControl1.Location = new Point(0, 354);
            this.orderReportControl1.Margin = new Padding(0);
            this.orderReportControl1.MinimumSize = new Size(0, 22);
            this.orderReportControl1.Name = "orderReportControl1";
            this.orderReportControl1.OrderState = default(L2.Business.OrderManager.Orders.EOrderState);
            this.orderReportControl1.SectionControl.InstitutionalMode = true;
            this.orderReportControl1.Size = new Size(420, 20);
            this.orderReportControl1.TabIndex = 10;
            this.orderReportControl1.Resize += new EventHandler(this.OrderReportControl1_Resize);
            // 
            // DordalixForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(420, 421);
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DordalixForm";
            this.Padding = new Padding(1, 1, 1, 0);
            this.Text = "DordalixForm";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
