using System;
using System.Drawing;

using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls
{
	/// <summary>
	/// Class describing a range error object indicating no error.
	/// </summary>
    public sealed class NoRangeError : IRangeError
    {
        /// <summary>
        /// The back color.
        /// </summary>
        private static Color _backColor = L2ScreenColours.L2ControlBackground;

        /// <summary>
        /// Handy function to set the back color for all NoRangeError objects.
        /// </summary>
        /// <param name="color">The backcolor to use.</param>
        public static void SetBackColor(Color color)
        {
            // Applies to all instances, including ones already handed out, because BackColor reads
            // this field each time.
            _backColor = color;
        }

        #region IRangeError Members

        /// <summary>
        /// Returns the backcolour to use when validating with this NoRangeError.
        /// This value returns whatever backcolour was last set with SetBackColor.
        /// </summary>
        public Color BackColor
        {
            get 
            {
                return _backColor;
            }
        }

        /// <summary>
        /// Returns the soft warning message.
        /// Implmentation of this interface always returns string.empty.
        /// </summary>
        public string SoftWarnMessage
        {
            get 
            {
                // No error means there is never a soft warning to show.
                return System.String.Empty;
            }
        }

        #endregion
    }
}
