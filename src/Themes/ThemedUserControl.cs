using System;
using System.Windows.Forms;

namespace L2.CommonControls.Themes
{
    /// <summary>
    /// A user control that applies its theme (fonts and colours) when it loads and again whenever
    /// its font changes, through the overridable ApplyTheme.
    /// </summary>
    public class ThemedUserControl : UserControl
    {
        protected virtual void ApplyTheme()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyTheme();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (IsHandleCreated) ApplyTheme();
        }
    }
}
