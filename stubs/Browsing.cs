// Stand-ins for what the news view and WebBrowsingService use outside the library: the embedded
// browser CefSharp's ChromiumWebBrowser (a renderer: it keeps and shows the address it is sent
// to), the config file locator (the IEControl configuration named by the stand-in data), the
// process wrapper (prints the address instead of opening a browser) and the instrument
// database's environment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Wrappers;
using L2.StandIn;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private readonly Label _address = new Label { Dock = DockStyle.Top, ForeColor = System.Drawing.Color.White, BackColor = System.Drawing.Color.Black };

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            _address.Text = address;
            Controls.Add(_address);
            if (!string.IsNullOrEmpty(address)) StandInData.Print("Browser", "navigate {0}", address);
        }

        /// <summary>The address the browser was sent to.</summary>
        public string Address { get; private set; }

        /// <summary>The page last loaded from text.</summary>
        public string Html { get; private set; }

        public void LoadHtml(string html)
        {
            Html = html;
            _address.Text = html;
            StandInData.Print("Browser", "load page of {0} characters", html.Length);
        }
    }
}

namespace L2.GeneralFunctionLibrary.Wrappers
{
    public interface IProcessWrapper
    {
        void Start(string fileName);
    }

    /// <summary>Starts a program or opens an address; the stand-in records and prints the address.</summary>
    public class ProcessWrapper : IProcessWrapper
    {
        private static readonly List<string> _started = new List<string>();

        public static IList<string> Started
        {
            get { lock (_started) return _started.ToArray(); }
        }

        public void Start(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) throw new InvalidOperationException("Cannot start process because a file name has not been provided.");
            lock (_started) _started.Add(fileName);
            StandInData.Print("Process", "open {0}", fileName);
        }
    }
}

namespace L2.GeneralFunctionLibrary.Interfaces
{
    public interface IConfigFileLocator
    {
        string GetIEControlConfigPath(string environment);
    }
}

namespace L2.GeneralFunctionLibrary
{
    /// <summary>Finds the configuration files: the IEControl file the stand-in data names, beside the data file.</summary>
    public class ConfigFileLocator : IConfigFileLocator
    {
        public string GetIEControlConfigPath(string environment)
        {
            var config = StandInData.Document.Root.Element("Config");
            string file = config == null ? null : StandInData.Attribute(config, "ieControl");
            if (string.IsNullOrEmpty(file)) return string.Empty;
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(StandInData.FilePath)), file);
        }
    }
}

namespace L2.InstrumentDatabase
{
    public class InstrumentDatabase
    {
        private static readonly InstrumentDatabase _instance = new InstrumentDatabase();

        public static InstrumentDatabase Instance
        {
            get { return _instance; }
        }

        /// <summary>The environment the user is logged on to, from the stand-in data.</summary>
        public string Environment
        {
            get
            {
                var config = StandInData.Document.Root.Element("Config");
                return config == null ? null : StandInData.Attribute(config, "environment");
            }
        }
    }
}
