/*
 * Base form that attaches a StickyWindow for snapping, fixes the application icon, and logs open,
 * close, minimize and restore through L2WindowMetricHelper. Each instance owns a ConfigHelper,
 * registered with L2Application, whose two snap options switch SnappingEnabled and
 * SnappingToOthersEnabled as they change. OnLoad sets the type name and handle string that later
 * log lines reuse. Each logging path skips forms whose type is LogonForm, checking by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.CommonControls.Properties;

using Blue.Windows;

namespace L2.CommonControls
{
    /// <summary>
    /// Form which can be snapped along its edges.
    /// </summary>
    public class SnapableForm : Form
    {
        private StickyWindow _stickyWindow;
        private L2WindowMetricHelper _L2WindowMetricHelper = L2WindowMetricHelper.Instance;
        /// <summary>
        /// Holds the handle while the form is minimized, so Restored is logged once after each
        /// Minimized and ordinary resizes log nothing.
        /// </summary>
        private List<string> _minimizedForms = new List<string>();
        private string _handle;
        private string _formType;
        private readonly ConfigHelper _configHelper = new ConfigHelper();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);

            var L2Form = this as IL2ComponentType; 
            // Falls back to the form's Name when it does not implement IL2ComponentType.
            _formType = L2Form != null ? L2Form.ComponentType : Name;

            // Don't log LogonForm
            if (_formType == "LogonForm") return;
            // A Chromium form that is a launcher plugin with a DataID is logged as Chromium-L2;
            // any other keeps Chromium.
            if (_formType == "Chromium") _formType = GetChartsType(this, _formType);

            // For LogonForm the early return leaves _handle null.
            _handle = Handle.ToString();       
			_L2WindowMetricHelper.LogMessage(_handle, _formType, "Opened");
        }

        private static string GetChartsType(SnapableForm snapableForm, string formType)
        {
            var ilplugin = snapableForm as IL2DotNetLauncherPlugin;
            if (ilplugin != null && ilplugin.DataID != null)
            {
                return string.Format("{0}-L2", formType);
            }

            return formType;            
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing is logged even when a handler cancels, since e.Cancel is not read.
            base.OnFormClosing(e);
            if (_formType != "LogonForm") _L2WindowMetricHelper.LogMessage(_handle, _formType, "Closing");
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Don't log LogonForm
            if (_formType != "LogonForm")
            {
                if (FormWindowState.Minimized == WindowState)
                {
                    // Log minimized state
                    if (!_minimizedForms.Contains(_handle)) _minimizedForms.Add(_handle);
                    _L2WindowMetricHelper.LogMessage(_handle, _formType, "Minimized");
                }
                else if ((FormWindowState.Normal == WindowState || FormWindowState.Maximized == WindowState) && _minimizedForms.Contains(_handle))
                {
                    // Log restored state
                    _minimizedForms.Remove(_handle);                    
                    _L2WindowMetricHelper.LogMessage(_handle, _formType, "Restored");
                }
            }
        }

        #region Constructor and Destructor

        protected SnapableForm()
        {
            _stickyWindow = new StickyWindow(this);
            // Set through base.Icon because this class's Icon setter discards every value.
            base.Icon = L2ApplicationIcon;
            // Subscribing before RegisterPluginDirect lets any option change raised during
            // registration reach the snapping properties.
            _configHelper.SnapChanged += ConfigHelperOnSnapChanged;

            L2Application.RegisterPluginDirect(_configHelper);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // unsubscribe event handlers
                if (_configHelper != null)
                {
                    // Unhooking first stops a late option change from reaching the StickyWindow
                    // that is about to be disposed.
                    _configHelper.SnapChanged -= ConfigHelperOnSnapChanged;
                    _configHelper.Dispose();
                }

                // sort snapping
                _stickyWindow.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ConfigHelperOnSnapChanged(string configOptionName, string configOptionValue)
        {
            // Extract snapping changes
            bool snapValue;
            // TryParse ignores case and leaves false for unparsable text, so an unreadable value
            // turns that snapping off; other option names are ignored.
            bool.TryParse(configOptionValue, out snapValue);
            if (configOptionName == "GENERAL_SNAP_TO_EDGE")
                SnappingEnabled = snapValue;
            else if (configOptionName == "GENERAL_SNAP_TO_OTHERS")
                SnappingToOthersEnabled = snapValue;
        }

        #endregion

        #region Properties

        static public Icon L2ApplicationIcon
        {
            get
            {
                // A new resource manager is built on every access; a missing resource gives null
                // rather than an exception.
                System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CommonControls.Properties.Resources));
                return (System.Drawing.Icon)(resources.GetObject("L2ApplicationIcon"));
            }
        }

        /// <summary>
        /// Cannot just override this to return a custom icon as this would not show in the taskbar.
        /// </summary>
        new public Icon Icon
        {
            get { return base.Icon; }
            set { }
        }

        public bool SnappingEnabled
        {
            get { return _stickyWindow.SnappingEnabled; }
            set { _stickyWindow.SnappingEnabled = value; }
        }

        private bool SnappingToOthersEnabled
        {
            get { return _stickyWindow.SnapToOthersEnabled; }
            set { _stickyWindow.SnapToOthersEnabled = value; }
        }
        #endregion

        public void UnregisterSnapping()
        {
            _stickyWindow.Unregister();
        }

        /// <summary>
        /// Lets a derived form pass a window message to the StickyWindow, for example from its own
        /// WndProc override.
        /// </summary>
        protected void StickyWndProc(ref Message m)
        {
            _stickyWindow.CallWndProc(ref m);
        }
    }
}
