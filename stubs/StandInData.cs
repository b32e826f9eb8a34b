// Stand-in: the one small data file that every stand-in service in stubs/ reads (the user, the
// user's flags, holdings, ...), in place of the servers the real services talk to.
using System;
using System.IO;
using System.Xml.Linq;

namespace L2.StandIn
{
    /// <summary>
    /// Loads the stand-in data file: stubs/SampleData.xml next to the assembly, or the file the
    /// example's --data option names. Each service reads its own elements from Document.
    /// </summary>
    public static class StandInData
    {
        private static XDocument _document;
        private static string _path;

        public static string DefaultPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(StandInData).Assembly.Location), "SampleData.xml"); }
        }

        /// <summary>The file the data came from; the services write their changes back to it.</summary>
        public static string FilePath
        {
            get { return _path ?? DefaultPath; }
        }

        public static XDocument Document
        {
            get
            {
                if (_document == null) Load(FilePath);
                return _document;
            }
        }

        public static event EventHandler Loaded;

        public static void Load(string path)
        {
            _path = path;
            _document = XDocument.Load(path);
            if (Loaded != null) Loaded(null, EventArgs.Empty);
        }

        public static void Save()
        {
            Document.Save(FilePath);
        }

        public static string Attribute(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>An attribute of the data's User element (the logged-in user), or null.</summary>
        public static string UserAttribute(string name)
        {
            var user = Document.Root.Element("User");
            return user == null ? null : Attribute(user, name);
        }

        /// <summary>One line on standard output for each request and answer a stand-in server sees.</summary>
        public static void Print(string service, string format, params object[] args)
        {
            Console.WriteLine("[{0}] {1}", service, string.Format(format, args));
        }
    }
}
