/*
 * Static styling helpers for Syncfusion grouping grids. SetBaseGridStyles is the public entry
 * point. It sets tooltip timings, read-only table rules, fonts and colours for record, header and
 * footer cells, selection mode and the navigation bar, then clears sorting and collapses the
 * top-level group. The public STATUS_COLOR fields give a colour for each status name, for callers
 * to apply. The private helpers set optimisation and layout properties on a grid.
 */
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Drawing;

namespace L2.CommonControls.Hedging
{
    public static class HedgingFromExposureGridStyles
    {
        #region Font Constants
        /// <summary>
        /// Font face and base size that SetBaseGridStyles applies to every cell.
        /// </summary>
        private const string FONT_FAMILY_NAME = "Arial";
        private const float NORMAL_FONT_SIZE = 8.25f;
        private const float MEDIUM_FONT_SIZE = 11;
        private const float LARGE_FONT_SIZE = 14;
        private const float LARGEST_FONT_SIZE = 17;
        /// <summary>
        /// Background for the footer, row-header and top-left header cells styled in
        /// SetBaseGridStyles.
        /// </summary>
        private static readonly Color BACK_COLOR = Color.DimGray;
        #endregion


        #region Status Colors

        /// <summary>
        /// Several statuses share a colour: CANCELLED, EXPOSURE_CANCELLED and PENDING_CANCEL are
        /// all (255, 192, 128), and REPLACED and PENDING_REPLACE are both (192, 255, 255), so those
        /// statuses can't be told apart by colour alone.
        /// </summary>
        public static readonly Color STATUS_COLOR_NEW = Color.FromArgb(255, 255, 128);
        public static readonly Color STATUS_COLOR_PARKED = Color.FromArgb(255, 218, 185);
        public static readonly Color STATUS_COLOR_PARKED_PARENT_PARTIAL_FILL = Color.FromArgb(255, 243, 210);
        public static readonly Color STATUS_COLOR_PARTIAL_FILL = Color.FromArgb(192, 255, 192);
        public static readonly Color STATUS_COLOR_FILL = Color.FromArgb(128, 255, 128);
        public static readonly Color STATUS_COLOR_DONE_FOR_DAY = Color.FromArgb(128, 128, 255);
        public static readonly Color STATUS_COLOR_CANCELLED = Color.FromArgb(255, 192, 128);
        public static readonly Color STATUS_COLOR_EXPOSURE_CANCELLED = Color.FromArgb(255, 192, 128);
        public static readonly Color STATUS_COLOR_PENDING_CANCEL = Color.FromArgb(255, 192, 128);
        public static readonly Color STATUS_COLOR_REPLACED = Color.FromArgb(192, 255, 255);
        public static readonly Color STATUS_COLOR_STOPPED = Color.FromArgb(128, 128, 128);
        public static readonly Color STATUS_COLOR_REJECTED = Color.FromArgb(255, 128, 128);
        public static readonly Color STATUS_COLOR_SUSPENDED = Color.FromArgb(255, 128, 255);
        public static readonly Color STATUS_COLOR_PENDING_NEW = Color.FromArgb(255, 255, 0);
        public static readonly Color STATUS_COLOR_CALCULATED = Color.Salmon;
        public static readonly Color STATUS_COLOR_EXPIRED = Color.FromArgb(192, 128, 255);
        public static readonly Color STATUS_COLOR_ACCEPTED_FOR_BIDDING = Color.YellowGreen;
        public static readonly Color STATUS_COLOR_PENDING_REPLACE = Color.FromArgb(192, 255, 255);
        public static readonly Color STATUS_COLOR_PENDING_TRADE_REPORT = Color.FromArgb(179, 255, 0);
        public static readonly Color STATUS_COLOR_PENDING_CASH = Color.FromArgb(255, 140, 170);
        #endregion

        private static void ResetGridSorting(GridGroupingControl grid)
        {
            // Leaves the table with no sort columns, so any sort set up earlier on this grid is
            // dropped.
            grid.TableDescriptor.SortedColumns.Clear();
        }

