namespace L2.CommonControls.Preferences
{
    /// <summary>The OTC page: one-click dealing on the OTC panels (an at-quote order).</summary>
    public class OTCPreferences : OptionsPreferenceControl
    {
        public OTCPreferences() : base("PreferencesOTC_Name")
        {
            AddCheckBoxOption("OTCOneClick", string.Empty, translator.GetWord("PreferencesOTC_OneClick"), "AtQuote", string.Empty);
        }
    }
}
