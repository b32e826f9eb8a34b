/*
 * Edits four boolean equities display settings (single stock mode, ladder dealing, full book view
 * and always showing the volume matrix). Each setting is held in a field, mirrored by a checkbox
 * or radio button, and registered as a plugin config option. Registration waits until both Load
 * and HandleCreated have fired. Launcher values arrive through the Update* callbacks, which set
 * the field and marshal the control change onto the UI thread. User edits set the field and raise
 * changed or not-changed by comparing against the stored option, and SavePreferences pushes all
 * four values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business.Rest.Session;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Ladder;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Preferences
{
    public partial class EquitiesPreferences : PreferenceControl, IPreferenceControl, IL2PluginConfig
    {
        /// <summary>
        /// Confirmation dialog shown when the ladder dealing box becomes checked after
        /// _userSelected is set.
        /// </summary>
        private LadderConfirmForm _ladderConfirmForm;
        /// <summary>
        /// Set in Load; FinalInit only registers once this is true and the handle also exists.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Guards LocalDispose so the unregistering step runs at most once.
        /// </summary>
        private bool _disposed = false;
        private bool _singleStockMode = false;
        private bool _fullBookView = false;
        private bool _ladderDealing = false;
        /// <summary>
        /// While false, checking the ladder dealing box skips the confirmation dialog. It is set by
        /// a click on the box or after any parsed ladder dealing value from UpdateLadderDealing.
        /// </summary>
        private bool _userSelected = false;
        private bool _alwaysShowMatrix = false;
        /// <summary>
        /// Form placed over the parent while the ladder confirmation is open; the dialog is owned
        /// by it.
        /// </summary>
        private BlanketForm _blanketForm;
        private readonly MainSessionView _mainSession;

        private Translator translator = Translator.Instance;

        /// <summary>
        /// Both events call FinalInit because neither firing order is assumed; whichever arrives
        /// second finds both conditions true.
        /// </summary>
        public EquitiesPreferences()
        {
            InitializeComponent();
            Load += EquitiesPreferences_Load;
            HandleCreated += EquitiesPreferences_HandleCreated;
            _mainSession = MainSessionView.Instance;
        }

        private void EquitiesPreferences_HandleCreated(object sender, EventArgs e)
        {
            FinalInit();
        }

        private void EquitiesPreferences_Load(object sender, EventArgs e)
        {
            _loaded = true;
            FinalInit();
            PerformTranslations();
        }

        private void PerformTranslations()
        {
            label1.Text = translator.GetWord("Preferences_DisplayOptions");
            checkSingleStock.Text = translator.GetWord("PreferencesEquities_SingleStock");
            checkAlwaysShowMatrix.Text = translator.GetWord("Preferences_PermMatrix");
            radioFullBook.Text = translator.GetWord("PreferencesEquities_FullBook");
            radioAggregate.Text = translator.GetWord("PreferencesEquities_AggBook");
            checkLadderDealing.Text = translator.GetWord("Preferences_LadderDealing");
        }

        private void FinalInit()
        {
            // GetEntryAssembly returns null when there is no managed entry point, for instance in
            // some design-time hosts, so nothing is registered there.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            if (_loaded && IsHandleCreated)
            {
                // Each option starts from the current field value and names the callback used to
                // push stored values back into this control.
                _pluginConfigOptions = new PluginConfigOptions();
                _pluginConfigOptions.AddConfigOption("SingleStockMode", _singleStockMode.ToString(),
                    UpdateSingleStockMode);
                _pluginConfigOptions.AddConfigOption("EquitiesOneClickDealing", Convert.ToString(_ladderDealing),
                    UpdateLadderDealing);
                _pluginConfigOptions.AddConfigOption("EqFullBookView", Convert.ToString(_fullBookView),
                    UpdateFullBookView);
                _pluginConfigOptions.AddConfigOption("EquitiesAlwaysShowMatrix", Convert.ToString(_alwaysShowMatrix), 
                    UpdateAlwaysShowMatrix);
                L2Application.RegisterPluginDirect(this);
                // Both radios are set explicitly so one is always checked, even when _fullBookView
                // is false.
                radioFullBook.Checked = _fullBookView;
                radioAggregate.Checked = !_fullBookView;
            }
        }

        /// <summary>
        /// Called from Dispose before components are released; unregistering happens only when
        /// config options exist, and FinalInit creates them together with registration.
        /// </summary>
        protected void LocalDispose()
        {
            if (!_disposed)
            {
                _disposed = true;

                if (_pluginConfigOptions != null)
                {
                    L2Application.UnRegisterPluginDirect(this);
                }
            }
        }

        /// <summary>
        /// Returns the translated name instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return translator.GetWord("PreferencesEquities_Name");
        }

        /// <summary>
        /// Strings that do not parse as bool are ignored. For example, "True" while the field is
        /// false sets the field first, then queues the checkbox change, whose CheckedChanged
        /// handler reads the same value.
        /// </summary>
        public void UpdateSingleStockMode(string optionName, string newValue)
        {
            bool oldValue;
            if (Boolean.TryParse(newValue, out oldValue))
            {
                if (oldValue != _singleStockMode)
                {
                    _singleStockMode = oldValue;
                    BeginInvoke((MethodInvoker) (() => { checkSingleStock.Checked = _singleStockMode; }));
                }
            }
        }

        private void checkSingleStock_CheckedChanged(object sender, EventArgs e)
        {
            _singleStockMode = checkSingleStock.Checked;
            CheckIfUpdateNeeded("SingleStockMode", Convert.ToString(_singleStockMode));
        }

        /// <summary>
        /// Forces false whenever the session is not MiFID II compliant, whatever the input. Invoke
        /// runs the checkbox change synchronously before _userSelected is set. For example, "True"
        /// on a compliant session checks the box without the confirmation dialog, and only later
        /// checks prompt.
        /// </summary>
        public void UpdateLadderDealing(string optionName, string newValue)
        {
            bool oldValue;
            if (Boolean.TryParse(newValue, out oldValue))
            {
                if (!_mainSession.IsMifid2Compliant)
                {
                    oldValue = false;
                }
                if (oldValue != _ladderDealing)
                {
                    _ladderDealing = oldValue;
                    Invoke((MethodInvoker) (() => { checkLadderDealing.Checked = _ladderDealing; }));
                }

                _userSelected = true;
            }
        }

        private void checkLadderDealing_Click(object sender, EventArgs e)
        {
            _userSelected = true;
        }

        /// <summary>
        /// A user-driven check opens the modal confirmation, and in that branch the field is set
        /// only by the accept callback. Unchecking, or a check before _userSelected is set, copies
        /// the box state straight into the field.
        /// </summary>
        private void checkLadderDealing_CheckedChanged(object sender, EventArgs e)
        {
            if (_userSelected && checkLadderDealing.Checked)
            {
                _ladderConfirmForm = new LadderConfirmForm();
                _ladderConfirmForm.StartPosition = FormStartPosition.Manual;
                // Centred horizontally on the parent and an eighth of its height down. For
                // example, parent X=100, width 800, dialog width 400 gives X=100+(800-400)/2=300.
                _ladderConfirmForm.Location = new Point(ParentForm.Location.X + ((ParentForm.Width - _ladderConfirmForm.Width) / 2),
                                                        ParentForm.Location.Y + ParentForm.Height / 8);
                _ladderConfirmForm.OnAcceptedOrDeclined += _ladderConfirmForm_OnAcceptedOrDeclined;
                // The parent, blanket and dialog are all TopMost so the stack stays above other
                // windows while the modal dialog is open.
                ParentForm.TopMost = true;
                _blanketForm = new BlanketForm(ParentForm);
                _blanketForm.TopMost = true;
                _blanketForm.Show();
                _ladderConfirmForm.Owner = _blanketForm;
                _ladderConfirmForm.TopMost = true;
                _ladderConfirmForm.ShowDialog();
            }
            else
            {
                _ladderDealing = checkLadderDealing.Checked;
            }
            CheckIfUpdateNeeded("EquitiesOneClickDealing", Convert.ToString(_ladderDealing));
        }

        /// <summary>
        /// Declining unchecks the box, which re-enters checkLadderDealing_CheckedChanged through
        /// its else branch and sets the field to false.
        /// </summary>
        private void _ladderConfirmForm_OnAcceptedOrDeclined(bool param)
        {
            if (!param)
            {
                checkLadderDealing.Checked = false;
            }
            else
            {
                _ladderDealing = checkLadderDealing.Checked;
            }

            if (_blanketForm != null)
            {
                _blanketForm.Close();
                // Switched to true and then back to false so the parent is not left pinned above
                // other windows.
                ParentForm.TopMost = true;
                ParentForm.TopMost = false;
            }
        }

        public void UpdateFullBookView(string optionName, string newValue)
        {
            bool oldValue;
            if (Boolean.TryParse(newValue, out oldValue))
            {
                if (oldValue != _fullBookView)
                {
                    _fullBookView = oldValue;
                    BeginInvoke((MethodInvoker) (() =>
                    {
                        radioFullBook.Checked = _fullBookView;
                        radioAggregate.Checked = !_fullBookView;
                    }));
                }
            }
        }

        /// <summary>
        /// Wired only to radioFullBook. It fires on both checking and unchecking, and the two
        /// radios share a container, so choosing Aggregate also reaches here.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            _fullBookView = radioFullBook.Checked;
            CheckIfUpdateNeeded("EqFullBookView", Convert.ToString(_fullBookView));
        }

        public void UpdateAlwaysShowMatrix(string optionName, string newValue)
        {
            bool oldValue;
            if (Boolean.TryParse(newValue, out oldValue))
            {
                if (oldValue != _alwaysShowMatrix)
                {
                    _alwaysShowMatrix = oldValue;
                    BeginInvoke((MethodInvoker) (() => { checkAlwaysShowMatrix.Checked = _alwaysShowMatrix; }));
                }
            }
        }

        private void checkAlwaysShowMatrix_CheckedChanged(object sender, EventArgs e)
        {
            _alwaysShowMatrix = checkAlwaysShowMatrix.Checked;
            CheckIfUpdateNeeded("EquitiesAlwaysShowMatrix", Convert.ToString(_alwaysShowMatrix));
        }

        /// <summary>
        /// Pushes all four current values whether or not they changed, and returns true even when
        /// no options exist.
        /// </summary>
        public bool SavePreferences()
        {
            if (_pluginConfigOptions != null)
            {
                _pluginConfigOptions.InformLauncherOfConfigChange("SingleStockMode", _singleStockMode.ToString());
                _pluginConfigOptions.InformLauncherOfConfigChange("EquitiesOneClickDealing",
                    Convert.ToString(_ladderDealing));
                _pluginConfigOptions.InformLauncherOfConfigChange("EqFullBookView",
                    Convert.ToString(_fullBookView));
                _pluginConfigOptions.InformLauncherOfConfigChange("EquitiesAlwaysShowMatrix", 
                    Convert.ToString(_alwaysShowMatrix));
            }
            return true;
        }

        /// <summary>
        /// Hidden from the designer's property grid and from code serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions => _pluginConfigOptions;

        /// <summary>
        /// Needs _pluginConfigOptions to exist. It compares the candidate against the stored
        /// setting, so returning a control to its saved state raises not-changed.
        /// </summary>
        private void CheckIfUpdateNeeded(string configName, string configValue)
        {
            bool isChanged = _pluginConfigOptions.HasSettingChanged(configName, configValue);
            if (isChanged)
                FireSettingsChanged();
            else
            {
                FireSettingsNotChanged();
            }
        }

        /// <summary>
        /// Re-reads each stored option through the Update callbacks. UI changes follow the same
        /// path as launcher pushes, and ladder dealing is still forced off when the session is not
        /// compliant. The option name is passed empty because the callbacks do not use it.
        /// </summary>
        public override void ResetToDefaultValues()
        {
            UpdateSingleStockMode(String.Empty, _pluginConfigOptions.GetOption("SingleStockMode"));
            UpdateLadderDealing(String.Empty, _pluginConfigOptions.GetOption("EquitiesOneClickDealing"));
            UpdateFullBookView(String.Empty, _pluginConfigOptions.GetOption("EqFullBookView"));
            UpdateAlwaysShowMatrix(String.Empty, _pluginConfigOptions.GetOption("EquitiesAlwaysShowMatrix"));
        }
    }
}
