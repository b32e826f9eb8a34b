/*
 * Copies a theme's row colours onto a DevExpress grid view's odd and even row appearances, and
 * gives selected and focused rows one fixed translucent colour. The two methods differ only in
 * which row parity takes the theme's base colours and which takes the alternating ones.
 */
using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.ThemeFactory;
using System.Drawing;

namespace L2.CommonControls.GraphicsHelper
{
    public static class GridViewExtensions
    {
        public static void ApplyThemeReversed(this GridView view, ITheme theme)
        {
            view.Appearance.OddRow.BackColor = theme.RowBack;
            view.Appearance.OddRow.ForeColor = theme.RowText;
            view.Appearance.EvenRow.BackColor = theme.RowBackAlternating;
            view.Appearance.EvenRow.ForeColor = theme.RowTextAlternating;
            view.Appearance.SelectedRow.BackColor = Color.FromArgb(60, 51, 51, 255);
            view.Appearance.FocusedRow.BackColor = Color.FromArgb(60, 51, 51, 255);
            // Both flags are needed, because without them the view ignores the odd and even row
            // appearances set above.
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
        }

        public static void ApplyTheme(this GridView view, ITheme theme)
        {
            // Even rows take the base colours here, which is the reverse of ApplyThemeReversed.
            view.Appearance.EvenRow.BackColor = theme.RowBack;
            view.Appearance.EvenRow.ForeColor = theme.RowText;
            view.Appearance.OddRow.BackColor = theme.RowBackAlternating;
            view.Appearance.OddRow.ForeColor = theme.RowTextAlternating;
            view.Appearance.SelectedRow.BackColor = Color.FromArgb(60, 51, 51, 255);
            view.Appearance.FocusedRow.BackColor = Color.FromArgb(60, 51, 51, 255);
            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
        }
    }
}
