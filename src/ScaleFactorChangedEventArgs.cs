/*
 * Event data carrying a scale factor as a double; the value is fixed by the constructor and can
 * only be read afterwards.
 */
using System;
using System.Windows.Forms;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary;
using Extension = L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls
{
    public class ScaleFactorChangedEventArgs : EventArgs
    {
        private readonly double _scaleFactor;

        public ScaleFactorChangedEventArgs(double scaleFactor)
        {
            _scaleFactor = scaleFactor;
        }

        public double ScaleFactor
        {
            get { return _scaleFactor; }
        }
    }
}
