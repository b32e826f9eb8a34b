/*
 * A launcher-hosted window that wraps a NewsControl. PluginParam must be set before the form
 * loads. OnLoad takes the text between <SYMBOL> and </SYMBOL> in the parameter string and passes
 * it to the control as its startup parameter. When PluginClosed has subscribers, closing the form
 * is cancelled and each handler is invoked asynchronously. The launcher flags ask for location and
 * size to be restored and allow repositioning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.News
{
    public class NewsForm : SnapableForm, IL2DotNetLauncherPlugin
    {
        private const string SymbolTagStart = "<SYMBOL>";
        private const string SymbolTagEnd = "</SYMBOL>";

        private NewsControl newsControl1;
        /// <summary>
        /// Identifies this plugin instance and stays "NewNews" until the launcher assigns another
        /// value.
        /// </summary>
        private string _uniqueId = "NewNews";
        private PluginParameters _params = null;
        private string _dataID = string.Empty;
        
        public event EventHandler PluginClosed;

        public string UniqueID
        {
            get { return _uniqueId; }
#pragma warning disable 1591
            set { _uniqueId = value; }
#pragma warning restore 1591
        }

        public PluginParameters PluginParam
        {
#pragma warning disable 1591
            set { _params = value; }
#pragma warning restore 1591
        }

        /// <summary>
        /// Reads the parameter string, so PluginParam must have been set first.
        /// </summary>
        public string DataID
        {
            get { return _params.Parameters; }
        }

        public bool RestoreLocationAfterShutdown
        {
            get { return true; }
        }

        public bool RestoreSizeAfterShutdown
        {
            get { return true; }
        }

        public bool RepositionAllowed
        {
            get { return true; }
        }
        private System.ComponentModel.IContainer components = null;

        
        public NewsForm()
        {
            InitializeComponent();

            this.Icon = Resources.L2ApplicationIcon;

            this.FormClosing += new FormClosingEventHandler(NewsForm_FormClosing);
        }

        void NewsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Raise launcher event - run asynchronously to prevent lock-up with Launcher
            if (PluginClosed != null)
            {
                // Cancel is set before the handlers run, and they receive this same args object.
                // With no subscribers, the form closes normally.
                e.Cancel = true;
                foreach (EventHandler handler in PluginClosed.GetInvocationList())
                {
                    handler.BeginInvoke(sender, e, null, null);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Also depends on PluginParam having been set. A missing or malformed tag passes null
            // to the control.
            this.newsControl1.SetStartupParam(GetSymbolFromParams(this._params.Parameters));
        }

        /// <summary>
        /// Example: "&lt;SYMBOL&gt;AUD&lt;/SYMBOL&gt;" gives a start of 0+8=8 and an end of 11, so
        /// Substring(8,3) returns "AUD". An empty input, a missing start tag, or an end tag that
        /// does not come after the start returns null. An empty tag pair is one such case. Both
        /// tags are searched from the beginning of the string.
        /// </summary>
        string GetSymbolFromParams(string param)
        {
            if (! string.IsNullOrEmpty(param))
            {
                int startTagIndex = param.IndexOf(SymbolTagStart);
                if (startTagIndex >= 0)
                {
                    startTagIndex += SymbolTagStart.Length;

                    int finishTagIndex = param.IndexOf(SymbolTagEnd);
                    if (finishTagIndex > startTagIndex)
                        return param.Substring(startTagIndex, finishTagIndex - startTagIndex);

                }
            }
            return null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewsForm));
            this.newsControl1 = new L2.CommonControls.News.NewsControl();
            this.SuspendLayout();
            // 
            // newsControl1
            // 
            this.newsControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right;
            this.newsControl1.BackColor = System.Drawing.Color.Black;
            this.newsControl1.Location = new System.Drawing.Point(0, 0);
            this.newsControl1.Name = "newsControl1";
            this.newsControl1.Size = new System.Drawing.Size(890, 450);
            this.newsControl1.TabIndex = 0;
            // 
            // NewsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(888, 446);
            this.Controls.Add(this.newsControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewsForm";
            this.Text = "Reuters News";
            this.ResumeLayout(false);

        }
        #endregion

        #region IL2DotNetLauncherPlugin Members


        /// <summary>
        /// An explicit interface implementation that returns the form's own Location.
        /// </summary>
        Point IL2DotNetLauncherPlugin.Location
        {
            get
            {
                return this.Location;
            }
        }

        #endregion
    }
}