        private static void OptimizeGrid(GridGroupingControl grid)
        {
            OptimizeGridTestOptimization(grid);
        }

        /// <summary>
        /// Sets layout and naming for a grid docked to fill its parent, with the navigation bar
        /// shown and empty columns and relations forced; it turns row resizing on, while
        /// SetBaseGridStyles turns it off.
        /// </summary>
        private static void Initialize(L2GridGroupingControl grid)
        {
            grid.AllowRowResize = true;
            grid.BackColor = Color.DimGray;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Location = new System.Drawing.Point(0, 20);
            grid.Name = "workingOrdersGridGroupingControl";
            grid.ShowNavigationBar = true;
            grid.Size = new System.Drawing.Size(712, 141);
            grid.TabIndex = 0;
            grid.TableDescriptor.ForceEmptyColumns = true;
            grid.TableDescriptor.ForceEmptyRelations = true;
            grid.TableDescriptor.ForceEmptyVisibleColumns = true;
            grid.Text = "workingOrdersGridGroupingControl";
            grid.VersionInfo = "6.102.0.34";
        }

        private static void OptimizeGridTestOptimization(GridGroupingControl grid)
        {
            // Enables every engine counter and optimisation and skips the maximum column width
            // calculation; long cell text is cut off with an ellipsis.
            grid.TableDescriptor.AllowCalculateMaxColumnWidth = false;
            grid.CounterLogic = EngineCounters.All;
            grid.AllowedOptimizations = EngineOptimizations.All;
            grid.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.Max;
            grid.UseDefaultsForFasterDrawing = true;
            grid.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;

            // List changes are handled by inserting, removing or repositioning rows with an
            // immediate update, rather than by invalidating the whole grid.
            grid.BindToCurrencyManager = false;
            grid.UpdateDisplayFrequency = 0;
            grid.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
            grid.InvalidateAllWhenListChanged = false;
        }

        public static void SetBaseGridStyles(L2GridGroupingControl grid)
        {
            grid.AllowRowResize = false;

            #region Properites
            // Balloon tooltips appear 750 ms after the pointer rests on a cell and stay up to 20
            // s; ShowAlways shows them even when the form isn't active.
            grid.TableControl.CellToolTip.InitialDelay = 750;
            grid.TableControl.CellToolTip.IsBalloon = true;
            grid.TableControl.CellToolTip.AutomaticDelay = 750;
            grid.TableControl.CellToolTip.AutoPopDelay = 20000;
            grid.TableControl.CellToolTip.ReshowDelay = 200;
            grid.TableControl.CellToolTip.ShowAlways = true;
            grid.TableControl.CellToolTip.UseAnimation = false;
            grid.TableControl.CellToolTip.UseFading = false;
            grid.TableControl.CellToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;

            // Makes the table read-only: records can't be edited, added or removed, and empty
            // columns or relations are not forced.
            grid.TableDescriptor.ForceEmptyColumns = false;
            grid.TableDescriptor.ForceEmptyVisibleColumns = false;
            grid.TableDescriptor.ForceEmptyRelations = false;
            grid.TableDescriptor.AllowEdit = false;
            grid.TableDescriptor.AllowNew = false;
            grid.TableDescriptor.AllowRemove = false;

            // One-pixel left and right margins keep cell text off the cell borders.
            grid.Appearance.AnyRecordFieldCell.BorderMargins.Left = 1;
            grid.Appearance.AnyRecordFieldCell.BorderMargins.Right = 1;

            grid.Appearance.RecordFieldCell.BackColor = Color.White;
            // Records alternate between white and lemon chiffon.
            grid.Appearance.AlternateRecordFieldCell.BackColor = Color.LemonChiffon;

            grid.GridVisualStyles = GridVisualStyles.SystemTheme;
            grid.ThemesEnabled = false;

            grid.Appearance.AnyCell.Font.Facename = FONT_FAMILY_NAME;
            grid.Appearance.AnyCell.Font.Size = NORMAL_FONT_SIZE;

            grid.Appearance.AnyHeaderCell.BackColor = Color.Black;
            grid.Appearance.AnyHeaderCell.TextColor = Color.White;
            grid.Appearance.AnyHeaderCell.Font.Bold = true;

            grid.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Standard, Color.DarkGray, GridBorderWeight.Thin);
            // Thin dark grey grid lines; a row header width of zero hides the row header column.
            grid.TableOptions.RowHeaderWidth = 0;

