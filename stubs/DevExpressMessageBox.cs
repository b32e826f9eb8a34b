// Plain stand-in for the DevExpress message box (XtraMessageBox and its look-and-feel types), a
// third-party UI library that isn't served: it shows a WinForms message box with the caption and
// text it is given.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum SkinStyle
    {
        Office2019Black
    }

    public partial class UserLookAndFeel
    {
        public UserLookAndFeel(object owner)
        {
        }

        public void SetSkinStyle(SkinStyle style)
        {
            SkinName = style.ToString();
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class ButtonImageOptions
    {
        public Image Image { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class SimpleButton : Button
    {
        public ButtonImageOptions ImageOptions { get; } = new ButtonImageOptions();
    }

    public class XtraMessageShowingArgs : EventArgs
    {
        public XtraMessageShowingArgs(Form form)
        {
            Form = form;
        }

        public Form Form { get; private set; }
    }

    public class XtraMessageBoxArgs
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public Icon Icon { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; set; }
        public event EventHandler<XtraMessageShowingArgs> Showing;

        internal void OnShowing(Form form)
        {
            if (Showing != null) Showing(this, new XtraMessageShowingArgs(form));
        }
    }

    public static class XtraMessageBox
    {
        public static bool AllowCustomLookAndFeel { get; set; }

        /// <summary>Shows the text with an OK button; the Showing handlers see the box before it opens.</summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            using (var form = new Form())
            {
                form.Text = args.Caption;
                form.Icon = args.Icon;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(320, 90);
                var label = new Label { Text = args.Text, Dock = DockStyle.Top, Height = 50, Padding = new Padding(8) };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(236, 58) };
                form.Controls.Add(label);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                args.OnShowing(form);
                return form.ShowDialog();
            }
        }
    }
}
