/*
 * Hosts a single-instrument order ticket as a launcher plugin form, with an instrument search,
 * summary and information strips, an order report and an open-positions section. A chosen
 * instrument goes from the search box through OnInstrumentChanged and the Instrument setter, whose
 * InstrumentChanged event runs PublishInstrument to push it into the child controls, rebuild the
 * context menu and enable the panel's controls. The default account lives in m_defaultAccount; it
 * is applied to the ticket and menu once a window handle exists, and to every new order. The
 * positions section starts contracted, expands once positions load, and is hidden for internal
 * users. Launcher and configuration calls return early when the process has no managed entry
 * assembly.
 */
using L2.Business;
using L2.CommonControls.Algos.AlgoSectionControl;
using L2.CommonControls.TradeReport.Misc;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace L2.CommonControls.TradeReport
{
    public partial class TradeReport : SnapableForm, IL2DotNetLauncherPlugin2, IL2DotNetLauncherPlugin, IL2PluginConfig
    {
        private InstrumentDefinitionClass _instrument;
        private string m_defaultAccount;
        /// <summary>
        /// Rebuilt by every contextMenuAttach call; its click handler flips TopMost and the check
        /// mark together.
        /// </summary>
        private ToolStripMenuItem AlwaysOnTopTSI;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread's queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            // The launcher is told only when the reference changes, but InstrumentChanged fires on
            // every set, so assigning the same instrument republishes it and clears the ticket
            // again; the event is raised without a null check, relying on SetupEventHandlers
            // having subscribed PublishInstrument.
            set
            {
                if (value != _instrument)
                    InformLauncherOfSymbolChange(value);

                _instrument = value;
                InstrumentChanged(value);
            }
        }
        public delegate void InstrumentChangedHandler(InstrumentDefinitionClass instr);
        public event InstrumentChangedHandler InstrumentChanged;

        /// <summary>
        /// One handle holds the DefaultAccount option; it is exposed through ConfigurationOptions
        /// and shared with the header and summary panel.
        /// </summary>
        private IL2LocalConfigRepositoryPluginHandle m_pluginConfigOptions = new PluginConfigOptions();
        private bool _firstActivation = true;
        private ITradeReportSearchFilter _searchFilter = new TradeReportSearchFilter();
        private bool _internalUser;
        private Translator translator = Translator.Instance;

        /// <summary>
        /// SetupInternalExternal runs before handlers are wired, so hidden position controls are
        /// disabled before DoMiniPosExpansionChange checks them; SetupControls installs a disabled
        /// placeholder context menu until an instrument is chosen.
        /// </summary>
        public TradeReport()
        {
            InitializeComponent();
            SetupInternalExternal();
            InitGlobalConfig();
            SetupControls();
            SetupEventHandlers();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so TradeReport_Load applies the default account before the
            // translations and the contraction below.
            base.OnLoad(e);
            PerformTranslations();
            DoMiniPosExpansionChange(false);
        }

        private void PerformTranslations()
        {
            // The caption and the section title get the same translated name; PublishInstrument
            // later appends the symbol to the caption.
            this.Text = tradeReportSectionCtrl.Title = translator.GetWord("TradeReport_Name");
            orderReportControl.SectionControl.Title = "  " + translator.GetWord("TradeReport_OrderReport");
        }

        private void SetupInternalExternal()
        {
            // With the designer sizes, an internal user's form loses 20 + 121 + 8 = 149 pixels,
            // the same 8-pixel spacing the expansion handler adds and removes.
            _internalUser = tradeReportCtrl.IsInternalUser;
            if (_internalUser)
            {
                // Disabling matters as well as hiding: both expansion methods check
                // miniPositions1.Enabled and do nothing once it is false.
                miniPositions1.Visible = sectionControlMiniPositions.Visible = miniPositions1.Enabled = sectionControlMiniPositions.Enabled = false;
                this.Height -= sectionControlMiniPositions.Height + miniPositions1.Height + 8;
            }
        }

        private void InitGlobalConfig()
        {
            // Returning here leaves the DefaultAccount option unregistered and the header and
            // summary without plugin options.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // Setup for the default account
            m_pluginConfigOptions.AddConfigOption("DefaultAccount", AccountManager.Instance.MasterAccount.Account, UpdateDefaultAccount);
            infoHeader.PluginOptions = m_pluginConfigOptions;
            summaryPnl.PluginOptions = m_pluginConfigOptions;
        }

        private void SetupControls()
        {
            // The form grows by the ticket's MyHeight + 10 while the ticket goes from its designer
            // height of 10 to MyHeight + 10; with MyHeight 150 the ticket becomes 160 pixels high.
            Size = new Size(this.Width, this.Height + tradeReportCtrl.InternalControl.MyHeight + 10);
            tradeReportCtrl.Size = new Size(tradeReportCtrl.Width, tradeReportCtrl.InternalControl.MyHeight + 10);
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono scales the ticket's controls past the room given above, which hid its
                // buttons: the form and the ticket grow by what the controls need beyond it.
                Size beyond = ((Control)tradeReportCtrl.InternalControl).PreferredSize - tradeReportCtrl.Size;
                // Negative differences are clamped so the form never shrinks: a preferred size of
                // 407x180 against 407x160 adds 0x20.
                beyond = new Size(Math.Max(0, beyond.Width), Math.Max(0, beyond.Height));
                Size += beyond;
                tradeReportCtrl.Height += beyond.Height;
            }
            this.Icon = Properties.Resources.L2ApplicationIcon;
            // The section title stays fixed; it cannot be clicked to collapse the ticket.
            tradeReportSectionCtrl.ExpansionAllowed = false;

            // The search box consults the filter's IsEquitiesOnlyFilter for each candidate
            // instrument.
            searchBox.InstrumentFilterDelegate = _searchFilter.IsEquitiesOnlyFilter;

            orderReportControl.SectionControl.SpecificBordersToPaint = BaseControl.EBordersSpecific.TOP;

            contextMenuSetup();

            // Only the top border is drawn to start with, matching the contracted look that the
            // expansion handler restores.
            sectionControlMiniPositions.BordersToPaint = BaseControl.EBorders.TOP;
        }

        private void SetupEventHandlers()
        {
            // Selection chain: search box, then OnInstrumentChanged, then the Instrument setter,
            // then InstrumentChanged, then PublishInstrument.
            searchBox.OnInstrumentChanged += OnInstrumentChanged;
            InstrumentChanged += PublishInstrument;
            tradeReportCtrl.OrderChanged += tradeReportCtrl_OrderChanged;
            this.KeyPress += new KeyPressEventHandler(KeyPressHandler);
            // Any resize of the order report hides its report.
            orderReportControl.SizeChanged += (object s, EventArgs e) => { orderReportControl.HideReport();  };

            // Only direct children of the form and of the ticket get the handler; deeper controls
            // do not forward keys.
            foreach (Control c in this.Controls)
            {
                c.KeyPress += KeyPressHandler;
            }
            foreach (Control c in tradeReportCtrl.Controls)
            {
                c.KeyPress += KeyPressHandler;
            }
            miniPositions1.PositionsLoaded += miniPositions1_PositionsLoaded;
            // Called here and again in OnLoad: the positions section starts contracted and is
            // expanded once PositionsLoaded fires.
            DoMiniPosExpansionChange(false);
        }

        private void miniPositions1_PositionsLoaded(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so positions that load before the handle exists
            // leave the section contracted.
            if (!IsHandleCreated)
                return;

            BeginInvoke(new MethodInvoker(() =>
            {
                DoMiniPosExpansionChange(true);
            }));
        }

        private void TradeReport_Load(object sender, EventArgs e)
        {
            // On first load m_defaultAccount has not been set yet, so the fallback below picks the
            // master account; the handle now exists, so the ticket and menu receive it.
            UpdateDefaultAccount("DefaultAccount", m_defaultAccount);
        }

        private void TradeReport_Activated(object sender, EventArgs e)
        {
            if (_firstActivation)
            {
                // The first activation sends one parameterless key press to the search box; later
                // activations do nothing.
                searchBox.OnKeyPress();
                _firstActivation = false;
            }
        }
        #region EventHandlers
        protected void KeyPressHandler(Object sender, KeyPressEventArgs e)
        {
            Control c = (Control)sender;
            // Typed characters go to the search box unless focus is in a text box, combo box or
            // account selector, so typing anywhere else starts an instrument search.
            if (!FocusedControlIsTypeable())
            {
                searchBox.OnKeyPress(e.KeyChar);
            }
        }

        public void OnInstrumentChanged(InstrumentDefinitionClass instr)
        {
            this.Instrument = instr;
        }

        public void UpdateDefaultAccount(string optionName, string newValue)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // An empty value, or a name that is neither an account nor a profile, falls back to
            // the master account.
            if (string.IsNullOrEmpty(newValue) || (!AccountManager.Instance.HasAccount(newValue) && !ProfileManager.Instance.HasProfile(newValue)))
            {
                newValue = AccountManager.Instance.MasterAccount.Account;
            }
            m_defaultAccount = newValue;
            // Before a handle exists the value is only stored; TradeReport_Load replays it.
            if ( !IsHandleCreated )
                return;

            tradeReportCtrl.InternalControl.DefaultAccount = newValue;
            // The menu update is queued to the UI thread and checks for null because the menu may
            // have been disposed and replaced meanwhile.
            BeginInvoke(new MethodInvoker(() => 
            { 
                if (l2ContextMenu1 != null) 
                    l2ContextMenu1.DefaultAccountToUse = newValue; 
            }));
        }

        public void PublishInstrument(InstrumentDefinitionClass instr)
        {
            // Children receive the instrument before the menu is rebuilt and the ticket is cleared
            // and repriced.
            tradeReportCtrl.Instrument = instr;
            infoHeader.Instrument = instr;
            summaryPnl.Instrument = instr;
            yellowStripCtrl.Instrument = instr;
            // With a symbol XYZ the caption reads the translated name followed by " (XYZ)".
            this.Text = string.Format(translator.GetWord("TradeReport_Name") + " ({0})", instr.Symbol);
            contextMenuSetup(instr);
            tradeReportCtrl.Nullify();
            tradeReportCtrl.SetupPrices();

            // Enables every panel child, including those the designer left disabled until an
            // instrument exists.
            foreach (Control c in panel1.Controls) c.Enabled = true;
        }

        private void yellowStripCtrl_OnDoubleClicked(string price, string vol, L2.GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            // Empty strings and Unknown or Cross directions are ignored; otherwise the ticket is
            // filled from the strip.
            if (price != String.Empty && vol != String.Empty && direction != L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Unknown && direction != L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Cross)
                {
                tradeReportCtrl.OrderPrice = double.Parse(price);
                // Thousands separators are accepted: under a culture that groups with commas,
                // "1,500" parses to 1500.
                tradeReportCtrl.OrderSize = int.Parse(vol, NumberStyles.AllowThousands);
                tradeReportCtrl.OrderSide = direction;
            }
        }

        private void tradeReportCtrl_OrderChanged()
        {
            // Each new ticket order is attached to the report, given the default account's profile
            // and shared with the positions control.
            orderReportControl.ConnectOrder(tradeReportCtrl.Order);
            tradeReportCtrl.Order.AccountProfile = AccountManager.Instance.GetAccount(m_defaultAccount);
            miniPositions1.L2OrderFix = tradeReportCtrl.Order;
        }

        private void TradeReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Raises PluginClosed so the launcher learns the form is closing.
            if (PluginClosed != null)
                PluginClosed(sender, new EventArgs());
        }
        #endregion //EventHandlers

        #region StringPickers
        private Control GetFocusedControl()
        {
            // Returns null when nothing has focus or the focused handle is not a Windows Forms
            // control.
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        private Boolean FocusedControlIsTypeable()
        {
            Control c = GetFocusedControl();
            // A focus that cannot be resolved counts as typeable, so keys are then not forwarded
            // to the search box.
            if (c != null)
            {
                return ((c is TextBox) || (c is ComboBox) || (c is DealTicket.OrderAccountSelector)) ? true : false;
            }
            else
                return true;
        }

        #endregion

        #region ContextMenuSetup
        // Removes unwanted L2 items from the context menu, adds the form's own
        // items and pairs the menu with the form.

        private void contextMenuAttach(L2TradingContextMenuBase L2Context)
        {
            L2Context.RemoveL2Item(L2ContextMenuItemIDs.ReutersNews);
            L2Context.RemoveL2Item(L2ContextMenuItemIDs.ReutersFund);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.DisableConfirmations);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.ProfileManager);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.LadderDealing);
            L2Context.RemoveL2TradingItem(L2TradingContextMenuBase.EL2TradingMenuNames.SingleStockMode);

            // The item starts unchecked when created.
            AlwaysOnTopTSI = new ToolStripMenuItem("Always on Top", null, (s, e) =>
            {
                TopMost = !TopMost;
                AlwaysOnTopTSI.Checked = !AlwaysOnTopTSI.Checked;
            });
            ToolStripMenuItem CloseTSI = new ToolStripMenuItem("Close", null, (s, e) => { Close(); });

            L2Context.Items.Add(new ToolStripSeparator());
            L2Context.Items.Add(AlwaysOnTopTSI);
            L2Context.Items.Add(new ToolStripSeparator());
            L2Context.Items.Add(CloseTSI);
            // The same menu serves the form and the ticket.
            this.ContextMenuStrip = L2Context;
            tradeReportCtrl.ContextMenuStrip = L2Context;
        }

        private void contextMenuSetup(InstrumentDefinitionClass instr)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // Without a handle or entry assembly the current menu stays, so an instrument
            // published early keeps the disabled placeholder.
            if (!IsHandleCreated)
                return;

            // The previous menu is disposed before being replaced.
            if (l2ContextMenu1 != null)
                l2ContextMenu1.Dispose();

            // Apply context menu to current instrument
            l2ContextMenu1 = L2TradingContextMenuBase.GetContextMenuForInstrument(instr, true);

            // Update the default account based on the configuration options
            l2ContextMenu1.OnDefaultAccountChanged += TradeReport_OnDefaultAccountChanged;
            if (m_defaultAccount != string.Empty)
                l2ContextMenu1.DefaultAccountToUse = m_defaultAccount;

            // Set L2's co-board symbols (the stock being subscribed to)
            l2ContextMenu1.Symbols.Add(instr.Symbol);

            contextMenuAttach(l2ContextMenu1);
        }

        /// <summary>
        /// Builds a disabled menu with no instrument, used until the first instrument is published.
        /// </summary>
        private void contextMenuSetup()
        {
            if (l2ContextMenu1 != null)
                l2ContextMenu1.Dispose();

            l2ContextMenu1 = new L2TradingContextMenuBase();
            l2ContextMenu1.Enabled = false;
            contextMenuAttach(l2ContextMenu1);
        }

        #endregion //ContextMenuSetup

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // The order is disconnected only when a menu is still present; after the first pass
            // the menu is null and this returns early.
            if (l2ContextMenu1 == null)
                return;

            l2ContextMenu1.Dispose();
            l2ContextMenu1 = null;

            orderReportControl.DisconnectOrder(tradeReportCtrl.Order);
        }

        void TradeReport_OnDefaultAccountChanged(string param)
        {

            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;
            // Passes a menu-side account change to the launcher configuration under the same
            // option name registered in InitGlobalConfig.
            m_pluginConfigOptions.InformLauncherOfConfigChange("DefaultAccount", param);
        }

        #region IL2DotNetLauncherPlugin2

        public string PersistantObjectData
        {
            // The plugin persists no object data.
            get { return string.Empty; }
        }

        private PluginParameters _parameters = null;
        public PluginParameters PluginParam
        {
            set { _parameters = value; }
        }

        public PluginParameters CreatePluginParams(object obj, string additionalParameters)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return null;

            return new PluginParameters(additionalParameters);
        }

        public void UpdateParams(object obj)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            if (!IsHandleCreated)
                return;

            // Setting TopMost on and off brings the window to the front without leaving it always
            // on top.
            this.TopMost = true;
            this.TopMost = false;
        }

        public event EventHandler PluginClosed;

        #endregion // IL2DotNetLauncherPlugin2

        #region IL2DotNetLauncherPlugin
        string IL2DotNetLauncherPlugin.UniqueID
        {
            get
            {
                return _uniqueID;
            }
            set
            {
                _uniqueID = value;
            }
        }

        private string _uniqueID;

        public string DataID
        {
            get
            {
                // Every instance reports the same id, "TradeReport-0".
                return GetMyDataID("0");
            }
        }
        private string GetMyDataID(string index)
        {
            return string.Format("TradeReport-{0}", index);
        }

        public bool RestoreLocationAfterShutdown
        {
            // The launcher restores position but not size, which the form computes itself.
            get { return true; }
        }

        public bool RestoreSizeAfterShutdown
        {
            get { return false; }
        }

        public bool RepositionAllowed { get { return true; } }

        Point IL2DotNetLauncherPlugin.Location
        {
            get { return Location; }
        }

        private void InformLauncherOfSymbolChange(InstrumentDefinitionClass def)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            if (def != null)
            {
                // The launcher records the new symbol under the "TRADEREPORT" component and this
                // form's DataID; a null instrument is not reported.
                L2Application.UpdateComponentLaunchDetails("TRADEREPORT", DataID, def.Symbol);
            }
        }

        #endregion // IL2DotNetLauncherPlugin

        #region IL2PluginConfig
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return m_pluginConfigOptions; }
        }
        #endregion

        #region MiniPosExpansion
        private void sectionControlMiniPositions_ExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            if (miniPositions1.Enabled)
            {
                miniPositions1.Visible = sectionControlMiniPositions.ExpandState == SectionControl.State.Expanded;
                sectionControlMiniPositions.BordersToPaint = sectionControlMiniPositions.ExpandState == SectionControl.State.Contracted ? BaseControl.EBorders.TOP : BaseControl.EBorders.ALL;
                // With the designer sizes, expanding adds 121 + 8 = 129 pixels and contracting
                // removes 129.
                this.Height += (miniPositions1.Height + 8) * (miniPositions1.Visible ? 1 : -1);
            }
        }

        /// <summary>
        /// Sets ExpandState only when it differs from the requested state, so repeated calls leave
        /// it unchanged; nothing happens once the positions control is disabled.
        /// </summary>
        private void DoMiniPosExpansionChange( bool e  )
        {
            if (miniPositions1.Enabled)
            {
                // Expands only when asked and not already expanded; contracts only when asked and
                // not already contracted.
                if ( (e && sectionControlMiniPositions.ExpandState != SectionControl.State.Expanded) ||
                    (!e && sectionControlMiniPositions.ExpandState != SectionControl.State.Contracted) )
                    sectionControlMiniPositions.ExpandState = e ? SectionControl.State.Expanded : SectionControl.State.Contracted;
            }
        }

        #endregion
    }
}
