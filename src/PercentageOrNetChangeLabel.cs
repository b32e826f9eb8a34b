using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls
{
    /// <summary>
    /// Toggles the global option EquitiesSummaryPanelShowPercentageChange: a click switches every
    /// summary panel between the net change and the percentage change. It shows the sign of the
    /// mode a click switches to.
    /// </summary>
    public class PercentageOrNetChangeLabel : Label
    {
        public const string OPTION_NAME = "EquitiesSummaryPanelShowPercentageChange";

        private IL2LocalConfigRepositoryPluginHandle _pluginOptions;
        private bool _showingPercentage;

        public PercentageOrNetChangeLabel()
        {
            Cursor = Cursors.Hand;
            ShowMode();
        }

        /// <summary>The option store; setting it reads the current mode and follows its changes.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IL2LocalConfigRepositoryPluginHandle PluginOptions
        {
            get { return _pluginOptions; }
            set
            {
                if (value == null) return;
                _pluginOptions = value;
                bool.TryParse(_pluginOptions.GetOption(OPTION_NAME), out _showingPercentage);
                _pluginOptions.SubscribeToGlobalConfigOption(OPTION_NAME, OptionChanged);
                ShowMode();
            }
        }

        public string ToolTipMessage
        {
            get { return _showingPercentage ? "Show net change" : "Show percentage change"; }
        }

        private void OptionChanged(string optionName, string optionValue)
        {
            bool showPercentage;
            if (!bool.TryParse(optionValue, out showPercentage)) return;
            _showingPercentage = showPercentage;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(ShowMode));
            else ShowMode();
        }

        private void ShowMode()
        {
            Text = _showingPercentage ? "#" : "%";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_pluginOptions != null)
                _pluginOptions.InformLauncherOfConfigChange(OPTION_NAME, (!_showingPercentage).ToString());
        }
    }
}
