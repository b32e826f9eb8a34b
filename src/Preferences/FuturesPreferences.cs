namespace L2.CommonControls.Preferences
{
    /// <summary>The Futures page. No window reads or declares an option of its area, so it shows only its title.</summary>
    public class FuturesPreferences : OptionsPreferenceControl
    {
        public FuturesPreferences() : base("PreferencesFutures_Name")
        {
        }
    }
}
