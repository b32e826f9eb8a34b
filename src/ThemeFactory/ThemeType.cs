/*
 * Lists the available themes; DarkGray is the only member.
 */
namespace L2.CommonControls.ThemeFactory
{
	public enum ThemeType
	{
		DarkGray
	}
}
