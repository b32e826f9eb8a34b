using System;
using System.Linq;
using System.Windows.Forms;

namespace L2.CommonControls.Utils
{
    /// <summary>Disposes controls and services and clears the references to them.</summary>
    public static class DisposeHelper
    {
        /// <summary>Removes each control from the collection and disposes it.</summary>
        public static void DisposeControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls.Cast<Control>().ToList())
            {
                controls.Remove(control);
                control.Dispose();
            }
        }

        /// <summary>Disposes the object, if any, and sets the reference to null.</summary>
        public static void Dispose<T>(ref T disposable) where T : class
        {
            var d = disposable as IDisposable;
            if (d != null) d.Dispose();
            disposable = null;
        }
    }
}
