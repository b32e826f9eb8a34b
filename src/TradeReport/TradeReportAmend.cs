/*
 * TradeReport Amend Window
 *
 * which is different from NEW trade report
 * this trade report handles amending of an order
 *
 */

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using L2.Business.InstrumentDefinition;
using L2.Business;
using L2.GeneralFunctionLibrary.Translator;
using L2.GeneralFunctionLibrary;
using L2.Business.Instruments;
using L2.GeneralFunctionLibrary.EnumTypes;
using System.Globalization;
using L2.GeneralFunctionLibrary.Launcher;
using L2.Business.Rest.Comms;
using Syncfusion.Windows.Forms;
using L2.Business.AccountManagement;
using L2.Business.OrderManager.Orders;
using L2.CommonControls.Properties;
using L2.CommonControls.Algos.AlgoSectionControl;

namespace L2.CommonControls.TradeReport
{
	/// <summary>
	/// Amend window for an existing order. Designer-built child controls are sized, wired and
	/// unwired by this class. Each instrument set through Instrument is published to the child
	/// controls, and the launcher hands over the order through CreatePluginParams.
	/// </summary>
	public class TradeReportAmend :
        SnapableForm,
        IL2DotNetLauncherPlugin2
	{
        /// <summary>
        /// Signature of InstrumentChanged. The constructor subscribes PublishInstrument to it, so
        /// setting Instrument is what pushes an instrument into the ticket, headers, yellow strip
        /// and context menu.
        /// </summary>
        public delegate void InstrumentChangedHandler(InstrumentDefinitionClass instr);
        public event InstrumentChangedHandler InstrumentChanged;

        private InstrumentDefinitionClass _instrument = null;
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            // The launcher hears of the symbol only when the value differs. The event below fires
            // on every set, even for the same instrument, so publishing, and the ticket reset
            // inside it, repeat each time.
            set
            {
                if (value != _instrument)
                    InformLauncherOfSymbolChange(value);
                _instrument = value;
                InstrumentChanged(value);
            }
        }

        /// <summary>
        /// Holds the DefaultAccount option. It is registered in InitGlobalConfig, shared with
        /// infoHeader and summaryPnl, and handed to the launcher through ConfigurationOptions.
        /// </summary>
        private IL2LocalConfigRepositoryPluginHandle m_pluginConfigOptions = new PluginConfigOptions();
        private bool _firstActivation = true;
        /// <summary>
        /// The order handed in by the launcher, kept by SetPluginParameterOrder.
        /// </summary>
        private L2Order _l2Order = null;
        private object[] _objectsPassedIn;
        /// <summary>
        /// Written only by UpdateDefaultAccount, which replaces empty or unknown names with the
        /// master account. It seeds the context menu and gives account-less orders an account in
        /// tradeReportCtrl_OrderChanged.
        /// </summary>
        private string m_defaultAccount;
        private ToolStripMenuItem AlwaysOnTopTSI;

        /// <summary>
        /// Copied from the ticket in SetupInternalExternal, and forced to true when an order is
        /// passed in through SetPluginParameterOrder.
        /// </summary>
        private bool _internalUser = false;

        Translator translator = Translator.Instance;
        private string _uniqueID;

        private PanelWithBorder panel1;

        SectionControlInformation infoHeader;
        OrderReportControl orderReportControl;
        YellowStripControl yellowStripCtrl;
        SectionControl tradeReportSectionCtrl;

        L2TradingContextMenuBase l2ContextMenu1;
        private TradeReportAmendControl tradeReportCtrl;
        private SectionControl sectionControlMiniPositions;
        private PanelWithBorder panelWithBorderSearchEtc;
        private Label instrumentLabel;
        private SummaryPanel summaryPnl;
        private MiniPositions.MiniPositions miniPositions1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer's
        /// controls. InitGlobalConfig needs infoHeader and summaryPnl to exist. SetupControls sizes
        /// the form from the ticket before any handlers are attached.
        /// </summary>
        public TradeReportAmend()
        {
            InitializeComponent();
            SetupInternalExternal();
            InitGlobalConfig();

            SetupControls();
            SetupEventHandlers();
        }

