using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Grid view that drags to select a contiguous range of rows, keeps group rows out of the
    /// selection and lets subscribers hide group footers per level through ShowGroupFooter.
    /// </summary>
    public class L2GridView : GridView
    {
        private bool isRunning = false;

        public L2GridView(DevExpress.XtraGrid.GridControl ownerGrid)
            : base(ownerGrid)
        {
            this.InitMouse();
        }

        public L2GridView()
        {
            this.InitMouse();
        }

        private void InitMouse()
        {
            MouseDown += new MouseEventHandler(OnMouseDown);
            MouseMove += new MouseEventHandler(OnMouseMove);
            MouseUp += new MouseEventHandler(OnMouseUp);
            SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
        }

        // Handling the Selection Changed event of the Grid and attempting
        // to select one row at a time similar to how Windows Explorer handling
        // selection of files and folders. The challenge is dealing with how
        // group rows are selected. The assumption below is that the group rows
        // should not be considered when the users are selecting from 
        // large number of rows.

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Guard against reentrancy
            if (this.isRunning) return;

            // The flag is set before any unselect call because UnselectRow and EndSelection raise
            // SelectionChanged again, which would re-enter this handler.
            this.isRunning = true;
            DevExpress.XtraGrid.Views.Grid.GridView view =
                (sender as DevExpress.XtraGrid.Views.Grid.GridView);

            // If user is selecting group rows, it is the opposite
            // of what we want to do. Unselect the group rows.

            if ((e.Action == CollectionChangeAction.Add) && (view.IsGroupRow(e.ControllerRow)))
            {
                // Only the row just added is checked here, so a single click or drag that lands on
                // a group row leaves nothing selected at that handle.
                view.UnselectRow(e.ControllerRow);
            }

            // Pressing ctrl-A selects all rows, including group rows,
            // which is suboptimal for large grids. Check and ensure
            // all group rows are deselected, and only the
            // grid data rows are selected.

            if ((e.Action == CollectionChangeAction.Refresh)
                && (view.SelectedRowsCount > 0))
            {
                // Batching the unselects means one SelectionChanged is raised at EndSelection
                // instead of one per group row.
                view.BeginSelection();
                // GetSelectedRows returns a snapshot array, so unselecting inside the loop does
                // not disturb the iteration.
                foreach (int row in view.GetSelectedRows())
                {
                    if (view.IsGroupRow(row)) view.UnselectRow(row);
                }
                view.EndSelection();
            }
            // If any call above throws, the flag stays true and every later selection change is
            // ignored.
            this.isRunning = false;
        }

        #region View-Info Extension
        // A view that supports suppressing of the group footers

        public event ShowGroupFooterEventHandler ShowGroupFooter;

        /// <summary>
        /// Called by L2GridViewInfo while it lays out footers, so handlers run during layout and
        /// should only set Visible.
        /// </summary>
        internal void RaiseViewInfoShowGroupFooter(object sender, ShowGroupFooterEventArgs e)
        {
            if (ShowGroupFooter != null)
                ShowGroupFooter(sender, e);
        }
        /// <summary>
        /// The view name has to match what the grid uses to pair this view with L2GridViewInfo.
        /// </summary>
        protected override string ViewName { get { return "L2GridView"; } }
        #endregion


        #region Multirowselection
        /// <summary>
        /// Both handles are -1 while no drag is in progress; -1 is never a valid row handle here
        /// because SelectRows ignores it.
        /// </summary>
        private int StartRowHandle = -1;
        private int CurrentRowHandle = -1;

        private void SelectRows(DevExpress.XtraGrid.Views.Grid.GridView view, int startRow, int endRow)
        {
            // A press outside any row leaves StartRowHandle negative, so the drag selects nothing
            // until a new press starts on a row.
            if (startRow > -1 && endRow > -1)
            {
                view.BeginSelection();
                // Clearing first makes the selection shrink when the pointer moves back toward the
                // start row, instead of only growing.
                view.ClearSelection();
                view.SelectRange(startRow, endRow);
                view.EndSelection();
            }
        }

        private int GetRowAt(DevExpress.XtraGrid.Views.Grid.GridView view, int x, int y)
        {
            return view.CalcHitInfo(new Point(x, y)).RowHandle;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            StartRowHandle = GetRowAt(sender as DevExpress.XtraGrid.Views.Grid.GridView, e.X, e.Y);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int rowHandle = GetRowAt(sender as DevExpress.XtraGrid.Views.Grid.GridView, e.X, e.Y);
                // Group rows have negative handles, so hovering a group row keeps the last range
                // instead of extending it.
                if (rowHandle < 0)
                {
                    return;
                }
                // The range is rebuilt only when the pointer reaches a different row, not on every
                // pixel of movement.
                if (CurrentRowHandle != rowHandle)
                {
                    CurrentRowHandle = rowHandle;
                    SelectRows(sender as DevExpress.XtraGrid.Views.Grid.GridView, StartRowHandle, CurrentRowHandle);
                }
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Resetting on release stops a later move with the left button held from extending an
            // old drag.
            StartRowHandle = -1;
            CurrentRowHandle = -1;
        }
        #endregion


    }
    // The view-info is extended to callback mechanisms to manage the
    // visibility of group-footer on a per-group-depth basis
    public class L2GridViewInfo : GridViewInfo
    {
        public L2GridViewInfo(L2GridView gridView)
            : base(gridView)
        {
        }

        /// <summary>
        /// Lays out the footers below a row, from the deepest level outward, skipping any level a
        /// ShowGroupFooter handler marks invisible.
        /// </summary>
        protected override void CalcRowFooterInfo(GridRowInfo ri, GridRow row, GridRow nextRow)
        {
            int rowFooters = ri.RowFooters.RowFootersHeight;
            // No footer height means no footers for this row.
            if (rowFooters == 0)
                return;
            bool isShowCurrentRowFooter = IsShowCurrentRowFooter(ri);
            int footerLevel = ri.Level;
            int handle = ri.RowHandle;
            // A data row, or a group row whose own footer is not shown, takes its footers from the
            // parent group.
            if (!ri.IsGroupRow || !isShowCurrentRowFooter)
                handle = View.GetParentRowHandle(handle);
            if (!isShowCurrentRowFooter)
                footerLevel--;
            // Footers stack upward from the bottom of the row, above its separator.
            int y = ri.TotalBounds.Bottom - rowFooters - ri.RowSeparatorBounds.Height;
            int x = ri.IndentRect.Right - (!isShowCurrentRowFooter ? LevelIndent : 0);
            if (IsRightToLeft)
                x = ri.TotalBounds.Left;
            ri.RowFooters.Bounds = new Rectangle(x, y, ri.DataBounds.Right - x, rowFooters);
            // RowFooterCount is re-read every pass, so the increment below keeps the loop running
            // until the same number of footers are visible.
            for (int i = 0; i < ri.RowFooters.RowFooterCount; i++)
            {
                // L2 Customisation to remove totals rows
                ShowGroupFooterEventArgs footerArgs = new ShowGroupFooterEventArgs(footerLevel);
                RaiseShowGroupFooter(footerArgs);
                if (!footerArgs.Visible)
                {
                    // A hidden level still moves one step outward and one indent left, so the next
                    // footer lines up with its own group.
                    footerLevel--;
                    x -= LevelIndent;
                    // Adds one pass to make up for the hidden level, so the loop still adds
                    // RowFooterCount visible footers.
                    ri.RowFooters.RowFooterCount++;
                    handle = View.GetParentRowHandle(handle);
                    continue;
                }
                // End
                GridRowFooterInfo ftInfo = new GridRowFooterInfo();
                ri.RowFooters.Add(ftInfo);
                ftInfo.RowHandle = handle;
                ftInfo.Bounds = ri.Bounds;
                ftInfo.Level = footerLevel;
                ftInfo.Bounds.Y = y;
                ftInfo.Bounds.X = x;
                ftInfo.Bounds.Width = ri.DataBounds.Right - ftInfo.Bounds.Left;
                ftInfo.Bounds.Height = GroupFooterHeight;
                y += ftInfo.Bounds.Height;
                if (!ri.IndicatorRect.IsEmpty)
                {
                    ftInfo.IndicatorRect = ri.IndicatorRect;
                    ftInfo.IndicatorRect.Y = ftInfo.Bounds.Y;
                    ftInfo.IndicatorRect.Height = ftInfo.Bounds.Height;
                }
                if (View.OptionsView.ShowHorizontalLines != DevExpress.Utils.DefaultBoolean.False)
                {
                    ri.AddRowLineInfo(ftInfo.Bounds.Left, ftInfo.Bounds.Bottom - 1, ftInfo.Bounds.Width, 1, PaintAppearance.HorzLine);
                    // The last pixel is taken by the horizontal line, so the footer cells are
                    // drawn one pixel shorter.
                    --ftInfo.Bounds.Height;
                }
                CalcRowCellsFooterInfo(ftInfo, ri);
                handle = View.GetParentRowHandle(handle);
                footerLevel--;
                x -= LevelIndent;
            }
        }

        /// <summary>
        /// Reduces the footer count by the hidden levels so the row height leaves no room for
        /// footers that are suppressed.
        /// </summary>
        public override int GetRowFooterCount(int rowHandle, int rowVisibleIndex, bool isExpanded)
        {
            int baseCount = base.GetRowFooterCount(rowHandle, rowVisibleIndex, isExpanded);
            int virtualCount = baseCount;
            int handle = rowHandle;
            // A data row takes its footers from the parent group, as in CalcRowFooterInfo.
            if (!View.IsGroupRow(handle))
                handle = View.GetParentRowHandle(handle);
            // Walks from that group up through its parents, one level per footer, in the same order
            // as CalcRowFooterInfo.
            for (int i = 0; i < baseCount; i++)
            {
                ShowGroupFooterEventArgs footerArgs =
                    new ShowGroupFooterEventArgs(View.GetRowLevel(handle));
                RaiseShowGroupFooter(footerArgs);
                if (!footerArgs.Visible) virtualCount--;
                handle = View.GetParentRowHandle(handle);
            }
            return virtualCount;
        }

        private void RaiseShowGroupFooter(ShowGroupFooterEventArgs args)
        {
            // With a view of any other type, no handler runs and every footer stays visible.
            L2GridView l2View = View as L2GridView;
            if (l2View != null)

                l2View.RaiseViewInfoShowGroupFooter(l2View, args);
        }
    }

    public class ShowGroupFooterEventArgs : EventArgs
    {
        private int footerLevel;
        private bool footerVisible;

        /// <summary>
        /// Footers are visible unless a handler sets Visible to false.
        /// </summary>
        public ShowGroupFooterEventArgs(int aFooterLevel)
        {
            // Default values
            footerVisible = true;
            footerLevel = aFooterLevel;
        }

        public int FooterLevel { get { return footerLevel; } }

        public bool Visible { get { return footerVisible; }
            set { footerVisible = value; }
        }
    }

}
