namespace L2.CommonControls.Preferences
{
    /// <summary>The Search page. No window reads or declares an option of its area, so it shows only its title.</summary>
    public class SearchPreferences : OptionsPreferenceControl
    {
        public SearchPreferences() : base("PreferencesSearch_Name")
        {
        }
    }
}
