/*
 * A WinForms user control that puts a DevExpress tab strip above a host panel and shows one hosted
 * control at a time. Page N of the strip is meant to line up with entry N of the TabCollection,
 * and _selectedTabIndex is the link between them. When the strip reports a new selected page, the
 * handler hides the previous entry's control and shows, sizes and hooks the new one. The context
 * menu adds, renames and removes tabs, and each action raises an event that the host can use to
 * supply a control, cancel, or change a name. Internal AddTab sets _disableEvents so that
 * inserting pages does not run the selection handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.TabControls
{
    /// <summary>
    /// Shows a "Loading..." label and picture in the host panel until the first AddTab with a
    /// control hides them.
    /// </summary>
    public class TabControl : BaseControl
    {
        /// <summary>
        /// Raised only from the strip's SelectedPageChanged handler, with the previous and new
        /// index; DoTabStuff does not raise it.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        /// <summary>
        /// The handler must set args.Control, or no tab is added.
        /// </summary>
        public event EventHandler<TabAddingEventArgs> TabAdding;
        /// <summary>
        /// The handler may set Cancel to keep the selected tab.
        /// </summary>
        public event EventHandler<TabRemovingEventArgs> TabRemoving;
        /// <summary>
        /// A non-empty NewName set by the handler replaces the generated name.
        /// </summary>
        public event EventHandler<TabRenamingEventArgs> TabRenaming;
        public event EventHandler ResetClicked;

        /// <summary>
        /// Once the tab count reaches this, the Add Tab menu item is disabled.
        /// </summary>
        private int _maxTabs = 15;
        private bool _enableMenu = true;
        private bool _disposed;
        private string _defaultTabName;
        private bool _showResetButton;
        /// <summary>
        /// -1 means nothing is selected; SelectedTab then returns null.
        /// </summary>
        private int _selectedTabIndex = -1;
        private bool _readOnly = false;
        /// <summary>
        /// Set when ReadOnly is assigned before the handle exists, so the first assignment after
        /// handle creation applies to the pages even if the value is unchanged.
        /// </summary>
        private bool _readOnlyCached = false;
        private bool _resizingManually = true;
        private bool _draggingOver = false;
        /// <summary>
        /// 1500 milliseconds that CanDragSelect waits after the drag timer starts.
        /// </summary>
        private TimeSpan _draggingDelay = new TimeSpan(0, 0, 0, 0, 1500);
        private DateTime _draggingEndTime;
        /// <summary>
        /// True only inside AddTab, so page insertion and selection there skip
        /// TabStrip_SelectedPageChanged.
        /// </summary>
        private bool _disableEvents = false;
        private bool _enableTabRenaming = true;
        private bool _enableTabRemoval = true;
        private bool _enableBlankTabItem = true;
        private bool _enableAutoResize = false;
        private bool _institutionalMode = false;

        private GraphicsManager _graphicsManager;

        private readonly TabCollection _tabs;
        private readonly List<NewTabOption> _newTabOptions;
        private readonly List<ToolStripItem> _customMenuOptions;

        /// <summary>
        /// The loading message is shown first; TabControlOnHandleCreated later applies ReadOnly and
        /// the reset button, because both need a handle.
        /// </summary>
        public TabControl()
        {
            InitializeComponent();

            _graphicsManager = GraphicsManager.Instance;

            ShowLoadingMessage(true);

            _newTabOptions = new List<NewTabOption>();
            _customMenuOptions = new List<ToolStripItem>();
            _tabs = new TabCollection(this);
            HandleCreated += TabControlOnHandleCreated;

            // Set on the context menu whatever this control's own InstitutionalMode is.
            m_ContextMenu.InstitutionalMode = true;

        }
        /// <summary>
        /// Reads and writes the tab strip's font only, and hides the base control's Font.
        /// </summary>
        public new Font Font
        {
            get { return tabStrip.Font; }
            set { tabStrip.Font = value; }
        }

        /// <summary>
        /// When false, SizeToContent does nothing.
        /// </summary>
        public bool ResizingManually { set { _resizingManually = value; } }
        public string DefaultTabName { get { return _defaultTabName; } set { _defaultTabName = value; } }
        public TimeSpan DraggingDelay { get { return _draggingDelay; } set { _draggingDelay = value; } }
        public bool ShowResetButton
        {
            get { return _showResetButton; }
            // Before the handle exists the value is only stored, and TabControlOnHandleCreated
            // applies it. After that the change is posted to the UI thread with BeginInvoke and
            // does not wait.
            set
            {
                _showResetButton = value;
                if (!IsHandleCreated)
                    return;
                BeginInvoke((MethodInvoker) (() =>
                {
                    resetButton.Visible = _showResetButton;
                }));
            }
        }
        /// <summary>
        /// The assigned value is ignored.
        /// </summary>
        public bool TabStopOfSmartStrip { set { } }
        public bool AllowScrollForTabContent { get { return panelHost.AutoScroll; } set { panelHost.AutoScroll = value; } }

        /// <summary>
        /// Show/hide
        /// </summary>
        public bool PanelVisible
        {
            get { return panelHost.Visible; }
            // Hiding the panel also hides the loading label and picture.
            set
            {
                panelHost.Visible = value;

                if (!value)
                {
                    ShowLoadingMessage(false);
                }
            }
        }
       

        public int MaxTabs
        {
            get { return _maxTabs; }
            // Throws if the new limit is below the current count, for example 4 when 5 tabs exist.
            set
            {
                if (_tabs.Count > value)
                    throw new IndexOutOfRangeException("MaxTabs can not be less than the number of current tabs");
                _maxTabs = value;
            }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            // -1 is ignored, and so is a value above the page count. A value equal to the count is
            // clamped to the last page: with 3 pages, 3 selects index 2 and 4 returns at once.
            set
            {
                if (value == -1)
                    return;

                if (tabStrip.TabPages == null || tabStrip.TabPages.Count < value) return;
                var index = Math.Min(tabStrip.TabPages.Count - 1, value);
                tabStrip.TabPages[index].Select();

                // When index 0 is chosen and _tabs holds more entries than the strip has pages,
                // tab 1 is selected and its control shown first, and then the stored index is set
                // back to 0.
                if (index == 0 && tabStrip.TabPages.Count >= 1 && _tabs.Count > tabStrip.TabPages.Count)
                {
                    _selectedTabIndex = 1;
                    _tabs[1].Select();
                    SetSelectedTabControl();
                    _selectedTabIndex = index;
                }
                else
                {
                    _selectedTabIndex = index;
                    _tabs[index].Select();
                    SetSelectedTabControl();
                }
            }
        }

        public bool EnableTabRenaming
        {
            get { return _enableTabRenaming; }
            set { _enableTabRenaming = value; }
        }

        public bool EnableTabRemoval
        {
            get { return _enableTabRemoval; }
            set { _enableTabRemoval = value; }
        }

        public string BlankTabName
        {
            get { return miBlankTab.Text; }
            set { miBlankTab.Text = value; }
        }

        public bool EnableBlankTabItem
        {
            get { return _enableBlankTabItem; }
            set { _enableBlankTabItem = value; }
        }

        public bool EnableContextMenu
        {
            get { return _enableMenu; }
            set { _enableMenu = value; }
        }

        public bool EnableAutoResize
        {
            get { return _enableAutoResize; }
            set { _enableAutoResize = value; }
        }

        public string BackgroundLabelText
        {
            get { return labelBackground.Text; }
            set { labelBackground.Text = value; }
        }


        public bool ReadOnly
        {
            get { return _readOnly; }
            // Before the handle exists the value is only cached. After that it returns early when
            // unchanged, unless a cached value is waiting. It then uses a blocking Invoke to
            // disable every page that is not focused.
            set
            {
                if (!IsHandleCreated)
                {
                    _readOnlyCached = true;
                    _readOnly = value;
                }
                else
                {
                    if (!_readOnlyCached && _readOnly == value) return;
                    _readOnlyCached = false;
                    _readOnly = value;
                    Invoke(new MethodInvoker(() =>
                    {
                        foreach (XtraTabPage tabPage in tabStrip.TabPages)
                        {
                            tabPage.Enabled = !_readOnly || tabPage.Focused;
                        }
                    }));
                }
            }
        }


        public Tab SelectedTab
        {
            // Returns null when the index is outside _tabs, including -1.
            get
            {
                if (_selectedTabIndex <= _tabs.Count - 1 && _selectedTabIndex >= 0)
                {
                    return _tabs[_selectedTabIndex];
                }
                return null;
            }
        }
        public TabCollection Tabs
        {
            get { return _tabs; }
        }

        public List<NewTabOption> NewTabOptions
        {
            get { return _newTabOptions; }
        }
        public List<ToolStripItem> CustomMenuOptions
        {
            get { return _customMenuOptions; }
        }

        /// <summary>
        /// The first read starts the timer and returns false. Later reads return true once
        /// _draggingDelay has passed since the start, e.g. 1.5 s with the default, until ResetDrag
        /// clears the state.
        /// </summary>
        private bool CanDragSelect
        {
            get
            {
                if (_draggingOver)
                {
                    if (DateTime.Now >= _draggingEndTime)
                    {
                        return true;
                    }
                }
                else
                {
                    StartDragTimer();
                }

                return false;
            }
        }

        public bool InstitutionalMode
        {
            get { return _institutionalMode; }
            // The strip's back colour is set on every assignment, whether true or false.
            set { _institutionalMode = value; tabStrip.BackColor = Color.FromArgb(26, 26, 30); }
        }

        #region WinForms Event Handlers
        /// <summary>
        /// Hooked to both this control's and the strip's Paint. When not in institutional mode it
        /// draws a gray line on the last pixel row of panelTabStrip: with Y 0 and height 23, at y =
        /// 22.
        /// </summary>
        private void TabControlOnPaint(object sender, PaintEventArgs e)
        {
            if (InstitutionalMode) return;

            //Paint the strip
            if (PanelVisible)
            {
                int y = panelTabStrip.Location.Y + panelTabStrip.Height - 1;
                e.Graphics.DrawLine(_graphicsManager.CreatePen(Color.Gray, 0), 0, y, Width, y);
            }
        }

        private void TabStrip_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {

            // Skipped while AddTab inserts and selects pages, because AddTab sets
            // _selectedTabIndex itself.
            if (_disableEvents)
                return;

            var previous = _selectedTabIndex;
            _selectedTabIndex = tabStrip.SelectedTabPageIndex;

            // Pending window messages are processed before layout is suspended.
            Application.DoEvents();
            SuspendLayout();

            //Hide previously selected control
            if (previous >= 0 && _selectedTabIndex != previous)
            {
                // The previous control's Resize is unhooked so that only the selected control
                // drives SizeToContent.
                var prevTabControl = _tabs[previous].Control;
                if (prevTabControl != null)
                {
                    prevTabControl.Resize -= OnControlResize;
                    prevTabControl.Visible = false;
                }
            }

            SetSelectedTabControl();

            PerformLayout();
            ResumeLayout();

            if (SelectionChanged != null)
            {
                // Raised after the new control is shown, with the old index, which is -1 if
                // nothing was selected.
                SelectionChanged(this, new SelectionChangedEventArgs(previous, _selectedTabIndex));
            }
        }

        private void OnControlResize(object sender, EventArgs e)
        {
            SizeToContent();
        }

        private void OnAddTabDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (TabAdding == null)
                return;

            // The Tag is the option key set in OnAddTabDropDownOpening; for the designer's blank
            // item it is "blank".
            var args = new TabAddingEventArgs(e.ClickedItem.Tag, e.ClickedItem.Text);
            TabAdding(this, args);

            if (args.Control == null)
                return;

            if (string.IsNullOrEmpty(args.Name))
                args.Name = e.ClickedItem.Text;

            _tabs.Add(args.Name, args.Control, true, true);
            // The new page is appended, so selecting the last index selects it.
            tabStrip.SelectedTabPageIndex = tabStrip.TabPages.Count - 1; //new tab is at the end
        }

        /// <summary>
        /// Also wired to each page's DoubleClick in AddTab. It renames the strip's selected page.
        /// </summary>
        private void OnRenameTabClick(object sender, EventArgs e)
        {
            if (!_enableTabRenaming) return;

            XtraTabPage tab = tabStrip.SelectedTabPage;
            TabRenameForm form = new TabRenameForm();
            form.OldTitle = form.NewTitle = tab.Text;

            if (form.ShowDialog() != DialogResult.OK)
                return;

            if (form.NewTitle == form.OldTitle)
                return;

            // The typed name is made unique, the handler may replace it, and the result is made
            // unique again before it is assigned.
            var newTabName = _tabs.GenerateUniqueName(form.NewTitle);
            if (TabRenaming != null)
            {
                var args = new TabRenamingEventArgs(tabStrip.SelectedTabPageIndex, tab.Text, newTabName);
                TabRenaming(this, args);
                if (!String.IsNullOrEmpty(args.NewName))
                    newTabName = args.NewName;
            }
            if (newTabName != tab.Text)
                tab.Text = _tabs.GenerateUniqueName(newTabName);
        }

        /// <summary>
        /// Removes the entry at _selectedTabIndex through TabCollection.Remove unless a TabRemoving
        /// handler cancels.
        /// </summary>
        private void OnRemoveTabClick(object sender, EventArgs e)
        {
            if (!_enableTabRemoval) return;

            if (TabRemoving != null)
            {
                var args = new TabRemovingEventArgs(_selectedTabIndex);
                TabRemoving(this, args);
                if (args.Cancel)
                    return;
            }

            _tabs.Remove(_selectedTabIndex);

            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Recomputes the enabled state each time the menu opens. Remove is disabled with fewer
        /// than 2 tabs, with no selection, or on the tab named _defaultTabName; Rename is disabled
        /// in the last two of those cases.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            if (!_enableMenu)
            {
                e.Cancel = true;
                return;
            }

            miAddTab.Enabled = (_enableBlankTabItem || _newTabOptions.Count > 0) && _tabs.Count < _maxTabs;
            miRemoveTab.Enabled = _enableTabRemoval;
            miRenameTab.Enabled = _enableTabRenaming;

            if (_selectedTabIndex < 0)
            {
                miRemoveTab.Enabled = false;
                miRenameTab.Enabled = false;
            }

            if (_tabs.Count < 2)
                miRemoveTab.Enabled = false;

            if (SelectedTab != null && SelectedTab.Name == _defaultTabName)
            {
                miRemoveTab.Enabled = false;
                miRenameTab.Enabled = false;
            }


            //clean up custom options
            while (m_ContextMenu.Items.Count > 3)
            {
                m_ContextMenu.Items.RemoveAt(m_ContextMenu.Items.Count - 1);
            }

            if (_customMenuOptions.Count == 0)
                return;

            m_ContextMenu.Items.Add(new ToolStripSeparator());
            m_ContextMenu.Items.AddRange(_customMenuOptions.ToArray());
        }

        /// <summary>
        /// Keeps the first two drop-down items, the blank item and its separator, and rebuilds the
        /// rest from _newTabOptions each time the drop-down opens.
        /// </summary>
        private void OnAddTabDropDownOpening(object sender, EventArgs e)
        {
            //clean up custom options
            while (miAddTab.DropDownItems.Count > 2)
            {
                miAddTab.DropDownItems.RemoveAt(miAddTab.DropDownItems.Count - 1);
            }

            miBlankTab.Visible = _enableBlankTabItem;
            miBlankTabSeparator.Visible = _enableBlankTabItem && _newTabOptions.Count > 0;

            //add new options
            if (_newTabOptions.Count == 0)
                return;

            // Sorted with NewTabOption's own ordering. A separator is inserted wherever the group
            // differs from the previous item's group: groups A, A, B give one separator before B.
            _newTabOptions.Sort();

            string group = _newTabOptions[0].Group;
            foreach (NewTabOption option in _newTabOptions)
            {
                // Options keyed "blank" are skipped, since the designer's blank item already
                // covers them.
                if (option.Key.ToString() == "blank") continue;

                if (group != option.Group)
                {
                    miAddTab.DropDownItems.Add("-");
                    group = option.Group;
                }

                var item = miAddTab.DropDownItems.Add(option.Title);
                item.Tag = option.Key;
                item.Image = option.Image;
                item.ImageScaling = ToolStripItemImageScaling.None;
                item.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Centres the loading picture and label side by side in panelHost. With width 249, text
        /// width 129 and picture width 60: X = (249 - 129 - 60) * 0.5 = 30.
        /// </summary>
        private void OnTabControlResize(object sender, EventArgs e)
        {
            RectangleF f = new RectangleF();
            try
            {
                using (var g = CreateGraphics())
                {
                    f.Size = g.MeasureString(labelBackground.Text, labelBackground.Font);
                }
            }
            catch (Win32Exception ex)
            {
                // If the handle cannot be created, the measured size stays zero and the positions
                // are still set.
                Logger.LogDebug("Failed to create windows handle in TabControlResize. Ticket maybe closing. " + ex.Message);
            }
            f.X = (float)((panelHost.Width - f.Width - pictureBackground.Width) * 0.5);

            pictureBackground.Location = new Point((int)f.X, (int)((panelHost.Height - pictureBackground.Height) * 0.5) + 1);
            labelBackground.Location = new Point((int)f.X + pictureBackground.Width, (int)((panelHost.Height - f.Height) * 0.5) + 1);
        }

        private void OnResetButtonClick(object sender, EventArgs e)
        {
            ResetClicked?.Invoke(this, new EventArgs());
        }
        #endregion

        #region Public Methods
        public void ShowLoadingMessage(bool show)
        {
            labelBackground.Visible = show;
            pictureBackground.Visible = show;
            pictureBackground.Enabled = show;
        }

        /// <summary>
        /// Delegates to TabCollection.Destroy; Dispose also calls it.
        /// </summary>
        public void Destroy()
        {
            _tabs.Destroy();
        }

        public void HidePicture()
        {
            pictureBackground.Visible = false;
        }
        /// <summary>
        /// Disposes every control in panelHost, including the designer's loading label and picture,
        /// then clears the panel and the strip's pages.
        /// </summary>
        public void RemoveAll()
        {
            Tabs.Destroy();
            foreach (var ctrl in panelHost.Controls)
            {
                ((Control)ctrl)?.Dispose();
            }
            panelHost.Controls.Clear();
            tabStrip.TabPages.Clear();
        }

        /// <summary>
        /// Runs synchronously on the UI thread and shows or hides every page whose text equals
        /// name. An InvalidOperationException from Invoke is logged, not thrown.
        /// </summary>
        public void ShowTab(string name, bool show)
        {
            try
            {
                Invoke(new MethodInvoker(() =>
                {
                    
                    //find the tab
                    foreach (XtraTabPage tabPage in tabStrip.TabPages)
                    {
                        if(tabPage.Text == name)
                            tabPage.Visible = show;
                    }
                    
                    tabStrip.Refresh();
                }));                                                
            }
            catch (InvalidOperationException ex)
            {
                Logger.LogError("Invoke failed", ex);
            }
        }
        /// <summary>
        /// Same steps as TabStrip_SelectedPageChanged, but with no _disableEvents check and no
        /// SelectionChanged event. It syncs the index and hosted controls with the strip's current
        /// page.
        /// </summary>
        public void DoTabStuff()
        {
            var previous = _selectedTabIndex;
            _selectedTabIndex = tabStrip.SelectedTabPageIndex;

            Application.DoEvents();
            SuspendLayout();

            //Hide previously selected control
            if (previous >= 0 && _selectedTabIndex != previous)
            {
                var prevTabControl = _tabs[previous].Control;
                if (prevTabControl != null)
                {
                    prevTabControl.Resize -= OnControlResize;
                    prevTabControl.Visible = false;
                }
            }

            SetSelectedTabControl();

            PerformLayout();
            ResumeLayout();
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Adds the control to panelHost, visible only if createSelected, and inserts a page at
        /// index; a negative index appends. In read-only mode a page that is not selected is
        /// created disabled. Because _disableEvents is set, the selection handler is skipped and
        /// _selectedTabIndex is set directly; the finally block clears the flag even on an
        /// exception.
        /// </summary>
        internal XtraTabPage AddTab(string name, Control controlToHost, bool createSelected, int index)
        {
            try
            {
                _disableEvents = true;

                if (controlToHost != null)
                {
                    controlToHost.Visible = createSelected;
                    panelHost.Controls.Add(controlToHost);
                }

                ShowLoadingMessage(false);

                if (controlToHost != null)
                {
                    controlToHost.Location = new Point(0, 0);
                }

                var page = new XtraTabPage();
                page.Text = name;
                page.ForeColor = Color.White;

                if (ReadOnly && !createSelected)
                {
                    page.Enabled = false;
                }

                index = index < 0 ? tabStrip.TabPages.Count : index;
                tabStrip.TabPages.Insert(index, page);

                if (createSelected)
                {
                    tabStrip.TabPages[index].Select();
                    _selectedTabIndex = tabStrip.SelectedTabPageIndex;
                }
                page.DoubleClick += OnRenameTabClick;

                return page;
            }
            finally
            {
                _disableEvents = false;
            }
        }

        /// <summary>
        /// Page-only overload: nothing is added to panelHost, the loading message is left as it is,
        /// and index is used as given, so it must be a valid insert position.
        /// </summary>
        internal XtraTabPage AddTab(string name, bool createSelected, int index)
        {
            try
            {
                _disableEvents = true;

                var page = new XtraTabPage();
                page.Text = name;
                page.ForeColor = Color.White;

                if (ReadOnly && !createSelected)
                {
                    page.Enabled = false;
                }

                tabStrip.TabPages.Insert(index, page);

                if (createSelected)
                {
                    tabStrip.TabPages[index].Select();
                    _selectedTabIndex = tabStrip.SelectedTabPageIndex;
                }
                page.DoubleClick += OnRenameTabClick;

                return page;
            }
            finally
            {
                _disableEvents = false;
            }
        }

        /// <summary>
        /// The last remaining page is never removed. Selection first moves to a neighbour: removing
        /// the last of pages 0-3 selects 2. Otherwise the same index stays selected, and after
        /// RemoveAt it holds the page that followed.
        /// </summary>
        internal void RemoveTab(int index, Control ctrl)
        {
            if (tabStrip.TabPages.Count <= 1) return;

            int nextTab = index;
            if (index == tabStrip.TabPages.Count - 1)
                nextTab--;

            if (tabStrip.TabPages.Count == 0) return;

            tabStrip.TabPages[nextTab].Select();
            _selectedTabIndex = nextTab;

            panelHost.Controls.Remove(ctrl);
            // The hosted control is taken out of panelHost and disposed before its page is
            // removed.
            ctrl?.Dispose();
            tabStrip.TabPages.RemoveAt(index);
        }

        private void TabControlOnHandleCreated(object sender, EventArgs e)
        {
            // Reassigning ReadOnly applies any value cached before the handle existed.
            ReadOnly = _readOnly;
            resetButton.Visible = ShowResetButton;
        }
        #endregion

        #region Private Methods
        private void ResetDrag()
        {
            _draggingOver = false;
        }

        private void StartDragTimer()
        {
            _draggingOver = true;
            _draggingEndTime = DateTime.Now + _draggingDelay;
        }

        /// <summary>
        /// Needs _selectedTabIndex to be a valid index into _tabs. The Resize hook made here is
        /// undone when another tab is selected.
        /// </summary>
        private void SetSelectedTabControl()
        {
            var hostedControl = _tabs[_selectedTabIndex].Control;

            if (hostedControl != null)
            {
                SizeToContent();
                hostedControl.Resize += OnControlResize;
                hostedControl.Visible = true;
                hostedControl.Show();
                hostedControl.BringToFront();
            }
        }

        private void SizeToContent()
        {
            // Runs only with manual resizing on, auto resize enabled and a tab selected.
            if (!_resizingManually || _selectedTabIndex < 0 || !_enableAutoResize) return;

            var hostedControl = _tabs[_selectedTabIndex].Control;
            if (hostedControl == null) return;

            SuspendLayout();
            // Control height 100 at Y 0 and strip height 21 at Y 1 give Height = 100 + 21 + (0 +
            // 1) * 2 = 123, and panelHost.Height = 100.
            Height = hostedControl.Bounds.Height + tabStrip.Bounds.Height + (hostedControl.Location.Y + tabStrip.Location.Y) * 2;
            panelHost.Height = hostedControl.Bounds.Height + hostedControl.Location.Y * 2;
            ResumeLayout();
        }
        #endregion

        #region Dispose and Designer

        protected override void Dispose(bool disposing)
        {
            // Repeat calls return at once.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_newTabOptions != null)
                {
                    _newTabOptions.Clear();
                }

                if(_customMenuOptions != null)
                { 
                    // Custom menu items are disposed here, so items handed to CustomMenuOptions
                    // belong to this control.
                    foreach (ToolStripItem item in _customMenuOptions)
                    {
                        item.Dispose();
                    }
                }

                Destroy();

                _graphicsManager = null;
            }
            _disposed = true;
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHost;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.PictureBox pictureBackground;
        private L2.CommonControls.L2ContextMenu m_ContextMenu;
        private System.Windows.Forms.ToolStripMenuItem miAddTab;
        private System.Windows.Forms.ToolStripMenuItem miBlankTab;
        private System.Windows.Forms.ToolStripSeparator miBlankTabSeparator;
        private System.Windows.Forms.ToolStripMenuItem miRenameTab;
        private System.Windows.Forms.ToolStripMenuItem miRemoveTab;
        private L2.CommonControls.PanelWithBorder panelTabStrip;
        /// <summary>
        /// Public, so callers can reach the DevExpress strip directly.
        /// </summary>
        public DevExpress.XtraTab.XtraTabControl tabStrip;
        private L2.CommonControls.DealTicket.ResetButton resetButton;

        /// <summary>
        /// Designer layout. OnContextMenuOpening expects exactly three top-level menu items, and
        /// OnAddTabDropDownOpening expects exactly two drop-down items, the blank item tagged
        /// "blank" and its separator.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHost = new System.Windows.Forms.Panel();
            this.labelBackground = new System.Windows.Forms.Label();
            this.pictureBackground = new System.Windows.Forms.PictureBox();
            this.m_ContextMenu = new L2.CommonControls.L2ContextMenu(this.components);
            this.miAddTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miBlankTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miBlankTabSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.miRenameTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveTab = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTabStrip = new L2.CommonControls.PanelWithBorder();
            this.tabStrip = new DevExpress.XtraTab.XtraTabControl();
            this.resetButton = new L2.CommonControls.DealTicket.ResetButton();
            this.panelHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBackground)).BeginInit();
            this.m_ContextMenu.SuspendLayout();
            this.panelTabStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHost
            // 
            this.panelHost.AutoScroll = false;
            this.panelHost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelHost.BackColor = System.Drawing.Color.Transparent;
            this.panelHost.Controls.Add(this.labelBackground);
            this.panelHost.Controls.Add(this.pictureBackground);
            this.panelHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHost.Location = new System.Drawing.Point(0, 23);
            this.panelHost.Name = "panelHost";
            this.panelHost.Padding = new System.Windows.Forms.Padding(1);
            this.panelHost.Size = new System.Drawing.Size(249, 163);
            this.panelHost.TabIndex = 3;
            // 
            // labelBackground
            // 
            this.labelBackground.AutoSize = true;
            this.labelBackground.BackColor = System.Drawing.Color.Black;
            this.labelBackground.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackground.Location = new System.Drawing.Point(105, 72);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(129, 29);
            this.labelBackground.TabIndex = 5;
            this.labelBackground.Text = "Loading...";
            this.labelBackground.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBackground.UseMnemonic = false;
            // 
            // pictureBackground
            // 
            this.pictureBackground.ErrorImage = null;
            this.pictureBackground.Image = global::L2.CommonControls.Properties.Resources.loading;
            this.pictureBackground.InitialImage = null;
            this.pictureBackground.Location = new System.Drawing.Point(39, 54);
            this.pictureBackground.Name = "pictureBackground";
            this.pictureBackground.Size = new System.Drawing.Size(60, 60);
            this.pictureBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBackground.TabIndex = 1;
            this.pictureBackground.TabStop = false;
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddTab,
            this.miRenameTab,
            this.miRemoveTab});
            this.m_ContextMenu.Name = "contextMenuStrip1";
            this.m_ContextMenu.Size = new System.Drawing.Size(135, 70);
            this.m_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // miAddTab
            // 
            this.miAddTab.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBlankTab,
            this.miBlankTabSeparator});
            this.miAddTab.Name = "miAddTab";
            this.miAddTab.Size = new System.Drawing.Size(134, 22);
            this.miAddTab.Text = "&Add Tab";
            this.miAddTab.DropDownOpening += new System.EventHandler(this.OnAddTabDropDownOpening);
            this.miAddTab.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnAddTabDropDownItemClicked);
            // 
            // miBlankTab
            // 
            this.miBlankTab.Name = "miBlankTab";
            this.miBlankTab.Size = new System.Drawing.Size(126, 22);
            this.miBlankTab.Tag = "blank";
            this.miBlankTab.Text = "&Blank Tab";
            // 
            // miBlankTabSeparator
            // 
            this.miBlankTabSeparator.Name = "miBlankTabSeparator";
            this.miBlankTabSeparator.Size = new System.Drawing.Size(123, 6);
            // 
            // miRenameTab
            // 
            this.miRenameTab.Name = "miRenameTab";
            this.miRenameTab.Size = new System.Drawing.Size(134, 22);
            this.miRenameTab.Text = "Re&name Tab";
            this.miRenameTab.Click += new System.EventHandler(this.OnRenameTabClick);
            // 
            // miRemoveTab
            // 
            this.miRemoveTab.Name = "miRemoveTab";
            this.miRemoveTab.Size = new System.Drawing.Size(134, 22);
            this.miRemoveTab.Text = "&Remove Tab";
            this.miRemoveTab.Click += new System.EventHandler(this.OnRemoveTabClick);
            // 
            // panelTabStrip
            // 
            this.panelTabStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTabStrip.BackColor = System.Drawing.Color.Transparent;
            this.panelTabStrip.BorderColor = System.Drawing.Color.Gray;
            this.panelTabStrip.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.RIGHT_SIDE_ONLY;
            this.panelTabStrip.BorderThickness = ((uint)(0u));
            this.panelTabStrip.Controls.Add(this.resetButton);
            this.panelTabStrip.Controls.Add(this.tabStrip);
            this.panelTabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTabStrip.GradientBackground = false;
            this.panelTabStrip.Location = new System.Drawing.Point(0, 0);
            this.panelTabStrip.Margin = new System.Windows.Forms.Padding(1);
            this.panelTabStrip.Name = "panelTabStrip";
            this.panelTabStrip.Padding = new System.Windows.Forms.Padding(1);
            this.panelTabStrip.Size = new System.Drawing.Size(249, 23);
            this.panelTabStrip.TabIndex = 1;
            // 
            // tabStrip
            // 
            this.tabStrip.AllowDrop = true;
            this.tabStrip.BackColor = System.Drawing.Color.Black;
            this.tabStrip.AutoSize = true;
            this.tabStrip.ContextMenuStrip = this.m_ContextMenu;
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStrip.Location = new System.Drawing.Point(1, 1);
            this.tabStrip.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tabStrip.Size = new System.Drawing.Size(247, 21);
            this.tabStrip.TabIndex = 2;
            this.tabStrip.Text = "tabStrip";
            // 
            // tabStrip.SelectedPageChanged
            // 
            this.tabStrip.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabStrip_SelectedPageChanged);
            this.tabStrip.Paint += new System.Windows.Forms.PaintEventHandler(this.TabControlOnPaint);
            // 
            // resetButton
            // 
            this.resetButton.Active = true;
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resetButton.BackColor = System.Drawing.Color.Transparent;
            this.resetButton.BackgroundImage = global::L2.CommonControls.Properties.Resources.Reset_Gray_Wide;
            this.resetButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.resetButton.BottomGradientColour = System.Drawing.Color.Transparent;
            this.resetButton.ButtonLabel = "";
            this.resetButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetButton.InkColour = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resetButton.Location = new System.Drawing.Point(193, 7);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(53, 13);
            this.resetButton.TabIndex = 4;
            this.resetButton.TopGradientColour = System.Drawing.Color.Transparent;
            this.resetButton.Visible = false;
            this.resetButton.Click += OnResetButtonClick;
            // 
            // TabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BordersToPaint = L2.CommonControls.BaseControl.EBorders.BOTTOM_AND_LEFT_AND_RIGHT;
            this.BorderThickness = ((uint)(1u));
            this.Controls.Add(this.panelHost);
            this.Controls.Add(this.panelTabStrip);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "TabControl";
            this.Size = new System.Drawing.Size(249, 186);
            this.SpecificBordersToPaint = ((L2.CommonControls.BaseControl.EBordersSpecific)(((L2.CommonControls.BaseControl.EBordersSpecific.BOTTOM | L2.CommonControls.BaseControl.EBordersSpecific.LEFT)
            | L2.CommonControls.BaseControl.EBordersSpecific.RIGHT)));
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TabControlOnPaint);
            this.Resize += new System.EventHandler(this.OnTabControlResize);
            this.panelHost.ResumeLayout(false);
            this.panelHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBackground)).EndInit();
            this.m_ContextMenu.ResumeLayout(false);
            this.panelTabStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
