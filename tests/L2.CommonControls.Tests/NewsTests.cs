/*
 * Opens the news plug-in through the launcher with a parameter string, and reads the address of
 * its embedded Chromium browser before the using block disposes the form. A SYMBOL element yields
 * the configured news address with that symbol as the query value, while null parameters leave the
 * address empty.
 */
using System.Linq;
using System.Windows.Forms;
using CefSharp.WinForms;
using L2.CommonControls.Navigation;
using L2.CommonControls.News;
using L2.GeneralFunctionLibrary.Wrappers;
using Xunit;

namespace L2.CommonControls.Tests
{
    /// <summary>News for a symbol, and the site links of WebBrowsingService.</summary>
    public class NewsTests
    {
        private static string BrowserAddress(string parameters)
        {
            using (var form = (NewsForm)Launcher.Program.CreatePlugin("NewsForm", parameters))
            {
                form.Show();
                Application.DoEvents();
                // Find searches every nested control, and Single needs exactly one browser with
                // that name.
                return form.Controls.Find("newsBrowser", true).OfType<ChromiumWebBrowser>().Single().Address;
            }
        }

        [Fact]
        public void TheNewsViewGoesToTheConfiguredNewsAddressOfTheSymbol()
        {
            Assert.Equal("http://localhost:8080/news?symbol=VOD.L", BrowserAddress("<SYMBOL>VOD.L</SYMBOL>"));
            Assert.Equal(string.Empty, BrowserAddress(null));
        }
    }
}
