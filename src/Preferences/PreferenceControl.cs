using System;
using System.Globalization;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// Base of the preference pages. A page keeps its options in _pluginConfigOptions and reports
    /// through SettingsChanged whether what it shows differs from the stored options.
    /// </summary>
    public class PreferenceControl : UserControl
    {
        protected PluginConfigOptions _pluginConfigOptions;

        /// <summary>True when the page has changes that Apply would send.</summary>
        public event EventHandler<bool> SettingsChanged;

        protected void FireSettingsChanged()
        {
            if (SettingsChanged != null) SettingsChanged(this, true);
        }

        protected void FireSettingsNotChanged()
        {
            if (SettingsChanged != null) SettingsChanged(this, false);
        }

        /// <summary>
        /// Compares the value with the stored option, as numbers when numeric is set (so "2" and
        /// "2.0" are the same), and reports the result. Nothing is reported before the page has
        /// created its options.
        /// </summary>
        protected void CheckIfUpdateNeeded(string configName, string configValue, bool numeric)
        {
            if (_pluginConfigOptions == null) return;

            string stored = _pluginConfigOptions.GetOption(configName);
            bool changed;
            decimal storedNumber, number;
            if (numeric && decimal.TryParse(stored, NumberStyles.Number, CultureInfo.InvariantCulture, out storedNumber)
                        && decimal.TryParse(configValue, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                changed = storedNumber != number;
            }
            else
            {
                changed = stored != configValue;
            }

            if (changed)
                FireSettingsChanged();
            else
                FireSettingsNotChanged();
        }

        /// <summary>Shows the stored options again, dropping the changes not applied.</summary>
        public virtual void ResetToDefaultValues()
        {
        }
    }
}