            grid.ForeColor = Color.Black;
            grid.BlinkTime = 0;

            ResetGridSorting(grid);

            // Record cells are static, so values can't be typed into them, and each record's
            // plus/minus cell is drawn as a push button.
            grid.TableDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.Static;
            grid.TableDescriptor.Appearance.RecordPlusMinusCell.CellType = GridCellTypeName.PushButton;

            grid.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.Max;
            grid.TableDescriptor.Name = string.Empty;
            grid.TableOptions.ShowTableIndent = false;
            // Shrinks the group drop panel by 3 pixels from its current height, so each call
            // shrinks it again; call this method once per grid.
            grid.GroupDropPanel.Height = grid.GroupDropPanel.Height - 3;
            grid.ShowNavigationBarToolTips = true;

            // Cell selection is off; records are instead selected as list-box rows with Ctrl and
            // Shift extended selection, the selection colour fills the selected cells, and no
            // current cell is highlighted.
            grid.TableOptions.AllowSelection = GridSelectionFlags.None;
            grid.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            grid.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.FillCells;
            grid.TableOptions.ListBoxSelectionCurrentCellOptions = GridListBoxSelectionCurrentCellOptions.None;

            grid.TableOptions.ShowTreeLines = false;
            grid.RecordNavigationBar.Label = "Entry";

            // The record navigation bar is labelled Entry and drawn in 9 pt bold Arial.
            grid.RecordNavigationBar.Font = new Font(FONT_FAMILY_NAME, 9, FontStyle.Bold);

            // Group caption plus/minus cells get a silver background, margins of 3 and 2 pixels,
            // no wrapping or trimming, and only a solid right border.
            grid.Appearance.GroupCaptionPlusMinusCell.BorderMargins = new GridMarginsInfo(3, 2, 3, 2);
            grid.Appearance.GroupCaptionPlusMinusCell.Trimming = StringTrimming.None;
            grid.Appearance.GroupCaptionPlusMinusCell.WrapText = false;
            grid.Appearance.GroupCaptionPlusMinusCell.BackColor = Color.Silver;
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Top = new GridBorder(GridBorderStyle.NotSet);
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Right = new GridBorder(GridBorderStyle.Solid);
            grid.Appearance.GroupCaptionPlusMinusCell.Borders.Bottom = new GridBorder(GridBorderStyle.NotSet);

            // Footer, row header and top-left header cells share one style: dim grey, static and
            // disabled, with every side drawn using the same solid border object.
            GridTableCellStyleInfo[] cellStyleInfos =
            {
                grid.Appearance.GroupFooterSectionCell,
                grid.Appearance.GroupFooterRowHeaderCell,
                grid.Appearance.RowHeaderCell,
                grid.Appearance.TopLeftHeaderCell
            };

            var gridBorderThin = new GridBorder(GridBorderStyle.Solid);
            foreach (GridTableCellStyleInfo cellStyleInfo in cellStyleInfos)
            {
                cellStyleInfo.BackColor = BACK_COLOR;
                cellStyleInfo.CellType = GridCellTypeName.Static;
                cellStyleInfo.Enabled = false;
                cellStyleInfo.Borders.All = gridBorderThin;
            }

            // Runs last, after every style is set, so the grid starts with its top-level group
            // collapsed.
            grid.Table.TopLevelGroup.IsExpanded = false;

            #endregion
        }
    }
}
