// Stand-in for the launcher (the host program) as the plug-ins see it: the plug-in interfaces,
// L2Application's calls and the launcher's option store behind PluginConfigOptions. The launcher
// itself is not rebuilt; creating and showing plug-ins is example/'s part.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using L2.GeneralFunctionLibrary.Launcher;
using L2.StandIn;

namespace L2.GeneralFunctionLibrary.Launcher
{
    public delegate void PluginConfigChangeEventDelegate(string configOptionName, string configOptionValue);

    public interface IL2DotNetLauncherPlugin
    {
        event EventHandler PluginClosed;
        string UniqueID { get; set; }
        PluginParameters PluginParam { set; }
        string DataID { get; }
        bool RestoreLocationAfterShutdown { get; }
        bool RestoreSizeAfterShutdown { get; }
        bool RepositionAllowed { get; }
        Point Location { get; }
    }

    /// <summary>A plug-in that is handed an object of the business layer rather than a string.</summary>
    public interface IL2DotNetLauncherPlugin2 : IL2DotNetLauncherPlugin
    {
        string PersistantObjectData { get; }
        PluginParameters CreatePluginParams(object obj, string additionalParameters);
        void UpdateParams(object obj);
    }

    public interface IL2LocalConfigRepositoryPluginHandle
    {
        void AddConfigOption(string optionName, string defaultValue);
        void AddConfigOption(string optionName, string defaultValue, PluginConfigChangeEventDelegate callback);
        string GetOption(string optionName);
        void InformLauncherOfConfigChange(string optionName, string optionValue);
        void SubscribeToGlobalConfigOption(string optionName, PluginConfigChangeEventDelegate callback);
        /// <summary>Raised on every change of an option this handle declared.</summary>
        event PluginConfigChangeEventDelegate ConfigChanged;
    }

    /// <summary>A plug-in that the launcher can hand new parameters while it is open.</summary>
    public interface IUpdateParams
    {
        PluginParameters UpdateParams { set; }
    }

    /// <summary>A plug-in or helper that declares options in the launcher's option store.</summary>
    public interface IL2PluginConfig
    {
        IL2LocalConfigRepositoryPluginHandle ConfigurationOptions { get; }
    }

    /// <summary>
    /// One plug-in's handle on the launcher's option store. The store keeps one value per option
    /// name for the run; a change reaches the callback of every registered handle that declared
    /// that name.
    /// </summary>
    public class PluginConfigOptions : IL2LocalConfigRepositoryPluginHandle, IDisposable
    {
        private static readonly object _lock = CentralConfigOptionRepository.Lock;
        private static readonly Dictionary<string, string> _values = CentralConfigOptionRepository.Values;
        private static readonly List<PluginConfigOptions> _registered = new List<PluginConfigOptions>();
        private static readonly List<KeyValuePair<string, PluginConfigChangeEventDelegate>> _global = new List<KeyValuePair<string, PluginConfigChangeEventDelegate>>();

        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, PluginConfigChangeEventDelegate> _callbacks = new Dictionary<string, PluginConfigChangeEventDelegate>();

        public event PluginConfigChangeEventDelegate ConfigChanged;

        public void AddConfigOption(string optionName, string defaultValue)
        {
            AddConfigOption(optionName, defaultValue, null);
        }

        public void AddConfigOption(string optionName, string defaultValue, PluginConfigChangeEventDelegate callback)
        {
            lock (_lock)
            {
                _defaults[optionName] = defaultValue;
                // Several panels of one window may declare the same option on the window's handle.
                PluginConfigChangeEventDelegate existing;
                _callbacks.TryGetValue(optionName, out existing);
                if (callback != null) _callbacks[optionName] = (existing - callback) + callback;
            }
        }

        /// <summary>The stored value, else the default this handle declared.</summary>
        public string GetOption(string optionName)
        {
            lock (_lock)
            {
                string value;
                if (_values.TryGetValue(optionName, out value)) return value;
                return _defaults.TryGetValue(optionName, out value) ? value : null;
            }
        }

        /// <summary>Whether the value differs from the one the store holds for the option.</summary>
        public bool HasSettingChanged(string optionName, string optionValue)
        {
            return GetOption(optionName) != optionValue;
        }

