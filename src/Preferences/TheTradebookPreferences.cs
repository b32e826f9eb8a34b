/*
 * Edits two stored options: the pane split mode, chosen with three radio buttons, and a custom WAV
 * sound path. On load it builds the plugin config options, registers the control with the
 * application, translates its labels and fills the sound box. Radio and text edits are reported
 * through CheckIfUpdateNeeded. SavePreferences pushes the current values to the launcher, and
 * ResetToDefaultValues loads the stored values back into the controls. LocalDispose unregisters
 * the control once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Preferences
{
	public partial class TheTradebookPreferences : PreferenceControl, IPreferenceControl, IL2PluginConfig
  {
    #region private fields

    private bool _disposed = false;
	  private Translator translator = Translator.Instance;
    private string _splitterValue;

    #endregion

    #region constructor

    public TheTradebookPreferences()
    {
      InitializeComponent();
      this.Load += new EventHandler(PositionsPreferences_Load);

    }
    #endregion


    #region public methods
    #region private methods
    /// <summary>
    /// With no entry assembly this returns before _pluginConfigOptions is created. SavePreferences
    /// and LocalDispose then skip their work, and ConfigurationOptions returns null.
    /// </summary>
    private void PositionsPreferences_Load(object sender, EventArgs e)
    {
      if (Assembly.GetEntryAssembly() == null) return;

      _splitterValue = "";
      _pluginConfigOptions = new PluginConfigOptions();
      // UpdateSplitter is registered as the callback for "PositionsSplitter". The empty starting
      // value matches no mode, so UpdateSplitter leaves all three radios unchecked.
      _pluginConfigOptions.AddConfigOption("PositionsSplitter", _splitterValue, UpdateSplitter);
	    _pluginConfigOptions.AddConfigOption("PositionsCustomSounds", soundPathTextBox.Text);

      L2Application.RegisterPluginDirect(this);
      PerformTranslations();
      // TextChanged is hooked only after the stored path is loaded, so loading it does not report
      // an edit.
      soundPathTextBox.Text = _pluginConfigOptions.GetOption("PositionsCustomSounds");
	    soundPathTextBox.TextChanged += new EventHandler(SoundPathTextBox_TextChanged);
    }

	  private void SoundPathTextBox_TextChanged(object sender, EventArgs e)
	  {
		  CheckIfUpdateNeeded("PositionsCustomSounds",Convert.ToString(soundPathTextBox.Text),false);
	  }

	  private void PerformTranslations()
    {
      label1.Text = translator.GetWord("PreferencesPositions_Pane");
      radioOpenPositions.Text = translator.GetWord("PreferencesPositions_OpenPositions");
      radioOrdersToOpen.Text = translator.GetWord("PreferencesPositions_OrdersToOpen");
    }

    #endregion
    #region protected methods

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
    /// Returns the translated panel name instead of the type name.
    /// </summary>
    public override string ToString()
    {
      return translator.GetWord("PreferencesPositions_Name");
    }

    #endregion
    #region public methods

    public void UpdateSplitter(string optionName, string newValue)
    {
      // When called off the UI thread, this queues itself with BeginInvoke and returns before any
      // radio changes.
      if (InvokeRequired)
      {
        BeginInvoke(new TwoParamsDelegate<string, string>(UpdateSplitter), optionName, newValue);
        return;
      }

      // For example, "OPEN_POS" checks radioOpenPositions, and its CheckedChanged handler clears
      // the other two radios. Any other value, including "", unchecks all three.
      if (newValue == SPLITTER_MODE_5050)
      {
        radio5050.Checked = true;
      }
      else if (newValue == SPLITTER_MODE_OPEN_POS)
      {
        radioOpenPositions.Checked = true;
      }
      else if (newValue == SPLITTER_MODE_ORDERS_TO_OPEN)
      {
        radioOrdersToOpen.Checked = true;
      }
      else
      {
        // if option not specified, select no options.
        radioOrdersToOpen.Checked = false;
        radioOpenPositions.Checked = false;
        radio5050.Checked = false;
      }

      // The raw value is kept even when it matches no mode and no radio shows it.
      _splitterValue = newValue;
    }

    /// <summary>
    /// The splitter value is sent only if a radio is checked. The sound path is sent only when it
    /// differs from the stored option. The method returns true in every case.
    /// </summary>
    public bool SavePreferences()
    {
      if (_pluginConfigOptions != null)
      {
        if (radio5050.Checked)
          _pluginConfigOptions.InformLauncherOfConfigChange("PositionsSplitter", SPLITTER_MODE_5050);
        else if (radioOpenPositions.Checked)
          _pluginConfigOptions.InformLauncherOfConfigChange("PositionsSplitter", SPLITTER_MODE_OPEN_POS);
        else if (radioOrdersToOpen.Checked)
          _pluginConfigOptions.InformLauncherOfConfigChange("PositionsSplitter", SPLITTER_MODE_ORDERS_TO_OPEN);
	      if (soundPathTextBox.Text != _pluginConfigOptions.GetOption("PositionsCustomSounds"))
		      _pluginConfigOptions.InformLauncherOfConfigChange("PositionsCustomSounds", soundPathTextBox.Text);
	    }

      return true;
    }

    #endregion
    #region public properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
    {
      get { return _pluginConfigOptions; }
    }

    /// <summary>
    /// The other two radios are cleared before _splitterValue changes. Their own handlers therefore
    /// run first and report the previous value, and then this handler reports the new one. The
    /// other two radio handlers work the same way.
    /// </summary>
    void radio5050_CheckedChanged(object sender, EventArgs e)
    {
      if (radio5050.Checked)
      {
        radioOpenPositions.Checked = radioOrdersToOpen.Checked = false;
        _splitterValue = SPLITTER_MODE_5050;
      }
		  CheckIfUpdateNeeded("PositionsSplitter",Convert.ToString(_splitterValue),false);
    }

    void radioOpenPositions_CheckedChanged(object sender, EventArgs e)
    {
      if (radioOpenPositions.Checked)
      {
        radio5050.Checked = radioOrdersToOpen.Checked = false;
        _splitterValue = SPLITTER_MODE_OPEN_POS;
      }
		  CheckIfUpdateNeeded("PositionsSplitter",Convert.ToString(_splitterValue),false);
    }

    void radioOrdersToOpen_CheckedChanged(object sender, EventArgs e)
    {
      if (radioOrdersToOpen.Checked)
      {
        radio5050.Checked = radioOpenPositions.Checked = false;
        _splitterValue = SPLITTER_MODE_ORDERS_TO_OPEN;
      }
		  CheckIfUpdateNeeded("PositionsSplitter",Convert.ToString(_splitterValue),false);
    }
	  /// <summary>
	  /// A null result means the dialog was cancelled. The box is left unchanged, but its current
	  /// text is still reported.
	  /// </summary>
	  private void browseSoundGraphicsButton_Click(object sender, System.EventArgs e)
	  {
		  string retVal = BrowseSoundFile();
		  if (retVal != null)
		  {
			  soundPathTextBox.Text = retVal;
		  }
		  CheckIfUpdateNeeded("PositionsCustomSounds",Convert.ToString(soundPathTextBox.Text),false);
	  }

	  private String BrowseSoundFile()
	  {
		  OpenFileDialog openFileDialog = new OpenFileDialog();
		  // Only .wav files are offered. RestoreDirectory resets the working directory after the
		  // dialog closes.
		  openFileDialog.Filter = "WAV files (*.wav)|*.wav";
		  openFileDialog.FilterIndex = 1;
		  openFileDialog.RestoreDirectory = true;
		  openFileDialog.Title = "Open sound file";

		  if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			  return openFileDialog.FileName;
		  else
			  return null;
	  }
      /// <summary>
      /// Assigning the text and the splitter fires the change handlers synchronously.
      /// FireSettingsNotChanged is called only after all of them have run. The empty option name is
      /// passed straight to UpdateSplitter, which never reads it.
      /// </summary>
      public override void ResetToDefaultValues()
      {
	      soundPathTextBox.Text = _pluginConfigOptions.GetOption("PositionsCustomSounds");
	      var newValue = _pluginConfigOptions.GetOption("PositionsSplitter");

	      UpdateSplitter("", newValue);
	      FireSettingsNotChanged();
      }
    #endregion
    #endregion
  }
}
