using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Translator;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// To avoid visual repetition and to promote consistency, 
    /// common GridGroupingControl grid styling is performed here. This is for the
    /// BetSplitGrid.
    /// </summary>
    public static class BetSplitGridGridGroupingStyles
    {
        /// <summary>
        /// The default background colour for the row header and section cells in this style
        /// </summary>
        private static readonly Color BACK_COLOR = Color.DimGray;

        /// <summary>
        /// Clears the sorting on this grid.
        /// </summary>
        private static void ResetGridSorting(GridGroupingControl grid)
        {
            grid.TableDescriptor.SortedColumns.Clear();
        }

        private const string FONT_FAMILY_NAME = "Arial";
        private const float NORMAL_FONT_SIZE = 8.25F;

        /// <summary>
        /// Meant to run once per grid, since some settings below change relative to the current
        /// state and groups are collapsed on every call.
        /// </summary>
        public static void SetBaseGridStyles(L2GridGroupingControl grid)
        {
            // Turn off a few things
            grid.AllowRowResize = false;

            // Initial delay of tooltip
            grid.TableControl.CellToolTip.InitialDelay = 750;
            grid.TableControl.CellToolTip.IsBalloon = true;
            // Setting AutomaticDelay on a ToolTip also resets InitialDelay, AutoPopDelay (ten
            // times) and ReshowDelay (one fifth), giving 750, 7500 and 150 ms. The next two lines
            // must stay below it to end with a 20 s display and a 200 ms reshow.
            grid.TableControl.CellToolTip.AutomaticDelay = 750;
            grid.TableControl.CellToolTip.AutoPopDelay = 20000;
            grid.TableControl.CellToolTip.ReshowDelay = 200;
            grid.TableControl.CellToolTip.ShowAlways = true;
            grid.TableControl.CellToolTip.UseAnimation = false;
            grid.TableControl.CellToolTip.UseFading = false;
            grid.TableControl.CellToolTip.ToolTipIcon = ToolTipIcon.Info;

            grid.TableDescriptor.ForceEmptyColumns = false;
            grid.TableDescriptor.ForceEmptyVisibleColumns = false;
            grid.TableDescriptor.ForceEmptyRelations = false;

            // Allow editting
            grid.TableDescriptor.AllowEdit = true;
            // Cells can be edited, but rows cannot be added or deleted from the grid.
            grid.TableDescriptor.AllowNew = false;
            grid.TableDescriptor.AllowRemove = false;

            // Add space between borders and text on any cell
            grid.Appearance.AnyRecordFieldCell.BorderMargins.Left = 1;
            grid.Appearance.AnyRecordFieldCell.BorderMargins.Right = 1;

            // White and lemon chiffon backgrounds for alternating rows
            grid.Appearance.RecordFieldCell.BackColor = Color.White;
            grid.Appearance.AlternateRecordFieldCell.BackColor = Color.LemonChiffon;

            grid.GridVisualStyles = GridVisualStyles.SystemTheme;
            grid.ThemesEnabled = false;

            // Default font sizes
            grid.Appearance.AnyCell.Font.Facename = FONT_FAMILY_NAME;
            grid.Appearance.AnyCell.Font.Size = NORMAL_FONT_SIZE;

            #region Header cell styles

            grid.Appearance.AnyHeaderCell.BackColor = Color.Black;
            grid.Appearance.AnyHeaderCell.TextColor = Color.White;
            grid.Appearance.AnyHeaderCell.Font.Bold = true;

            #endregion Header cell styles

            // Set the default grid-line colour
            grid.TableOptions.GridLineBorder = new GridBorder(
                GridBorderStyle.Dash,
                Color.DarkGray,
                GridBorderWeight.Thin);

            // No space at the top left of the grid, where the [+] would normally go.
            grid.TableOptions.RowHeaderWidth = 0;

            // Make the forecolour black, i.e. text
            grid.ForeColor = Color.Black;

            // Set no cell blink on update.
            grid.BlinkTime = 0;
            // Default the sorting of the grid, so we don't try and sort on the client
            ResetGridSorting(grid);

            // Default cell type of grid is textbox (allows cut/paste) unless otherwise specified
            grid.TableDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.TextBox;
            // Record plus-minus cells are push buttons, overriding the text box default set on the
            // line above.
            grid.TableDescriptor.Appearance.RecordPlusMinusCell.CellType = GridCellTypeName.PushButton;

            grid.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.Default;
            grid.TableDescriptor.Name = string.Empty;
            grid.TableOptions.ShowTableIndent = false;
            // A relative change: each call takes another 3 pixels off the drop panel.
            grid.GroupDropPanel.Height -= 3;
            grid.ShowNavigationBarToolTips = true;

            grid.TableOptions.AllowSelection = GridSelectionFlags.None;
            grid.TableOptions.ListBoxSelectionMode = SelectionMode.MultiExtended;
            grid.TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.ApplyBackAndForeColor;
            grid.TableOptions.ListBoxSelectionCurrentCellOptions = GridListBoxSelectionCurrentCellOptions.None;
            grid.TableOptions.ShowTreeLines = false;
            // The label text is looked up when the styles are applied, so a later language change
            // does not update it.
            grid.RecordNavigationBar.Label = Translator.Instance.GetWord("Order");
            grid.RecordNavigationBar.Font = new Font(FONT_FAMILY_NAME, 9, FontStyle.Bold);
            // These reduce the size of the position record [+] toggler

            grid.Appearance.GroupCaptionPlusMinusCell.BorderMargins = new GridMarginsInfo(3, 2, 3, 2);
            grid.Appearance.GroupCaptionPlusMinusCell.Trimming = StringTrimming.None;
            grid.Appearance.GroupCaptionPlusMinusCell.WrapText = false;
            grid.Appearance.GroupCaptionPlusMinusCell.BackColor = Color.Silver;

            // Borders for position [+]
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Top = new GridBorder(GridBorderStyle.Dot);
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Right = new GridBorder(GridBorderStyle.Solid);
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Bottom = new GridBorder(GridBorderStyle.Dot);

            // Section cell area, on far right of grid (GroupFooter styles) 

            var styles = new[] { grid.Appearance.GroupFooterSectionCell, grid.Appearance.GroupFooterRowHeaderCell, grid.Appearance.RowHeaderCell, grid.Appearance.TopLeftHeaderCell };
            // One border instance is shared by all four styles below.
            var border = new GridBorder(GridBorderStyle.Solid);

            foreach (var s in styles)
            {
                s.BackColor = (BACK_COLOR);
                s.CellType = GridCellTypeName.TextBox;
                // Row header, top-left and group footer cells are disabled so they cannot be
                // edited or become the current cell.
                s.Enabled = false;
                s.Borders.All = border;
            }
            // Default all groups to be collapsed on launch
            grid.Table.TopLevelGroup.IsExpanded = false;
        }
    }
}
