/*
 * Chooses the theme for a theme type.
 */
using L2.CommonControls.ThemeFactory.Themes.DarkGray;

namespace L2.CommonControls.ThemeFactory
{
    /// <summary>Makes the theme of a ThemeType.</summary>
    public class ThemeFactory
    {
        public ITheme GetTheme(ThemeType themeType)
        {
            // Only a default branch exists, so every ThemeType gets a new DarkGreyTheme.
            switch (themeType)
            {
                default:
                    return new DarkGreyTheme();
            }
        }
    }
}
