/*
 * Holds a shared, changeable static colour that bet input code can read.
 */
using System.Drawing;

namespace L2.CommonControls.BetInput
{
    public sealed class BetInputThemes
    {
        public BetInputThemes()
        {
        }

        public static Color POAPanelBackColour = Color.RoyalBlue;
    }
}