        /// <summary>
        /// base.OnLoad raises Load, so TradeReport_Load applies the default account before titles
        /// are translated. The positions section then starts collapsed until PositionsLoaded
        /// expands it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PerformTranslations();
            DoMiniPosExpansionChange(false);
        }

        private void PerformTranslations()
        {
            // The form and section titles share the resource title. PublishInstrument later
            // replaces the form's Text with the translated name plus the symbol.
            this.Text = tradeReportSectionCtrl.Title = Resources.TRAmendTitle;
            orderReportControl.SectionControl.Title = "  " + translator.GetWord("TradeReport_OrderReport");
        }

        /// <summary>
        /// For internal users the positions panel and its header are hidden and disabled. While
        /// disabled, both expansion handlers below do nothing, because each checks
        /// miniPositions1.Enabled first.
        /// </summary>
        private void SetupInternalExternal()
        {
            _internalUser = tradeReportCtrl.IsInternalUser;
            if (_internalUser)
            {
                miniPositions1.Visible = sectionControlMiniPositions.Visible = miniPositions1.Enabled = sectionControlMiniPositions.Enabled = false;
            }
        }


        /// <summary>
        /// Returns when there is no managed entry assembly, so no account lookup or option
        /// registration happens in that case. The same guard appears before the other launcher and
        /// account calls.
        /// </summary>
        private void InitGlobalConfig()
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // Registers DefaultAccount with the master account as its default value and
            // UpdateDefaultAccount as the callback for changes.
            m_pluginConfigOptions.AddConfigOption("DefaultAccount", AccountManager.Instance.MasterAccount.Account, UpdateDefaultAccount);

            // Hard coded configurations for the tradereport window.
            // These me placed within the controls that control their display, hence we pass the ConfigOptions to them.
            infoHeader.PluginOptions = m_pluginConfigOptions;
            summaryPnl.PluginOptions = m_pluginConfigOptions;
        }

        private void SetupControls()
        {
            // The form grows by the ticket's own height plus 10, and the ticket takes that height.
            // For example, with MyHeight 200 the ticket goes from its designer height of 10 to
            // 210, and the form grows by 210.
            Size = new Size(Width, Height + tradeReportCtrl.InternalControl.MyHeight+10);
            tradeReportCtrl.Size = new Size(tradeReportCtrl.Width, tradeReportCtrl.InternalControl.MyHeight+10);
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono scales the ticket's controls past the room given above, which hid its
                // buttons: the form and the ticket grow by what the controls need beyond it.
                Size beyond = ((Control)tradeReportCtrl.InternalControl).PreferredSize - tradeReportCtrl.Size;
                // Negative parts are clamped to zero, so the form never shrinks here. For example,
                // a preferred size of 400x250 against 407x210 gives a difference of (-7, 40),
                // which is clamped to (0, 40), so the height grows by 40.
                beyond = new Size(Math.Max(0, beyond.Width), Math.Max(0, beyond.Height));
                Size += beyond;
                tradeReportCtrl.Height += beyond.Height;
            }

            Icon = Resources.L2ApplicationIcon;

            // The trade report header is fixed and cannot be collapsed.
            tradeReportSectionCtrl.ExpansionAllowed = false;

            orderReportControl.SectionControl.SpecificBordersToPaint = BaseControl.EBordersSpecific.TOP;
     
            
            // Installs a disabled placeholder menu until an instrument is known. The overload
            // taking an instrument replaces it once the handle exists.
            ContextMenuSetup();

            sectionControlMiniPositions.BordersToPaint = BaseControl.EBorders.TOP;
        }

        private void SetupEventHandlers()
        {
            // The Instrument setter raises this event directly, so this subscription is what
            // routes each instrument to the child controls. OnHandleDestroyed removes it again.
            InstrumentChanged += PublishInstrument;
            tradeReportCtrl.OrderChanged += tradeReportCtrl_OrderChanged;

            KeyPress += KeyPressHandler; // key press handling

            //If the order report control is resized
            //the the status reports window should be minimised (hide it). 

            orderReportControl.SizeChanged += OrderReportControl_SizeChanged;

            //The key handler processing has to be added to the child controls that
            //dont have the 'keypreview' variable set to true
            foreach (Control crtl in Controls)
            {
                // Only direct children of the form and of the ticket are wired here, not deeper
                // descendants. OnHandleDestroyed unwires the same two sets.
                crtl.KeyPress += KeyPressHandler;
            }
            foreach (Control crtl in tradeReportCtrl.Controls)
            {
                crtl.KeyPress += KeyPressHandler;
            }
            

            // The handler marshals to the UI thread with BeginInvoke, which needs a created
            // handle, hence its IsHandleCreated check.
            miniPositions1.PositionsLoaded += miniPositions1_PositionsLoaded;

            DoMiniPosExpansionChange(false);
        }

        private void miniPositions1_PositionsLoaded(object sender, EventArgs e)
        {
            if (!IsHandleCreated) return;

            this.BeginInvoke((MethodInvoker)(() =>
            {
                DoMiniPosExpansionChange(true);
            }));
        }

        private void TradeReport_Load(object sender, EventArgs e)
        {
            // Re-applies the stored account now that the handle exists, so the ticket and context
            // menu receive it. A null or unknown value falls back to the master account.
            UpdateDefaultAccount("DefaultAccount", m_defaultAccount);
        }

        private void TradeReport_Activated(object sender, EventArgs e)
        {
            if (_firstActivation)
            {
                _firstActivation = false;
            }
        }

        protected void KeyPressHandler(object sender, KeyPressEventArgs e)
        {
            Control keyPressedControl = (Control) sender;
        }


        #region event handlers
        public void OnInstrumentChanged(InstrumentDefinitionClass instr)
        {
            // Going through the setter means the launcher notification and the publishing both
            // happen.
            Instrument = instr;
        }       

        public void UpdateDefaultAccount(string optionName, string newValue)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // For example, "" or a name that is neither an account nor a profile becomes the
            // master account's name.
            if (string.IsNullOrEmpty(newValue) || (!AccountManager.Instance.HasAccount(newValue) &&
                !ProfileManager.Instance.HasProfile(newValue)))
            {
                newValue = AccountManager.Instance.MasterAccount.Account;
            }

            // Stored before the handle check, so a value arriving before the window is shown is
            // kept and applied again from TradeReport_Load.
            m_defaultAccount = newValue;

            if (!IsHandleCreated) return;

            tradeReportCtrl.InternalControl.DefaultAccount = newValue;

            // l2ContextMenu1 is read when the queued delegate runs, so it reaches whichever menu
            // is current then. It is skipped when OnHandleDestroyed has already nulled the field.
            this.BeginInvoke((MethodInvoker)(() =>
            {

                L2TradingContextMenuBase context = l2ContextMenu1;
                if (context != null) context.DefaultAccountToUse = newValue;
            }));
        }

        #endregion

        #region supporting methods

        public void PublishInstrument(InstrumentDefinitionClass instr)
        {
            // instr must not be null, since its Symbol is read below.
            tradeReportCtrl.Instrument = instr;
            infoHeader.Instrument = instr;
            summaryPnl.Instrument = instr;
            yellowStripCtrl.Instrument = instr;
            Text = String.Format(translator.GetWord("TradeReport_Name") + " ({0})", instr.Symbol);

            // Rebuilds the menu for this instrument. Before the handle exists this call returns
            // without changes.
            ContextMenuSetup(instr);

            // clear trade report exposures and publish new prices
            tradeReportCtrl.Nullify();
            tradeReportCtrl.SetupPrices();

            // enable trade repo panel as now valid
            foreach (Control ctrl in panel1.Controls)
                ctrl.Enabled = true;
        }

        private void yellowStripCtrl_OnDoubleClicked(string price, string vol, TradeDirection direction)
        {
            // Values are copied only when both strings are non-empty and the side is neither
            // Unknown nor Cross. The price is parsed with the current culture. AllowThousands lets
            // a size such as "1,500" parse as 1500 where the comma is the group separator.
            if ((price != "") &&
                (vol != "") &&
                (direction != TradeDirection.Unknown) &&
                (direction != TradeDirection.Cross))
            {
                tradeReportCtrl.OrderPrice = double.Parse(price);
                tradeReportCtrl.OrderSize = int.Parse(vol, NumberStyles.AllowThousands);
                tradeReportCtrl.OrderSide = direction;
            }
        }

        private void tradeReportCtrl_OrderChanged()
        {
            // The same L2OrderFix is disconnected in OnHandleDestroyed.
            orderReportControl.ConnectOrder(tradeReportCtrl.L2OrderFix);
            // An order without an account (a booked report keeps its own) is tied to the current
            // default account, then passed to the positions panel.
            if (tradeReportCtrl.L2OrderFix.AccountProfile == null)
                tradeReportCtrl.L2OrderFix.AccountProfile = AccountManager.Instance.GetAccount(m_defaultAccount);
            miniPositions1.L2OrderFix = tradeReportCtrl.L2OrderFix;
        }

        private void TradeReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passes the closing event's sender through so the launcher learns this plugin closed.
            if (PluginClosed != null)
                PluginClosed(sender, new EventArgs());
        }

        #region CUT & PASTE

        private System.Windows.Forms.Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            // A zero handle means nothing in this thread has focus, so null is returned.
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private bool FocusedControlIsTypeable()
        {
            Control cnt = GetFocusedControl();

            // True for a focused TextBox, ComboBox or account selector.
            if (cnt != null)
                return (cnt is TextBox || cnt is ComboBox || cnt is DealTicket.OrderAccountSelector) == true;
            // Also true when no .NET control has focus. The method returns false only when a known
            // non-typeable .NET control holds focus.
            return true;
        }

        #endregion

        public bool EquitiesOnlyFilter(SymbolSearchResultElement instr)
        {
            if (instr.IsEquity)
                return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Strips the unwanted items, appends Always on Top and Close between separators, then
        /// attaches the menu to both the form and the ticket.
        /// </summary>
        private void ContextMenuAttach(L2TradingContextMenuBase L2Context)
        {
            //remove some of the content from the minimum context menu
            L2Context.RemoveL2Item(L2ContextMenuItemIDs.ReutersNews);
            L2Context.RemoveL2Item(L2ContextMenuItemIDs.ReutersFund);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.DisableConfirmations);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.ProfileManager);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.LadderDealing);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.SingleStockMode);
            
            //add an always on top menu item
            AlwaysOnTopTSI = new ToolStripMenuItem("Always on Top", null, (s, e) =>
            {
                // TopMost and the check mark both start false and are flipped together, so they
                // stay in step.
                TopMost = !TopMost;
                AlwaysOnTopTSI.Checked = !AlwaysOnTopTSI.Checked;
            });
            ToolStripMenuItem closeTSI = new ToolStripMenuItem("Close", null, (s, e) =>
            {
                Close();
            });
            L2Context.Items.Add(new ToolStripSeparator());
            L2Context.Items.Add(AlwaysOnTopTSI);
            L2Context.Items.Add(new ToolStripSeparator());
            L2Context.Items.Add(closeTSI);

            ContextMenuStrip = L2Context;
            tradeReportCtrl.ContextMenuStrip = L2Context;
        }

        private void ContextMenuSetup(InstrumentDefinitionClass instr)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;
            if (!IsHandleCreated) return;

            // The old menu is disposed before being replaced, so only one menu is live at a time.
            if (l2ContextMenu1 != null)
                l2ContextMenu1.Dispose();

            l2ContextMenu1 = L2TradingContextMenuBase.GetContextMenuForInstrument(instr, true);
            l2ContextMenu1.OnDefaultAccountChanged += TradeReport_OnDefaultAccountChanged;
            // Seeds the menu with the stored account unless it is the empty string.
            if (m_defaultAccount != "")
                l2ContextMenu1.DefaultAccountToUse = m_defaultAccount;
            l2ContextMenu1.Symbols.Add(instr.Symbol);

            ContextMenuAttach(l2ContextMenu1);
        }

        private void ContextMenuSetup()
        {
            if (l2ContextMenu1 != null) l2ContextMenu1.Dispose();

            // A plain, disabled menu, used before any instrument is known.
            l2ContextMenu1 = new L2TradingContextMenuBase();
            l2ContextMenu1.Enabled = false;

            ContextMenuAttach(l2ContextMenu1);
        }

        /// <summary>
        /// Undoes everything SetupEventHandlers wired and disposes the menu. The field is set to
        /// null so queued UpdateDefaultAccount callbacks skip it.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (l2ContextMenu1 != null)
            {
                l2ContextMenu1.Dispose();
                l2ContextMenu1 = null;
            }

            orderReportControl.DisconnectOrder(tradeReportCtrl.L2OrderFix);
            
            InstrumentChanged -= PublishInstrument;
            tradeReportCtrl.OrderChanged -= tradeReportCtrl_OrderChanged;


            KeyPress -= KeyPressHandler; // key press handling

            orderReportControl.SizeChanged -= OrderReportControl_SizeChanged;

            //The key handler processing has to be added to the child controls that
            //dont have the 'keypreview' variable set to true
            foreach (Control crtl in Controls)
            {
                crtl.KeyPress -= KeyPressHandler;
            }
            foreach (Control crtl in tradeReportCtrl.Controls)
            {
                crtl.KeyPress -= KeyPressHandler;
            }

            miniPositions1.PositionsLoaded -= miniPositions1_PositionsLoaded;
        }

        private void OrderReportControl_SizeChanged(object sender, EventArgs e)
        {
            // Any resize of the order report control hides its report.
            orderReportControl.HideReport();
        }

        private void TradeReport_OnDefaultAccountChanged(string param)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // Writes a default account chosen from the menu back to the DefaultAccount option
            // through the launcher.
            m_pluginConfigOptions.InformLauncherOfConfigChange("DefaultAccount", param);
        }

        #region IL2DotNetLauncherPlugin Members

        private L2.GeneralFunctionLibrary.PluginParameters _parameters = null;

        public string PersistantObjectData
        {
            get {
                // Nothing is stored for layout persistence.
                return string.Empty;
            }
        }

        public PluginParameters PluginParam
        {
            set { _parameters = value; }
        }

        public PluginParameters CreatePluginParams(object obj, string additionalParameters)
        {
            // Only an object array with exactly one element is taken as an order. Any other shape
            // is ignored, while additionalParameters is still returned wrapped.
            _objectsPassedIn = obj as object[];

            if (_objectsPassedIn != null)
            {
                if (_objectsPassedIn.Length == 1)
                {
                    // The element is cast with as and used directly, so it must be an L2Order_Fix.
                    SetPluginParameterOrder(_objectsPassedIn[0] as L2Order_Fix);
                }
            }

            return new PluginParameters(additionalParameters);
        }

        private void SetPluginParameterOrder(L2Order_Fix order)
        {
            _internalUser = true; //Caller didnt specify internal, so assume yes.
            // The ticket's IsTradeReport comes from merging and validating the order against the
            // trade capture REST service.
            tradeReportCtrl.IsTradeReport = order.TryMergeDataSourceAndValidate(TradeReportServiceFactory.CreateTradeCaptureRestService());
            _l2Order = order;
            // Instrument is set before L2OrderFix, so PublishInstrument's Nullify and SetupPrices
            // run before the ticket receives the order.
            Instrument = _l2Order.Instrument;
            instrumentLabel.Text = _l2Order.Instrument.Name;
            tradeReportCtrl.L2OrderFix = order;
        }

        public void UpdateParams(object obj)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;
            if (!IsHandleCreated) return;

            // Setting TopMost on and then off brings the window to the front without leaving it
            // pinned.
            TopMost = true;
            TopMost = false;
        }
        /// <summary>
        /// Used by the Launcher to be aware of who plugin are closed
        /// </summary>
        public event EventHandler PluginClosed;

        string IL2DotNetLauncherPlugin.UniqueID
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }

        public string DataID
        {
            // A constant, also sent with each symbol change in InformLauncherOfSymbolChange.
            get { return "TradeReport-0"; }
        }

        public bool RestoreLocationAfterShutdown
        {
            get { return true; }
        }

        public bool RestoreSizeAfterShutdown
        {
            // Size is not restored, because SetupControls computes it from the ticket.
            get { return false; }
        }
        public bool RepositionAllowed
        {
            get { return true; }
        }

        private void InformLauncherOfSymbolChange(InstrumentDefinitionClass def)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;
            // A null instrument leaves the launcher's record unchanged.
            if (def != null)
            {
                L2Application.UpdateComponentLaunchDetails("TRADEREPORTAMEND", DataID, def.Symbol); // Ensure the layout manager knows what symbol this plugin is using.
            }
        }

        Point IL2DotNetLauncherPlugin.Location
        {
            get { return Location; }
        }

        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return m_pluginConfigOptions; }
        }
        #endregion

        private void SectionControlMiniPositions_ExpansionChanged(object sender, SectionClickedEventArgs clickedEvent)
        {
            if (miniPositions1.Enabled)
            {
                miniPositions1.Visible = (sectionControlMiniPositions.ExpandState == SectionControl.State.Expanded);
                sectionControlMiniPositions.BordersToPaint = (sectionControlMiniPositions.ExpandState == SectionControl.State.Contracted ?
                    BaseControl.EBorders.TOP : BaseControl.EBorders.TOP_AND_BOTTOM);

                // With the designer's panel height of 121, the form grows by 129 on expand and
                // shrinks by 129 on collapse.
                Height = Height + ((miniPositions1.Height + 8) * (miniPositions1.Visible ? 1 : -1)); //The +8 brings us closer to 'nice' pixel value
            }
        }

        /// <summary>
        /// true asks for Expanded and false for Contracted. It returns early when the section is
        /// already in that state, so ExpandState is written only on a real change.
        /// </summary>
        private void DoMiniPosExpansionChange(bool e)
        {
            if (miniPositions1.Enabled)
            {
                if ((e && sectionControlMiniPositions.ExpandState == SectionControl.State.Expanded) ||
                    (!e && sectionControlMiniPositions.ExpandState == SectionControl.State.Contracted))
                    return;
                sectionControlMiniPositions.ExpandState = e ? SectionControl.State.Expanded : SectionControl.State.Contracted;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Top-docked controls stack in reverse order of adding, so infoHeader, which is added
        /// last, sits at y=1. Below it come the search panel (21), yellow strip (80), trade report
        /// header (113), ticket (133), positions header (143) and positions (163), with the order
        /// report docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new PanelWithBorder();
            this.miniPositions1 = new MiniPositions.MiniPositions();
            this.orderReportControl = new OrderReportControl();
            this.sectionControlMiniPositions = new SectionControl();
            this.tradeReportCtrl = new TradeReportAmendControl();
            this.tradeReportSectionCtrl = new SectionControl();
            this.yellowStripCtrl = new YellowStripControl();
            this.panelWithBorderSearchEtc = new PanelWithBorder();
            this.summaryPnl = new SummaryPanel();
            this.instrumentLabel = new System.Windows.Forms.Label();
            this.infoHeader = new SectionControlInformation();
            this.l2ContextMenu1 = new L2TradingContextMenuBase();
            this.panel1.SuspendLayout();
            this.panelWithBorderSearchEtc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BorderColor = System.Drawing.Color.Gray;
            this.panel1.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panel1.BorderThickness = 1u;
            this.panel1.Controls.Add(this.miniPositions1);
            this.panel1.Controls.Add(this.orderReportControl);
            this.panel1.Controls.Add(this.sectionControlMiniPositions);
            this.panel1.Controls.Add(this.tradeReportCtrl);
            this.panel1.Controls.Add(this.tradeReportSectionCtrl);
            this.panel1.Controls.Add(this.yellowStripCtrl);
            this.panel1.Controls.Add(this.panelWithBorderSearchEtc);
            this.panel1.Controls.Add(this.infoHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.GradientBackground = false;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(409, 316);
            this.panel1.TabIndex = 10002;
            // 
            // miniPositions1
            // 
            this.miniPositions1.BackColor = System.Drawing.Color.Black;
            this.miniPositions1.Dock = System.Windows.Forms.DockStyle.Top;
            this.miniPositions1.L2OrderFix = null;
            this.miniPositions1.Location = new System.Drawing.Point(1, 163);
            this.miniPositions1.Name = "miniPositions1";
            this.miniPositions1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.miniPositions1.Size = new System.Drawing.Size(407, 121);
            this.miniPositions1.TabIndex = 10003;
            // 
            // orderReportControl
            // 
            this.orderReportControl.BackColor = System.Drawing.Color.Black;
            this.orderReportControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.orderReportControl.Enabled = false;
            this.orderReportControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderReportControl.ForeColor = System.Drawing.Color.White;
            this.orderReportControl.isOTC = false;
            this.orderReportControl.Location = new System.Drawing.Point(1, 283);
            this.orderReportControl.Margin = new System.Windows.Forms.Padding(0);
            this.orderReportControl.MinimumSize = new System.Drawing.Size(0, 22);
            this.orderReportControl.Name = "orderReportControl";
            this.orderReportControl.OrderState = default(EOrderState);
            this.orderReportControl.Size = new System.Drawing.Size(407, 22);
            this.orderReportControl.TabIndex = 10001;
            this.orderReportControl.TabStop = false;
            // 
            // sectionControlMiniPositions
            // 
            this.sectionControlMiniPositions.BackColor = System.Drawing.Color.Black;
            this.sectionControlMiniPositions.BorderColor = System.Drawing.Color.Gray;
            this.sectionControlMiniPositions.BordersToPaint = BaseControl.EBorders.ALL;
            this.sectionControlMiniPositions.BorderThickness = 1u;
            this.sectionControlMiniPositions.ColourOfBottomHalf = System.Drawing.Color.FromArgb(34, 34, 34);
            this.sectionControlMiniPositions.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(78, 78, 78);
            this.sectionControlMiniPositions.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(34, 34, 34);
            this.sectionControlMiniPositions.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionControlMiniPositions.ExpandState = SectionControl.State.Expanded;
            this.sectionControlMiniPositions.ExpansionAllowed = true;
            this.sectionControlMiniPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlMiniPositions.ForeColor = System.Drawing.Color.White;
            this.sectionControlMiniPositions.HighlightEnabled = true;
            this.sectionControlMiniPositions.Location = new System.Drawing.Point(1, 143);
            this.sectionControlMiniPositions.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControlMiniPositions.Name = "sectionControlMiniPositions";
            this.sectionControlMiniPositions.ResetButtonVisible = false;
            this.sectionControlMiniPositions.ShowArrow = true;
            this.sectionControlMiniPositions.Size = new System.Drawing.Size(407, 20);
            this.sectionControlMiniPositions.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.sectionControlMiniPositions.TabIndex = 10002;
            this.sectionControlMiniPositions.Title = "Open Positions";
            this.sectionControlMiniPositions.TitleCenter = "";
            this.sectionControlMiniPositions.TitleCenterColor = System.Drawing.Color.White;
            this.sectionControlMiniPositions.TitleColour = System.Drawing.Color.White;
            this.sectionControlMiniPositions.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.sectionControlMiniPositions.TitleImage = null;
            this.sectionControlMiniPositions.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.sectionControlMiniPositions.ExpansionChanged += new SectionClickedDelegate(this.SectionControlMiniPositions_ExpansionChanged);
            // 
            // tradeReportCtrl
            // 
            this.tradeReportCtrl.BackColor = System.Drawing.Color.Black;
            this.tradeReportCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tradeReportCtrl.Enabled = false;
            this.tradeReportCtrl.Instrument = null;
            this.tradeReportCtrl.Location = new System.Drawing.Point(1, 133);
            this.tradeReportCtrl.Name = "tradeReportCtrl";
            this.tradeReportCtrl.OrderPrice = 0D;
            this.tradeReportCtrl.OrderSide = TradeDirection.Unknown;
            this.tradeReportCtrl.OrderSize = 0;
            this.tradeReportCtrl.Size = new System.Drawing.Size(407, 10);
            this.tradeReportCtrl.TabIndex = 1;
            // 
            // tradeReportSectionCtrl
            // 
            this.tradeReportSectionCtrl.BackColor = System.Drawing.Color.Black;
            this.tradeReportSectionCtrl.BorderColor = System.Drawing.Color.Gray;
            this.tradeReportSectionCtrl.BordersToPaint = BaseControl.EBorders.TOP_AND_BOTTOM;
            this.tradeReportSectionCtrl.BorderThickness = 1u;
            this.tradeReportSectionCtrl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tradeReportSectionCtrl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(78, 78, 78);
            this.tradeReportSectionCtrl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tradeReportSectionCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tradeReportSectionCtrl.Enabled = false;
            this.tradeReportSectionCtrl.ExpandState = SectionControl.State.Contracted;
            this.tradeReportSectionCtrl.ExpansionAllowed = true;
            this.tradeReportSectionCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tradeReportSectionCtrl.ForeColor = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.HighlightEnabled = false;
            this.tradeReportSectionCtrl.Location = new System.Drawing.Point(1, 113);
            this.tradeReportSectionCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.tradeReportSectionCtrl.Name = "tradeReportSectionCtrl";
            this.tradeReportSectionCtrl.ResetButtonVisible = false;
            this.tradeReportSectionCtrl.ShowArrow = false;
            this.tradeReportSectionCtrl.Size = new System.Drawing.Size(407, 20);
            this.tradeReportSectionCtrl.SpecificBordersToPaint = BaseControl.EBordersSpecific.TOP | BaseControl.EBordersSpecific.BOTTOM;
            this.tradeReportSectionCtrl.TabIndex = 10000;
            this.tradeReportSectionCtrl.Title = "Trade Report";
            this.tradeReportSectionCtrl.TitleCenter = "";
            this.tradeReportSectionCtrl.TitleCenterColor = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.TitleColour = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.tradeReportSectionCtrl.TitleImage = null;
            this.tradeReportSectionCtrl.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // yellowStripCtrl
            // 
            this.yellowStripCtrl.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.yellowStripCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.yellowStripCtrl.Enabled = false;
            this.yellowStripCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yellowStripCtrl.Instrument = null;
            this.yellowStripCtrl.Location = new System.Drawing.Point(1, 80);
            this.yellowStripCtrl.Name = "yellowStripCtrl";
            this.yellowStripCtrl.Size = new System.Drawing.Size(407, 33);
            this.yellowStripCtrl.TabIndex = 2002;
            this.yellowStripCtrl.TabStop = false;
            this.yellowStripCtrl.OnDoubleClicked += new YellowStripControl.OnDoubleClickedDel(this.yellowStripCtrl_OnDoubleClicked);
            // 
            // panelWithBorderSearchEtc
            // 
            this.panelWithBorderSearchEtc.BackColor = System.Drawing.Color.Black;
            this.panelWithBorderSearchEtc.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorderSearchEtc.BordersToPaint = PanelWithBorder.EBorders.NONE;
            this.panelWithBorderSearchEtc.BorderThickness = 1u;
            this.panelWithBorderSearchEtc.Controls.Add(this.summaryPnl);
            this.panelWithBorderSearchEtc.Controls.Add(this.instrumentLabel);
            this.panelWithBorderSearchEtc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWithBorderSearchEtc.GradientBackground = false;
            this.panelWithBorderSearchEtc.Location = new System.Drawing.Point(1, 21);
            this.panelWithBorderSearchEtc.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorderSearchEtc.Name = "panelWithBorderSearchEtc";
            this.panelWithBorderSearchEtc.Size = new System.Drawing.Size(407, 59);
            this.panelWithBorderSearchEtc.TabIndex = 1;
            // 
            // summaryPnl
            // 
            this.summaryPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.summaryPnl.BackColor = System.Drawing.Color.Black;
            this.summaryPnl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.summaryPnl.ForeColor = System.Drawing.Color.White;
            this.summaryPnl.Instrument = null;
            this.summaryPnl.Location = new System.Drawing.Point(177, 1);
            this.summaryPnl.Name = "summaryPnl";
            this.summaryPnl.Size = new System.Drawing.Size(230, 55);
            this.summaryPnl.TabIndex = 2003;
            this.summaryPnl.TabStop = false;
            // 
            // instrumentLabel
            // 
            this.instrumentLabel.BackColor = System.Drawing.Color.Black;
            this.instrumentLabel.ForeColor = System.Drawing.Color.White;
            this.instrumentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instrumentLabel.Location = new System.Drawing.Point(1, 0);
            this.instrumentLabel.Name = "instrumentTextBox";
            this.instrumentLabel.Padding = new System.Windows.Forms.Padding(1);
            this.instrumentLabel.Size = new System.Drawing.Size(156, 26);
            this.instrumentLabel.TabIndex = 2002;
            // 
            // infoHeader
            // 
            this.infoHeader.BackColor = System.Drawing.Color.Black;
            this.infoHeader.BorderColor = System.Drawing.Color.Gray;
            this.infoHeader.BordersToPaint = BaseControl.EBorders.BOTTOM;
            this.infoHeader.BorderThickness = 1u;
            this.infoHeader.ColourOfBottomHalf = System.Drawing.Color.FromArgb(34, 34, 34);
            this.infoHeader.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(78, 78, 78);
            this.infoHeader.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(34, 34, 34);
            this.infoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoHeader.ExpandState = SectionControl.State.Contracted;
            this.infoHeader.ExpansionAllowed = true;
            this.infoHeader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoHeader.ForeColor = System.Drawing.Color.White;
            this.infoHeader.HighlightEnabled = false;
            this.infoHeader.Instrument = null;
            this.infoHeader.Location = new System.Drawing.Point(1, 1);
            this.infoHeader.Margin = new System.Windows.Forms.Padding(0);
            this.infoHeader.Name = "infoHeader";
            this.infoHeader.ResetButtonVisible = false;
            this.infoHeader.ShowArrow = true;
            this.infoHeader.Size = new System.Drawing.Size(407, 20);
            this.infoHeader.SpecificBordersToPaint = BaseControl.EBordersSpecific.BOTTOM;
            this.infoHeader.TabIndex = 2000;
            this.infoHeader.TabStop = false;
            this.infoHeader.Title = "";
            this.infoHeader.TitleCenter = "";
            this.infoHeader.TitleCenterColor = System.Drawing.Color.White;
            this.infoHeader.TitleColour = System.Drawing.Color.White;
            this.infoHeader.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.infoHeader.TitleImage = null;
            this.infoHeader.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // l2ContextMenu1
            // 
            this.l2ContextMenu1.Name = "l2ContextMenu1";
            this.l2ContextMenu1.Size = new System.Drawing.Size(178, 98);
            this.l2ContextMenu1.SymbolLimit = 5;
            // 
            // TradeReportAmend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(413, 310);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TradeReport";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Amend Trade Report";
            this.Activated += new System.EventHandler(this.TradeReport_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TradeReport_FormClosing);
            this.Load += new System.EventHandler(this.TradeReport_Load);
            this.panel1.ResumeLayout(false);
            this.panelWithBorderSearchEtc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
