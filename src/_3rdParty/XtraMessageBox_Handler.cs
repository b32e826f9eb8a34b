/*
 * Shows DevExpress XtraMessageBox dialogs with shared settings: a warning icon, the Office 2019
 * Black skin, and confirm or reject images on the buttons. Both constructors pass the args through
 * LoadBaseSettings, which also subscribes Args_Showing. ShowMessage then sets the caption and text
 * and shows the box, moving to the first open form's thread when needed. Dispose drops the args,
 * so ShowMessage must not be called afterwards.
 */
namespace L2.CommonControls._3rdParty
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using L2.GeneralFunctionLibrary.Interfaces;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A message box wrapper class around DevExpress component
    /// </summary>
    public class XtraMessageBox_Handler : IDisposable, IMessageBox_Handler
    {
        /// <summary>
        /// A single args object is reused, so each ShowMessage call overwrites the previous caption
        /// and text.
        /// </summary>
        private XtraMessageBoxArgs args;
        /// <summary>
        /// The caller's options object is used as is, so LoadBaseSettings overwrites its Icon and
        /// LookAndFeel.
        /// </summary>
        public XtraMessageBox_Handler(XtraMessageBoxArgs options)
        {
            args = options;
            LoadBaseSettings(args);
        }
        public XtraMessageBox_Handler()
        {
            args = new XtraMessageBoxArgs();
            LoadBaseSettings(args);
        }
        /// <summary>
        /// Show a message with a message and caption
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public void ShowMessage(string message, string caption)
        {
            args.Caption = caption;
            args.Text = message;
            // The first open form serves only as the thread to marshal to; with no open forms, the
            // box is shown on the calling thread.
            Form parentform = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (parentform != null && parentform.InvokeRequired)
            {
                // Invoke blocks until the box has been shown and closed on the form's thread.
                parentform.Invoke(new Action(() => XtraMessageBox.Show(args)));
            }
            else
            {
                XtraMessageBox.Show(args);
            }
        }
        /// <summary>
        /// Determine some basic settings
        /// </summary>
        /// <param name="boxArgs"></param>
        private void LoadBaseSettings(XtraMessageBoxArgs boxArgs)
        {
            // This is a static XtraMessageBox setting, so it affects every message box in the
            // process, not just this handler's.
            XtraMessageBox.AllowCustomLookAndFeel = false;
            boxArgs.Icon = SystemIcons.Warning;
            UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(this);
            defaultLookAndFeel.SetSkinStyle(SkinStyle.Office2019Black);
            boxArgs.LookAndFeel = defaultLookAndFeel;
            // In both constructors args and boxArgs are the same object, so the handler is
            // subscribed once per instance.
            args.Showing += Args_Showing;
        }

        /// <summary>
        /// Intercept all buttons in form to add image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            // Only the form's direct child controls are checked; buttons nested inside other
            // containers get no image.
            foreach (var control in e.Form.Controls)
            {
                if (control is SimpleButton simple)
                {
                    simple.ImageOptions.SvgImageSize = new Size(16, 16);
                    // Cancel and No buttons get the reject icon, and OK and Yes get the confirm
                    // icon; other results, such as Abort or Retry, keep no image.
                    switch (simple.DialogResult)
                    {
                        case DialogResult.Cancel:
                        case DialogResult.No:
                            simple.ImageOptions.Image = Properties.Resources.icon_reject;
                            break;
                        case DialogResult.OK:
                        case DialogResult.Yes:
                            simple.ImageOptions.Image = Properties.Resources.icon_confirm;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.args = null;
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
        }
        #endregion
    }
}
