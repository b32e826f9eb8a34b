/*
 * Internal contract for a control that saves preferences and returns a bool.
 */
namespace L2.CommonControls.Preferences
{
	internal interface IPreferenceControl
	{
		bool SavePreferences();
	}
}
