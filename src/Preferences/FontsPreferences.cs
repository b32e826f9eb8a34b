namespace L2.CommonControls.Preferences
{
    /// <summary>The Fonts page. No window reads or declares an option of its area, so it shows only its title.</summary>
    public class FontsPreferences : OptionsPreferenceControl
    {
        public FontsPreferences() : base("PreferencesFonts_Name")
        {
        }
    }
}
