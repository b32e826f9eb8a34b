/*
 * Builds a preference page row by row from the option declarations a subclass constructor makes,
 * and keeps each control in step with the launcher's stored value. Each add-option call records an
 * Option and places its control. Once the control is both loaded and has a handle, FinalInit
 * registers every option with its default and UpdateOption as the callback, registers the page,
 * and shows the stored values. User edits call FireSettingsChanged or FireSettingsNotChanged after
 * every control is compared with its stored value, and SavePreferences sends only the options that
 * differ. _showingStoredValues keeps the page's own writes from counting as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// A preference page under its title whose options are each shown by one control, one row
    /// each: a check box (with the values it stands for when ticked and not), a combo box of
    /// OptionValue items, or a numeric box. The page registers its options with the launcher once
    /// it is loaded and has a handle, like EquitiesPreferences, and sends the changed ones on Apply.
    /// </summary>
    public class OptionsPreferenceControl : PreferenceControl, IPreferenceControl, IL2PluginConfig
    {
        /// <summary>One value of a combo-box option and the text shown for it.</summary>
        public class OptionValue
        {
            public OptionValue(string value, string text)
            {
                Value = value;
                Text = text;
            }

            public string Value { get; private set; }
            public string Text { get; private set; }

            /// <summary>
            /// The combo box shows each item's ToString, so the user sees Text while Value is what
            /// gets stored.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        private class Option
        {
            public string Name;
            public string DefaultValue;
            public Control Control;
            /// <summary>
            /// Used only for check boxes; null on combo and numeric options.
            /// </summary>
            public string CheckedValue;
            public string UncheckedValue;
        }

        /// <summary>
        /// Kept in the order the options are added, which is also the order of the rows and of
        /// registration.
        /// </summary>
        private readonly List<Option> _options = new List<Option>();
        private readonly string _nameKey;
        private bool _loaded = false;
        private bool _disposed = false;
        /// <summary>
        /// True while the page itself writes stored values into controls, so their change events
        /// are not taken as user edits.
        /// </summary>
        private bool _showingStoredValues = false;
        /// <summary>
        /// Top of the next row in pixels: the first row is at 32, then 58, 84 and so on, 26 apart.
        /// </summary>
        private int _nextRowTop = 32;
        private PanelWithBorder panelMain;
        private System.Windows.Forms.Label labelTitle;

        protected Translator translator = Translator.Instance;

        /// <summary>For the designer only.</summary>
        public OptionsPreferenceControl() : this(string.Empty)
        {
        }

        /// <param name="nameKey">The translator key of the page's name in the list.</param>
        protected OptionsPreferenceControl(string nameKey)
        {
            _nameKey = nameKey;
            InitializeComponent();
            labelTitle.Text = translator.GetWord(nameKey);
            // Both events lead to FinalInit, because either may come last and registration needs
            // both.
            Load += OptionsPreferenceControl_Load;
            HandleCreated += OptionsPreferenceControl_HandleCreated;
        }

        /// <summary>A check box option: ticked stands for "True", not ticked for "False".</summary>
        protected CheckBox AddCheckBoxOption(string optionName, string defaultValue, string text)
        {
            return AddCheckBoxOption(optionName, defaultValue, text, Boolean.TrueString, Boolean.FalseString);
        }

        protected CheckBox AddCheckBoxOption(string optionName, string defaultValue, string text, string checkedValue, string uncheckedValue)
        {
            var checkBox = new CheckBox { AutoSize = true, Text = text, Name = "check" + optionName };
            // No separate label is passed, since the check box carries its own text.
            AddRow(new Option { Name = optionName, DefaultValue = defaultValue, Control = checkBox, CheckedValue = checkedValue, UncheckedValue = uncheckedValue }, null);
            checkBox.CheckedChanged += OptionControl_Changed;
            return checkBox;
        }

        protected ComboBox AddComboBoxOption(string optionName, string defaultValue, string text, params OptionValue[] values)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "combo" + optionName, Width = 120 };
            comboBox.Items.AddRange(values);
            AddRow(new Option { Name = optionName, DefaultValue = defaultValue, Control = comboBox }, text);
            comboBox.SelectedIndexChanged += OptionControl_Changed;
            return comboBox;
        }

        protected NumericUpDown AddNumericOption(string optionName, string defaultValue, string text, decimal minimum, decimal maximum, decimal increment)
        {
            var numericUpDown = new NumericUpDown { Minimum = minimum, Maximum = maximum, Increment = increment, Name = "numeric" + optionName, Width = 70 };
            AddRow(new Option { Name = optionName, DefaultValue = defaultValue, Control = numericUpDown }, text);
            numericUpDown.ValueChanged += OptionControl_Changed;
            return numericUpDown;
        }

        /// <summary>Lays the option's control out on the next row, after its label when it has one.</summary>
        private void AddRow(Option option, string labelText)
        {
            // An unlabelled control sits at x 30. A label takes that place, 3 pixels below the row
            // top, and pushes the control to x 150.
            int left = 30;
            if (labelText != null)
            {
                var label = new System.Windows.Forms.Label { AutoSize = true, Text = labelText, Location = new System.Drawing.Point(left, _nextRowTop + 3) };
                panelMain.Controls.Add(label);
                left = 150;
            }
            option.Control.Location = new System.Drawing.Point(left, _nextRowTop);
            panelMain.Controls.Add(option.Control);
            _nextRowTop += 26;
            _options.Add(option);
        }

        private void OptionsPreferenceControl_HandleCreated(object sender, EventArgs e)
        {
            FinalInit();
        }

        private void OptionsPreferenceControl_Load(object sender, EventArgs e)
        {
            _loaded = true;
            FinalInit();
        }

        private void FinalInit()
        {
            // With no managed entry assembly the page never registers, so its controls stay
            // unconnected.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            // Runs once, only after both Load and handle creation, and never again once the
            // options handle exists.
            if (_loaded && IsHandleCreated && _pluginConfigOptions == null)
            {
                _pluginConfigOptions = new PluginConfigOptions();
                foreach (Option option in _options)
                {
                    _pluginConfigOptions.AddConfigOption(option.Name, option.DefaultValue, UpdateOption);
                }
                L2Application.RegisterPluginDirect(this);
                // Fills each control with the launcher's current value for its option and marks
                // the page unchanged.
                ResetToDefaultValues();
            }
        }

        /// <summary>Called back by the launcher with an option's new value.</summary>
        public void UpdateOption(string optionName, string newValue)
        {
            if (InvokeRequired)
            {
                // When called off the UI thread, the call is queued there again with the same
                // arguments.
                BeginInvoke(new PluginConfigChangeEventDelegate(UpdateOption), optionName, newValue);
                return;
            }

            // Names the page never declared are ignored.
            Option option = _options.Find(o => o.Name == optionName);
            if (option != null)
            {
                _showingStoredValues = true;
                Show(option, newValue);
                _showingStoredValues = false;
            }
        }

        private static void Show(Option option, string value)
        {
            var checkBox = option.Control as CheckBox;
            var comboBox = option.Control as ComboBox;
            var numericUpDown = option.Control as NumericUpDown;
            if (checkBox != null)
            {
                checkBox.Checked = IsTicked(option, value);
            }
            else if (comboBox != null)
            {
                // Clearing first means a value that matches no item leaves nothing selected. Null
                // matches the empty-string item, such as FX's Off entry. If two items share a
                // value, the last one stays selected.
                comboBox.SelectedIndex = -1;
                foreach (object item in comboBox.Items)
                {
                    var optionValue = item as OptionValue;
                    if (optionValue != null && optionValue.Value == (value ?? string.Empty)) comboBox.SelectedItem = item;
                }
            }
            else if (numericUpDown != null)
            {
                decimal number;
                // An unparsable or out-of-range value leaves the box unchanged, since
                // NumericUpDown.Value throws outside Minimum to Maximum. For example, "500"
                // against SubmitTimeout's 1000 minimum is skipped.
                if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number)
                    && number >= numericUpDown.Minimum && number <= numericUpDown.Maximum)
                {
                    numericUpDown.Value = number;
                }
            }
        }

        /// <summary>Whether the value stands for a ticked box ("true" in any case for a True/False option).</summary>
        private static bool IsTicked(Option option, string value)
        {
            bool ticked;
            // Example: with CheckedValue "True", "true" fails the exact match but parses as true,
            // so the box ticks. With CheckedValue "LimitDay", only that exact string ticks, and
            // empty or null does not.
            return value == option.CheckedValue || (option.CheckedValue == Boolean.TrueString && bool.TryParse(value, out ticked) && ticked);
        }

        private static string ValueShown(Option option)
        {
            var checkBox = option.Control as CheckBox;
            var comboBox = option.Control as ComboBox;
            var numericUpDown = option.Control as NumericUpDown;
            if (checkBox != null) return checkBox.Checked ? option.CheckedValue : option.UncheckedValue;
            // No selection reads as the empty string.
            if (comboBox != null) return comboBox.SelectedItem is OptionValue ? ((OptionValue)comboBox.SelectedItem).Value : string.Empty;
            // Numbers are written with the invariant culture, e.g. 30000 as "30000", so the stored
            // text does not depend on the user's locale.
            return numericUpDown.Value.ToString(CultureInfo.InvariantCulture);
        }

        private bool IsChanged(Option option)
        {
            string stored = _pluginConfigOptions.GetOption(option.Name);
            string shown = ValueShown(option);
            // Numbers compare by value, so a stored "30000.0" equals a shown 30000. Stored text
            // that does not parse always counts as changed.
            if (option.Control is NumericUpDown)
            {
                decimal number;
                return !decimal.TryParse(stored, NumberStyles.Number, CultureInfo.InvariantCulture, out number) || number != decimal.Parse(shown, CultureInfo.InvariantCulture);
            }
            if (option.Control is CheckBox)
                return IsTicked(option, stored) != ((CheckBox)option.Control).Checked;
            return (stored ?? string.Empty) != shown;
        }

        private void OptionControl_Changed(object sender, EventArgs e)
        {
            // Ignores the page's own writes and any edit before registration, when there is
            // nothing stored to compare with.
            if (_showingStoredValues || _pluginConfigOptions == null) return;

            // Checks every option, so undoing the last edit switches the page back to not changed.
            if (_options.Exists(IsChanged))
                FireSettingsChanged();
            else
                FireSettingsNotChanged();
        }

        /// <summary>Sends each option whose shown value differs from the stored one.</summary>
        public bool SavePreferences()
        {
            if (_pluginConfigOptions != null)
            {
                foreach (Option option in _options)
                {
                    if (IsChanged(option))
                        _pluginConfigOptions.InformLauncherOfConfigChange(option.Name, ValueShown(option));
                }
            }
            // Always reports success; nothing is sent when the page never registered.
            return true;
        }

        public override void ResetToDefaultValues()
        {
            if (_pluginConfigOptions == null) return;

            foreach (Option option in _options)
            {
                UpdateOption(option.Name, _pluginConfigOptions.GetOption(option.Name));
            }
            // The controls now match the stored values, so the page is marked unchanged.
            FireSettingsNotChanged();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            // Null until FinalInit has registered the page.
            get { return _pluginConfigOptions; }
        }

        public override string ToString()
        {
            // The page list shows the translated page name.
            return translator.GetWord(_nameKey);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelMain = new PanelWithBorder();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Black;
            this.panelMain.BorderColor = System.Drawing.Color.Gray;
            this.panelMain.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panelMain.BorderThickness = ((uint)(1u));
            this.panelMain.Controls.Add(this.labelTitle);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.GradientBackground = false;
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.panelMain.Size = new System.Drawing.Size(308, 207);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(16, 8);
            this.labelTitle.Name = "labelTitle";
            // 
            // OptionsPreferenceControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionsPreferenceControl";
            this.Size = new System.Drawing.Size(308, 207);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The flag keeps repeated Dispose calls from unregistering twice, and only a
            // registered page unregisters.
            if (!_disposed)
            {
                _disposed = true;
                if (_pluginConfigOptions != null)
                {
                    L2Application.UnRegisterPluginDirect(this);
                }
            }
            base.Dispose(disposing);
        }
    }
}
