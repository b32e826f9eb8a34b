using System;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// The General page: window snapping (read by every SnapableForm through ConfigHelper) and the
    /// local time on deal tickets.
    /// </summary>
    public class GeneralPreferences : OptionsPreferenceControl
    {
        public GeneralPreferences() : base("PreferencesGeneral_Name")
        {
            AddCheckBoxOption("GENERAL_SNAP_TO_EDGE", Boolean.TrueString, translator.GetWord("PreferencesGeneral_SnapToEdge"));
            AddCheckBoxOption("GENERAL_SNAP_TO_OTHERS", Boolean.TrueString, translator.GetWord("PreferencesGeneral_SnapToOthers"));
            AddCheckBoxOption("GENERAL_LOCALTIME_ON_DEAL_TICKET", Boolean.FalseString, translator.GetWord("PreferencesGeneral_LocalTime"));
        }
    }
}
