/*
 * Two IRangeError styles that differ only in background colour, one using the error background and
 * one the warning background, each with an empty soft-warning message.
 */
using System.Drawing;
using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls
{
    #region IRangeError

    public sealed class RangeErrorDefault : IRangeError
    {
        public RangeErrorDefault()
        {
        }

        #region IRangeError Members

        public Color BackColor
        {
            get { return L2ScreenColours.L2ErrorBackground; }
        }

        public string SoftWarnMessage
        {
            get { return string.Empty; }
        }

        #endregion
    }

    #endregion

    #region IRangeWarning

    /// <summary>
    /// PriceSelector assigns this style when a price does not fall on the instrument's tick size.
    /// </summary>
    public sealed class RangeWarningDefault : IRangeError
    {
        public RangeWarningDefault()
        {
        }

        #region IRangeError Members

        public Color BackColor
        {
            get { return L2ScreenColours.L2WarningBackground; }
        }

        public string SoftWarnMessage
        {
            get { return string.Empty; }
        }
        #endregion
    }

    #endregion
}
