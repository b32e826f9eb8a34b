using System;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Grouping;

using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls
{
    public class L2GridGroupingControl : GridGroupingControl
    {
        private readonly Color BACK_COLOR = Color.DimGray;
        private const string FONT_FAMILY_NAME = "Arial";
        private const float NORMAL_FONT_SIZE = 8.25f;

        private bool _allowRowResize = true;
        private bool _useOptimization = true;

        /// <summary>
        /// The row-resize hook is attached for the whole life of the grid. AllowRowResize decides
        /// at each resize attempt whether it goes ahead.
        /// </summary>
        public L2GridGroupingControl()
        {
			TableControlResizingRows += OnTableControlResizingRows;
        }

        /// <summary>
        /// Applies the base styles; the API only allows this once the window has been created,
        /// so can't do it in a custom constructor.
        /// </summary>
        public void Initialise()
        {
            SetBaseStyles();
        }

        #region Properties

        /// <summary>
        /// This can be toggled at any time. It is only checked when a resize starts.
        /// </summary>
        public bool AllowRowResize
        {
            get { return _allowRowResize; }
            set { _allowRowResize = value; }
        }
        #endregion

        /// <summary>
        /// This is where I set base styles for the L2 grid, default styles, base styles.
        /// </summary>
        private void SetBaseStyles()
        {
            // All base settings are batched between BeginInit and EndInit so the grid does not
            // redraw after each property.
            BeginInit();

            TableDescriptor.ForceEmptyColumns = false;
            TableDescriptor.ForceEmptyVisibleColumns = false;
            TableDescriptor.ForceEmptyRelations = false;
            // Edit, add and remove are switched off here, and record cells are made Static below,
            // so the grid is read-only.
            TableDescriptor.AllowEdit = false;
            TableDescriptor.AllowNew = false;
            TableDescriptor.AllowRemove = false;
            // Give a bit of space on the left and right of each cell, so that the bold borders can appear separated
            Appearance.AnyRecordFieldCell.BorderMargins.Left = 1;
            Appearance.AnyRecordFieldCell.BorderMargins.Right = 1;
            Appearance.RecordFieldCell.BackColor = Color.White;
            Appearance.AlternateRecordFieldCell.BackColor = Color.LemonChiffon;
            // Necessary components of visual settings
            GridVisualStyles = GridVisualStyles.Office2003;
            ThemesEnabled = false;
            Appearance.AnyCell.Font.Facename = FONT_FAMILY_NAME;
            Appearance.AnyCell.Font.Size = NORMAL_FONT_SIZE;

            // Look like normal dark grid
            Appearance.AnyHeaderCell.BackColor = Color.Black;
            Appearance.AnyHeaderCell.TextColor = Color.White;
            Appearance.AnyHeaderCell.Font.Bold = true;
            // Header and grid-line colours are set before the optimisation pass so the dark look
            // stays in place whatever OptimizeGrid changes.
            TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.InsetMedium,                 Color.DarkGray,        GridBorderWeight.Thin);

            ForeColor = Color.Black;

            if (_useOptimization)
                OptimizeGrid(this);

                // Even if optimzing, these template colour settings must be redone afterwards.

                BlinkTime = 0;

                // Make the grid read only
                TableDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.Static;

                TableDescriptor.Appearance.RecordPlusMinusCell.CellType = GridCellTypeName.PushButton;
                TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.None;

                // The group drop panel is made 3 pixels shorter than its current height. Running
                // this again would shrink it by another 3.
                GroupDropPanel.Height = GroupDropPanel.Height -3;
                ShowNavigationBarToolTips = true;
                // Cell selection is disabled while list-box style multi-row selection stays on, so
                // rows, not cells, are highlighted.
                TableOptions.AllowSelection = GridSelectionFlags.None;
                TableOptions.ListBoxSelectionMode = SelectionMode.MultiExtended;
                TableOptions.ListBoxSelectionColorOptions = GridListBoxSelectionColorOptions.Cell;
                TableOptions.ListBoxSelectionCurrentCellOptions = GridListBoxSelectionCurrentCellOptions.None;

                // Format of a number Must be done in a derived class as there are multiple different types of formatings.

                TableOptions.ShowTreeLines = false;

                RecordNavigationBar.Label = "Records";
                RecordNavigationBar.Font = new Font(FONT_FAMILY_NAME, 9, FontStyle.Bold);

                Appearance.GroupCaptionPlusMinusCell.BorderMargins = new GridMarginsInfo(3, 2, 3, 2);
                Appearance.GroupCaptionPlusMinusCell.Trimming = StringTrimming.None;
                Appearance.GroupCaptionPlusMinusCell.WrapText = false;
                Appearance.GroupCaptionPlusMinusCell.BackColor = Color.Silver;
                Appearance.GroupCaptionPlusMinusCell.Borders.Top = new GridBorder(GridBorderStyle.Raised);
                Appearance.GroupCaptionPlusMinusCell.Borders.Right = new GridBorder(GridBorderStyle.Light);
                Appearance.GroupCaptionPlusMinusCell.Borders.Bottom = new GridBorder(GridBorderStyle.Raised);

                GridTableCellStyleInfo[] tableStyles = new GridTableCellStyleInfo[]
                {
			    Appearance.GroupFooterSectionCell,
                Appearance.GroupFooterRowHeaderCell,
                Appearance.RowHeaderCell,
                Appearance.TopLeftHeaderCell
                };
                GridBorder thinLineBorder = new GridBorder(GridBorderStyle.Light);

                // The footer, row-header and top-left cells share one grey Static style. They are
                // disabled so they cannot take focus or input.
                foreach (GridTableCellStyleInfo tableStyleInfo in tableStyles)
                {
                    tableStyleInfo.BackColor = BACK_COLOR;
                    tableStyleInfo.CellType = GridCellTypeName.Static;
                    tableStyleInfo.Enabled = false;

                    // Borders applying to all of them
                    tableStyleInfo.Borders.All = thinLineBorder;
                }

            // The ForceEmpty flags are set to false again after the grid options above, so the
            // grid keeps its columns and relations rather than being forced empty.
            TableDescriptor.ForceEmptyColumns = false;
            TableDescriptor.ForceEmptyRelations = false;
            TableDescriptor.ForceEmptyVisibleColumns = false;
            // Row headers and group captions are hidden, so any row-header styling above is used
            // only if a caller turns them back on.
            TableOptions.ShowRowHeader = false;
            NestedTableGroupOptions.ShowCaption = false;
            NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;
            TopLevelGroupOptions.ShowCaption = false;

            EndInit();
        }

        /// <summary>
        /// Applies the performance settings to the grid.
        /// </summary>
        private void OptimizeGrid(GridGroupingControl grid)
        {
            OptimizeGridTestOptimization(grid);
        }

        private void OptimizeGridTestOptimization(GridGroupingControl grid)
        {
            // If you don't care about storing widths for future auto-adjust, then tell it not to do the complicated
            // calculation of a max col width.
            grid.TableDescriptor.AllowCalculateMaxColumnWidth = false;

            // Not sure what this counter stuff is, but let's turn it off.
            grid.CounterLogic = EngineCounters.None;
            // Apply all the optimizations
            grid.AllowedOptimizations = EngineOptimizations.All;

            // Max Column width
            grid.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.None;

            // UseDefaultsForFasterDrawing trades some drawing detail for speed.
            grid.UseDefaultsForFasterDrawing = true;

            grid.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;
            // The grid is not bound to the currency manager, so its current record does not follow
            // other controls bound to the same list.
            grid.BindToCurrencyManager = false;
            grid.UpdateDisplayFrequency = 0; // 0 = None
            // Any list insert, remove or sort change repaints the whole grid rather than working
            // out the affected rows.
            grid.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.InvalidateAll;
            grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.InvalidateAll;

            grid.InvalidateAllWhenListChanged = true;
        }
    
        private void OnTableControlResizingRows(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingRowsEventArgs e)
        {
            // Cancelling the inner event blocks a user row resize whenever AllowRowResize is
            // false. The flag is read on every attempt, so changes take effect at once.
            e.Inner.Cancel = !_allowRowResize;
        }
    }

    public class L2GridGroupingControlEx : L2GridGroupingControl
    {
        public L2GridGroupingControlEx() : base()
        {
        }

        /// <summary>
        /// Validation is wrapped because a NullReferenceException from the base grid would
        /// otherwise escape the focus change. It is logged and focus moves on.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            try
            {
                base.OnValidating(e);
            }
            catch (NullReferenceException ex)
            {
                Logger.LogError(string.Format("Error at Grid Grouping Control validation:\n{0}", ex.ToString()));
            }
        }
    }
}