        public void InformLauncherOfConfigChange(string optionName, string optionValue)
        {
            List<PluginConfigChangeEventDelegate> callbacks = new List<PluginConfigChangeEventDelegate>();
            lock (_lock)
            {
                _values[optionName] = optionValue;
                foreach (PluginConfigOptions handle in _registered)
                {
                    PluginConfigChangeEventDelegate callback;
                    if (handle._callbacks.TryGetValue(optionName, out callback)) callbacks.Add(callback);
                    if (handle.ConfigChanged != null && handle._defaults.ContainsKey(optionName)) callbacks.Add(handle.ConfigChanged);
                }
                callbacks.AddRange(_global.Where(g => g.Key == optionName).Select(g => g.Value));
            }
            StandInData.Print("OptionStore", "{0} = {1} ({2} windows told)", optionName, optionValue, callbacks.Count);
            foreach (PluginConfigChangeEventDelegate callback in callbacks) callback(optionName, optionValue);
        }

        /// <summary>Calls back on every change of a global option, whether or not this handle declared it.</summary>
        public void SubscribeToGlobalConfigOption(string optionName, PluginConfigChangeEventDelegate callback)
        {
            lock (_lock) _global.Add(new KeyValuePair<string, PluginConfigChangeEventDelegate>(optionName, callback));
        }

        internal void Register()
        {
            List<KeyValuePair<string, string>> stored = new List<KeyValuePair<string, string>>();
            lock (_lock)
            {
                if (!_registered.Contains(this)) _registered.Add(this);
                foreach (string name in _callbacks.Keys)
                {
                    string value;
                    if (_values.TryGetValue(name, out value)) stored.Add(new KeyValuePair<string, string>(name, value));
                }
            }
            foreach (KeyValuePair<string, string> option in stored) _callbacks[option.Key](option.Key, option.Value);
        }

        internal void Unregister()
        {
            lock (_lock) _registered.Remove(this);
        }

        public void Dispose()
        {
            Unregister();
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    /// <summary>The parameters the launcher hands a plug-in, as one string.</summary>
    public class PluginParameters
    {
        public PluginParameters(string parameters)
        {
            Parameters = parameters;
        }

        public virtual string Parameters { get; protected set; }
    }

    /// <summary>The launcher's option store: one value per option name for the run.</summary>
    public class CentralConfigOptionRepository
    {
        internal static readonly object Lock = new object();
        internal static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static readonly CentralConfigOptionRepository _instance = new CentralConfigOptionRepository();

        public static CentralConfigOptionRepository Instance
        {
            get { return _instance; }
        }

        public string GetOption(string optionName)
        {
            string value;
            lock (Lock) return Values.TryGetValue(optionName, out value) ? value : null;
        }

        public void AddOption(string optionName, string optionValue)
        {
            lock (Lock) Values[optionName] = optionValue;
        }
    }

    /// <summary>The launcher's application object as the plug-ins call it.</summary>
    public static partial class L2Application
    {
        /// <summary>Registers the plug-in's options; it is called back with each stored value it declared.</summary>
        public static void RegisterPluginDirect(IL2PluginConfig plugin)
        {
            var options = plugin.ConfigurationOptions as PluginConfigOptions;
            if (options != null) options.Register();
        }

        public static void UnRegisterPluginDirect(IL2PluginConfig plugin)
        {
            var options = plugin.ConfigurationOptions as PluginConfigOptions;
            if (options != null) options.Unregister();
        }

        /// <summary>Brings forward the open plug-in window that shows the data id; false when none does.</summary>
        public static bool SetFocusToExistingComponent(string componentType, string dataId)
        {
            System.Windows.Forms.Form window = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                .FirstOrDefault(f => f is IL2DotNetLauncherPlugin && ((IL2DotNetLauncherPlugin)f).DataID == dataId);
            StandInData.Print("Launcher", "{0} {1}: {2}", componentType, dataId, window == null ? "none open" : "focused");
            if (window != null) window.Activate();
            return window != null;
        }

        public static void UpdateComponentLaunchDetails(string componentType, string dataId, string symbol)
        {
            StandInData.Print("Launcher", "{0} {1} now shows {2}", componentType, dataId, symbol);
        }
    }
}
