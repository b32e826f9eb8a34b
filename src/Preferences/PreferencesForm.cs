/*
 * Hosts a preferences dialog as a launcher plugin: the list box on the left holds the page
 * controls themselves, and selecting one shows that page filling the right pane while hiding the
 * previous one. Each page raises SettingsChanged with a pending-changes flag; the form keeps the
 * set of pages currently reporting true and flips the buttons between an enabled Apply with Cancel
 * and a disabled Apply with Close. Construction hooks the events and fills the list, Load picks
 * the initial page, Apply saves every page, and Cancel either resets the visible page or closes
 * the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using Autofac;

using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Preferences
{
    public partial class PreferencesForm : Form, IL2DotNetLauncherPlugin2
    {
        /// <summary>
        /// Set only in the Load handler; FinalInit needs both this and a created handle before it
        /// selects anything.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Makes LocalDispose run its unsubscribing only once, however many times Dispose is
        /// called.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Holds obj.ToString() from CreatePluginParams and is handed back through
        /// PersistantObjectData.
        /// </summary>
        private string _persistantObjectData;
        private string _uniqueId;
        private PluginParameters _parameters = null;
        
        /// <summary>
        /// Index of the page currently shown, or -1 before the first selection;
        /// listMain_SelectedIndexChanged uses it to hide that page when another is chosen.
        /// </summary>
        private int _currentSelection = -1;
        /// <summary>
        /// Pages whose latest SettingsChanged report was true; being a set, a page that reports
        /// true twice still counts once.
        /// </summary>
        private HashSet<object> _changedPages = new HashSet<object>();
        private Translator translator = Translator.Instance;
        /// <summary>
        /// Control name passed to the second constructor, applied in the Load handler once the list
        /// has its default selection.
        /// </summary>
        private string ctrlToSelect;

        public event EventHandler PluginClosed;

        public PreferencesForm()
        {
            Construction();
        }

        private void Construction()
        {
            // Designer setup must come first because every step below uses the page fields it
            // creates.
            InitializeComponent();

            // If we're in a build server environment, the entry assembly won't be set and we won't have access to resources.
            if (Assembly.GetEntryAssembly() == null)
                return;

            // When there is no entry assembly the method returned above, so none of these handlers
            // are hooked and the list stays empty.
            this.FormClosing += new FormClosingEventHandler(PreferencesForm_FormClosing);
            this.Load += new System.EventHandler(this.PreferencesForm_Load);
            this.HandleCreated += new EventHandler(this.PreferencesForm_HandleCreated);

            // Create controls
            this.CreateControls();
        }

        /// <summary>
        /// Open Preferences and direct the selection to the named preference control.
        /// </summary>
        /// <param name="selectThisControl"></param>
        public PreferencesForm(string selectThisControl)
        {
            Construction();
            // Stored after Construction and used only when Load fires, so the named page wins over
            // the default first-page selection.
            ctrlToSelect = selectThisControl;
        }

        private void PreferencesForm_HandleCreated(object sender, EventArgs e)
        {
            this.FinalInit();
        }

        private void PreferencesForm_Load(object sender, System.EventArgs e)
        {
            this._loaded = true;
            // By Load the handle normally exists, so this call selects index 0, which in turn
            // raises SelectedIndexChanged and makes the first page visible.
            this.FinalInit();
            
            // Runs after FinalInit so a named page replaces the default first page; a null name
            // leaves page 0 selected.
            SelectControl(ctrlToSelect);
            PerformTranslations();
            // Starts the dialog in the no-changes state: Apply disabled and the cancel button
            // labelled Close.
            SettingsNotChanged();
        }

        private void PerformTranslations()
        {
            this.Text = translator.GetWord("Preferences_Name");
            this.btnApply.LabelText = translator.GetWord("Preferences_Apply");
            this.btnCancel.LabelText = translator.GetWord("Preferences_Cancel");
        }

        /// <summary>
        /// Called from both HandleCreated and Load; it acts only once both have happened, so
        /// whichever of the two events comes second does the work.
        /// </summary>
        private void FinalInit()
        {
            if (this._loaded && this.IsHandleCreated)
            {
                // If we're in a build server environment, the entry assembly won't be set and we won't have access to resources.
                if (Assembly.GetEntryAssembly() == null)
                    return;

                if (this.listMain.Items.Count > 0)
                {
                    this.listMain.SelectedIndex = 0;
                }
            }
        }

        private void LocalDispose()
        {
            if (!this._disposed)
            {
                this._disposed = true;
                // Removes the same handler that CreateControls added to each of the ten pages, so
                // pages stop calling back into this form after disposal.
                this.ctrlDealing.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlEquities.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlFutures.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlPositions.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlTradebook.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlOTC.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlFX.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlGeneral.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlSearch.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
                this.ctrlApperance.SettingsChanged -= new EventHandler<bool>(this.OnSettingsChanged);
            }
        }

        private void CreateControls()
        {
            // Every page fills the right pane; they overlap, and visibility alone decides which
            // one is seen.
            this.ctrlDealing.Dock = DockStyle.Fill;
            this.ctrlEquities.Dock = DockStyle.Fill;
            this.ctrlFutures.Dock = DockStyle.Fill;
            this.ctrlPositions.Dock = DockStyle.Fill;
            this.ctrlTradebook.Dock = DockStyle.Fill;
            this.ctrlOTC.Dock = DockStyle.Fill;
            this.ctrlFX.Dock = DockStyle.Fill;
            this.ctrlGeneral.Dock = DockStyle.Fill;
            this.ctrlSearch.Dock = DockStyle.Fill;
            this.ctrlApperance.Dock = DockStyle.Fill;

            this.ctrlDealing.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlEquities.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlFutures.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlPositions.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlTradebook.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlOTC.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlFX.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlGeneral.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlSearch.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);
            this.ctrlApperance.SettingsChanged += new EventHandler<bool>(this.OnSettingsChanged);

            // Make invisible until the list is set up
            this.ctrlDealing.Visible = false;
            this.ctrlEquities.Visible = false;
            this.ctrlFutures.Visible = false;
            this.ctrlPositions.Visible = false;
            this.ctrlTradebook.Visible = false;
            this.ctrlOTC.Visible = false;
            this.ctrlFX.Visible = false;
            this.ctrlGeneral.Visible = false;
            this.ctrlSearch.Visible = false;
            this.ctrlApperance.Visible = false;

            // The list order here sets the page order, so index 0 (the page FinalInit selects) is
            // the dealing page; Search is placed before General even though General is added to
            // the pane first.
            this.listMain.Items.Add(this.ctrlDealing);
            this.listMain.Items.Add(this.ctrlEquities);
            this.listMain.Items.Add(this.ctrlFutures);
            this.listMain.Items.Add(this.ctrlPositions);
            this.listMain.Items.Add(this.ctrlTradebook);
            this.listMain.Items.Add(this.ctrlOTC);
            this.listMain.Items.Add(this.ctrlFX);
            this.listMain.Items.Add(this.ctrlSearch);
            this.listMain.Items.Add(this.ctrlGeneral);
            this.listMain.Items.Add(this.ctrlApperance);

        }

        /// <summary>
        /// Each page reports true when it has pending changes. The form shows pending changes while
        /// any page's most recent report is true.
        /// </summary>
        private void OnSettingsChanged(object sender, bool e)
        {
            // Example: two pages report true, giving a count of 2; one then reports false, leaving
            // 1, so Apply stays enabled until the other also reports false.
            if (e)
            {
                this._changedPages.Add(sender);
            }
            else
            {
                this._changedPages.Remove(sender);
            }

            if (this._changedPages.Count > 0)
            {
                this.SettingsChanged();
            }
            else
            {
                this.SettingsNotChanged();
            }
        }

        /// <summary>
        /// The Apply button's Enabled state shows whether changes are pending, and
        /// btnCancel_Click reads it.
        /// </summary>
        private void SettingsChanged()
        {
            // Apply's Enabled state doubles as the pending-changes flag that btnCancel_Click
            // checks.
            this.btnApply.Enabled = true;
            this.btnCancel.LabelText = "Cancel";
        }

        private void SettingsNotChanged()
        {
            this.btnApply.Enabled = false;
            this.btnCancel.LabelText = "Close";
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
            set { _parameters = value; }
        }

        public PluginParameters CreatePluginParams(object obj, string additionalParameters)
        {
            // If we're in a build server environment, the entry assembly won't be set and we won't have access to resources.
            if (Assembly.GetEntryAssembly() == null)
                return null;

            // The returned parameters are always null; only the string form of obj is kept.
            _persistantObjectData = obj.ToString();
            return null;
        }

        public void UpdateParams(object obj)
        {
            try
            {
                // If we're in a build server environment, the entry assembly won't be set and we won't have access to resources.
                if (Assembly.GetEntryAssembly() == null)
                    return;
                
                // Beyond the guards this method takes no action; any exception is logged with
                // whether obj was null.
                if (!IsHandleCreated)
                    return;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.Error, "UpdateParams error" + e.Message + (obj == null ? "obj null" : "obj not null"));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataID
        {
            get { return "Preferences"; }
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

        private void PreferencesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Forwards the closing form's sender to listeners; nothing is raised if no one has
            // subscribed.
            if (this.PluginClosed != null)
            {
                this.PluginClosed(sender, new EventArgs());
            }
        }

        private void listMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Hide the previously selected item
            if (this._currentSelection != -1)
            {
                // The stored index points at the page shown before this change; the as-cast skips
                // any item that is not a Control.
                Control c = this.listMain.Items[this._currentSelection] as Control;
                if (c != null)
                {
                    c.Visible = false;
                }
            }

            // Show the current selection
            if (this.listMain.SelectedIndex != -1)
            {
                Control c = this.listMain.Items[this.listMain.SelectedIndex] as Control;
                if (c != null)
                {
                    c.Visible = true;
                }
            }

            // Example: moving from item 0 to item 3 hides item 0, shows item 3 and stores 3 for
            // the next change; clearing the selection stores -1.
            this._currentSelection = this.listMain.SelectedIndex;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // With changes pending the button acts as Cancel and resets only the page at
            // _currentSelection; with none pending it closes the form.
            if (this.btnApply.Enabled)
            {
                PreferenceControl pc = this.listMain.Items[this._currentSelection] as PreferenceControl;
                if (pc != null)
                {
                    pc.ResetToDefaultValues();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Saves every page in the list, not just the visible one. Apply is disabled afterwards
        /// only if every save succeeded.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // Example: if nine pages save and one returns false, the nine leave _changedPages
            // while the failed one stays, and Apply remains enabled.
            bool aContainerFailed = false;
            // Items are the page controls added in CreateControls, so every item is cast to
            // Control here.
            foreach (Control c in this.listMain.Items)
            {
                IPreferenceControl ipc = c as IPreferenceControl;
                if (ipc != null)
                {
                    if (!ipc.SavePreferences())
                        aContainerFailed = true;
                    else
                        this._changedPages.Remove(c);
                }
            }

            if (!aContainerFailed)
                this.SettingsNotChanged();
        }

        public void SelectControl(string ctrl)
        {
            if (ctrl != null)
            {
                int i = 0;
                while (i < this.listMain.Items.Count - 1)
                {
                    i++;
  
                    // Matches against the Name values set in the designer, such as "ctrlFX"; if
                    // several matched, the last one found would stay selected.
                    if ((this.listMain.Items[i] as Control).Name == ctrl)
                    {
                        this.listMain.SelectedIndex = i;
                    }
                }
            }
        }
    }
}
