using System;
using System.Windows.Forms;
using CefSharp.WinForms;
using L2.CommonControls.Navigation;

namespace L2.CommonControls.News
{
    /// <summary>
    /// Shows the news page of a symbol in an embedded browser: the ReutersNews address of the
    /// IEControl configuration, with the symbol added to it. Without a symbol, or without that
    /// address, it shows no page.
    /// </summary>
    public class NewsControl : UserControl
    {
        private const string NewsSiteType = "ReutersNews";

        private ChromiumWebBrowser newsBrowser;

        public NewsControl()
        {
            InitializeComponent();
        }

        /// <summary>The symbol whose news the control shows when it opens.</summary>
        public void SetStartupParam(string symbol)
        {
            if (string.IsNullOrEmpty(symbol)) return;

            string url = new WebBrowsingService().GetUrl(NewsSiteType);
            if (string.IsNullOrEmpty(url)) return;

            ShowPage(url + Uri.EscapeDataString(symbol));
        }

        /// <summary>A browser is made for each page, as the tree's other browser views do.</summary>
        private void ShowPage(string url)
        {
            SuspendLayout();
            Controls.Remove(newsBrowser);
            newsBrowser.Dispose();
            newsBrowser = new ChromiumWebBrowser(url) { Dock = DockStyle.Fill, Name = "newsBrowser" };
            Controls.Add(newsBrowser);
            ResumeLayout();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.newsBrowser = new CefSharp.WinForms.ChromiumWebBrowser(string.Empty);
            this.SuspendLayout();
            // 
            // newsBrowser
            // 
            this.newsBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newsBrowser.Name = "newsBrowser";
            // 
            // NewsControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.newsBrowser);
            this.Name = "NewsControl";
            this.Size = new System.Drawing.Size(890, 450);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
