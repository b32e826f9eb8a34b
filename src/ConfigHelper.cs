/*
 * Registers two snap options, each given Boolean.TrueString as its value, in a plugin config
 * options store, and re-raises each change it is told of as SnapChanged, passing the option name
 * and new value through. Subscribers tell the two options apart by name. Disposing releases the
 * store only when it implements IDisposable, then clears the reference.
 */
using System;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls
{
    internal class ConfigHelper : IL2PluginConfig, IDisposable
    {
        public event PluginConfigChangeEventDelegate SnapChanged;

        private IL2LocalConfigRepositoryPluginHandle _pluginConfigOptions = new PluginConfigOptions();

        public ConfigHelper()
        {
            _pluginConfigOptions.AddConfigOption("GENERAL_SNAP_TO_EDGE", Boolean.TrueString, UpdateSnap);
            _pluginConfigOptions.AddConfigOption("GENERAL_SNAP_TO_OTHERS", Boolean.TrueString, UpdateSnap);
        }

        private void UpdateSnap(string optionName, string optionValue)
        {
            // With no subscribers attached, a change is simply dropped.
            if (SnapChanged != null) SnapChanged(optionName, optionValue);
        }

        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return _pluginConfigOptions; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_pluginConfigOptions != null && _pluginConfigOptions is IDisposable)
                {
                    ((IDisposable) _pluginConfigOptions).Dispose();
                    _pluginConfigOptions = null; // kick out dead reference incase code uses it - better to break code!
                }
            }
        }
    }
}
