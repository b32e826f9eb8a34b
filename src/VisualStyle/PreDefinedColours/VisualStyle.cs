/*
 * Provides fixed colours keyed by environment name and a helper that rescales a colour's
 * lightness. The helper reads hue, saturation and brightness from System.Drawing and converts them
 * back to RGB itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace L2.CommonControls.VisualStyle.PreDefinedColours
{
    public static class EnvironmentColour
    {
        /// <summary>
        /// Names match case-sensitively. Null or empty gives red, and any unlisted name, including
        /// "uat", gives the grey (78, 78, 78).
        /// </summary>
        public static Color GetColor(string strEnv)
        {
            if (!string.IsNullOrEmpty(strEnv))
            {
                switch (strEnv)
                {
                    case "UAT":
                        return Color.DarkOrange;
                    case "Demo":
                        return Color.Green;
                    case "DEV":
                        return Color.DodgerBlue;
                    default:
                        return Color.FromArgb(78, 78, 78);
                }
            }
            return Color.Red;
        }
    }
}

namespace L2.CommonControls.VisualStyle.PreDefinedColours
{
    public static class Conversion
    {
        /// <summary>
        /// The lightness is multiplied by the factor and capped at 1, then converted back to RGB.
        /// Alpha is not carried over, so the result is opaque. For example, white with a factor of
        /// 0.5 has lightness 0.5 and zero saturation, which gives (127, 127, 127).
        /// </summary>
        public static Color AdjustBrightness(Color c, double Brightness)
        {
            /*
             * Convert Hue, Saturation, and Brightness values into Red, Green, and Blue
             * */
            double H = c.GetHue() / 360.0;
            double S = c.GetSaturation();
            double B = c.GetBrightness();
            B = B * Brightness;
            if (B > 1.0) B = 1.0;

            double R = 0.0;
            double G = 0.0;
            double Bl = 0.0;

            // A zero or negative factor drives lightness to zero and yields black.
            if (B <= 0)
            {
                R = G = Bl = 0.0;
            }
            else if (S == 0)
            {
                R = G = Bl = B;
            }
            else
            {
                double temp2;
                // This is the upper channel bound; temp1 is the lower bound, placed symmetrically
                // about the lightness.
                if (B <= 0.5)
                {
                    temp2 = B * (1.0 + S);
                }
                else
                {
                    temp2 = B + S - (B * S);
                }

                double temp1 = 2.0 * B - temp2;
                double dAddition = 1.0 / 3.0;
                // Red, green and blue sample the hue a third ahead, at, and a third behind, each
                // wrapped into 0..1.
                double[] temp3 = new double[] { H + dAddition, H, H - dAddition };
                double[] clr = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    if (temp3[i] < 0.0) temp3[i] += 1.0;
                    if (temp3[i] > 1.0) temp3[i] -= 1.0;

                    // Each channel rises over the first sixth, holds the upper bound to one half,
                    // falls until two thirds, then stays at the lower bound.
                    if ((6.0 * temp3[i]) < 1.0)
                    {
                        clr[i] = temp1 + ((temp2 - temp1) * temp3[i]) * 6.0;
                    }
                    else if ((2.0 * temp3[i]) < 1.0)
                    {
                        clr[i] = temp2;
                    }
                    else if ((3.0 * temp3[i]) < 2.0)
                    {
                        clr[i] = temp1 + ((temp2 - temp1) * ((2.0 / 3.0) - temp3[i])) * 6.0;
                    }
                    else
                    {
                        clr[i] = temp1;
                    }
                }

                R = clr[0];
                G = clr[1];
                Bl = clr[2];
            }
            // Channels are truncated rather than rounded, so 0.5 becomes 127.
            return Color.FromArgb((int)(255 * R),
                                    (int)(255 * G), (int)(255 * Bl));
        }
    }
}
