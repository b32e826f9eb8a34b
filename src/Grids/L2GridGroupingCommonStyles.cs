using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.ThemeFactory;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Styles shared by the grouping grids.
    /// </summary>
    public static class L2GridGroupingCommonStyles
    {
        /// <summary>
        /// Gives the view the theme's header and row colours, without the group panel or the row
        /// indicator.
        /// </summary>
        public static void SetBaseGridStyles(GridView view, ITheme theme)
        {
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = false;
            view.Appearance.HeaderPanel.BackColor = theme.HeaderBack;
            view.Appearance.HeaderPanel.ForeColor = theme.HeaderTextNonFilterable;
            view.ApplyTheme(theme);
        }
    }
}
