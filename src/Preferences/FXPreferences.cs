namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// The FX page: one-click dealing on the FX panels (off, market or limit day), the EVWAP,
    /// notional and depth panels, and the inverted ladder.
    /// </summary>
    public class FXPreferences : OptionsPreferenceControl
    {
        public FXPreferences() : base("PreferencesFX_Name")
        {
            AddComboBoxOption("FXOneClick", string.Empty, translator.GetWord("PreferencesFX_OneClick"),
                new OptionValue(string.Empty, translator.GetWord("PreferencesFX_OneClickOff")),
                new OptionValue("Market", translator.GetWord("PreferencesFX_OneClickMarket")),
                new OptionValue("LimitDay", translator.GetWord("PreferencesFX_OneClickLimitDay")));
            AddCheckBoxOption("FXEVWAP", string.Empty, translator.GetWord("PreferencesFX_EVWAP"));
            AddCheckBoxOption("FXNotional", string.Empty, translator.GetWord("PreferencesFX_Notional"));
            AddCheckBoxOption("FXDepthPanelVisible", string.Empty, translator.GetWord("PreferencesFX_DepthPanel"));
            AddCheckBoxOption("LadderInvert", string.Empty, translator.GetWord("PreferencesFX_LadderInvert"));
        }
    }
}
