/*
 * Opens external web pages by starting a process with a URL. Each public Navigate method passes a
 * fixed site key to GetUrl. GetUrl reads the XML config file located for the current
 * instrument-database environment and returns the URL of the first entry whose TYPE matches the
 * key, or an empty string. NavigateToUrl hands that string to the process wrapper and returns
 * false, after logging, if starting it throws. The private constructor takes the dependencies, and
 * the public one builds the defaults.
 */
using System;
using System.Xml;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Wrappers;

namespace L2.CommonControls.Navigation
{
    public class WebBrowsingService : IWebBrowsingService
    {
        private readonly ILogger _logger;
        private readonly IProcessWrapper _processWrapper;
        private readonly IConfigFileLocator _configFileLocator;

        /// <summary>
        /// Takes the logger, process wrapper and config locator as parameters, so different
        /// implementations can be supplied.
        /// </summary>
        private WebBrowsingService(ILogger logger, IProcessWrapper processWrapper, IConfigFileLocator configFileLocator)
        {
            _logger = logger;
            _processWrapper = processWrapper;
            _configFileLocator = configFileLocator;
        }

        public WebBrowsingService() : this(new Logger(typeof (ConfigFileLocator)), new ProcessWrapper(), new ConfigFileLocator())
        {
        }

        /// <summary>
        /// These keys are compared with String.Equals, which is exact and case-sensitive, against
        /// the TYPE text in the config file.
        /// </summary>
        private static class ExternalSite
        {
            public const string EconomicCalendar = "EconomicCalendar";
            public const string ReutersNewsFundamental = "ReutersNewsFundamental";
            public const string AustralianNews = "AustralianNews";
            public const string AutoChartist = "AutoChartist";
            public const string Charts = "Charts";
        }

        public bool NavigateToEconomicCalendar()
        {            
            string url = GetUrl(ExternalSite.EconomicCalendar);            
            return NavigateToUrl(url);
        }

        public bool NavigateToReutersNewsFundamental()
        {
            string url = GetUrl(ExternalSite.ReutersNewsFundamental);
            return NavigateToUrl(url);
        }

        public bool NavigateToAustralianNews()
        {
            string url = GetUrl(ExternalSite.AustralianNews);
            return NavigateToUrl(url);
        }

        public bool NavigateToAutoChartist()
        {
            string url = GetUrl(ExternalSite.AutoChartist);
            return NavigateToUrl(url);
        }

        public bool NavigateToCharts()
        {
            string url = GetUrl(ExternalSite.Charts);
            return NavigateToUrl(url);
        }

        /// <summary>
        /// Each child of the root element is one entry, and its URL and TYPE children are read in
        /// document order. The match test runs after each child, so it succeeds once the TYPE
        /// matches and a non-empty URL has been seen, in either order. Example: an entry with TYPE
        /// "Charts" followed by URL "u" has no URL after the first child and matches after the
        /// second, returning "u". A missing path, no match or any exception all return "".
        /// </summary>
        internal string GetUrl(string siteType)
        {
            string iEControlConfigPath = _configFileLocator.GetIEControlConfigPath(InstrumentDatabase.InstrumentDatabase.Instance.Environment);
            string url = String.Empty;

            if (!String.IsNullOrEmpty(iEControlConfigPath))
            {
                using (XmlTextReader tr = new XmlTextReader(iEControlConfigPath))
                {
                    try
                    {
                        // With no resolver, the reader does not fetch external DTDs or entities
                        // while loading.
                        tr.XmlResolver = null;
                        XmlDocument doc = new XmlDocument();
                        doc.Load(tr);
                        
                        XmlNode root = doc.DocumentElement;
                        if (root != null)
                        {
                            bool urlFound = false;
                            foreach (XmlNode xn in root.ChildNodes)
                            {
                                string foundUrl = string.Empty;
                                string foundType = string.Empty;
                                
                                foreach (XmlNode childNode in xn.ChildNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "URL":
                                            // An element with no child node makes FirstChild null
                                            // here. The resulting exception is caught below,
                                            // logged, and the method returns an empty string.
                                            foundUrl = childNode.FirstChild.Value;
                                            break;
                                        case "TYPE":
                                            foundType = childNode.FirstChild.Value;
                                            break;
                                    }

                                    if (String.Equals(foundType, siteType))
                                    {
                                        if(!String.IsNullOrEmpty(foundUrl))
                                        {
                                            urlFound = true;
                                            url = foundUrl;
                                            break;
                                        }
                                    }
                                }

                                // Stops at the first matching entry, so later entries with the
                                // same TYPE are ignored.
                                if (urlFound)
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(String.Format("Error reading IEControl configuration file.\n{0}", ex.Message));
                    }
                    finally
                    {
                        tr.Close();
                    }
                }
            }

            return url;
        }

        /// <summary>
        /// Success means only that Start did not throw. An empty URL returned by GetUrl is still
        /// passed to Start.
        /// </summary>
        private bool NavigateToUrl(string url)
        {
            bool success = true;
            try
            {
                _processWrapper.Start(url);
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("Error navigating to url: {0} \nException: {1}", url, ex.Message));
                success = false;
            }
            return success;
        }
    }
}
