/*
 * A user control that shows Level 2 depth as two side-by-side grids, bound to the left and right
 * binding lists of an RSPLevel2Manager, inside a scrollable container. The split container is
 * sized to fit every row of the taller grid and is resized whenever a list changes or a view lays
 * out, so the grids never scroll themselves. Mouse wheel over them scrolls the outer container
 * instead. Cells are custom drawn, red for suspended entries and with price text coloured by
 * direction. A left double-click on a row raises OnDoubleClickedControl with price, volume and
 * trade direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using L2.Business;
using L2.Business.Pricing.Level2;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.RSP.Misc;
using L2.CommonControls.ThemeFactory;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Interfaces;
using DevExpress.XtraGrid.Views.Base;

namespace L2.CommonControls.RSP
{
    public partial class RSPLevel2DepthDex : UserControl, IInstrumentProperty, IInstrumentGetProperty, IDepthControl, IDoubleClickablePrice, IOrderProperty
    {
        /// <summary>
        /// Created in the constructor and disposed by this control; it stays null when
        /// Assembly.GetEntryAssembly returns null.
        /// </summary>
        private RSPLevel2Manager _level2Manager = null;

        public L2Order_Fix L2Order { get; set; }

        public RSPLevel2DepthDex()
        {
            // When Assembly.GetEntryAssembly returns null nothing is set up, not even
            // InitializeComponent, so the child controls and the manager stay null.
            if (Assembly.GetEntryAssembly() != null)
            {
                // The manager must exist before the grids are bound, because its binding lists
                // become their data sources.
                _level2Manager = new RSPLevel2Manager(this);
                InitializeComponent();

                xtraScrollableControl1.LookAndFeel.SetSkinStyle("Metropolis Dark");
                splitContainerControl1.SplitterSize = 1;
                splitContainerControl1.IsSplitterFixed = true;
                splitContainerControl1.Dock = DockStyle.Top;

                // The per-grid order matters: binding, then the shared appearance, then widths,
                // then compact appearance, whose row height replaces the 15 set by
                // RSPGridHelper.Appearance.
                gridControlLeft.DataSource = _level2Manager.RSPBindingListLeft;
                RSPGridHelper.Appearance(gridControlLeft);
                ResizeCols(gridViewLeft);
                ApplyCompactAppearance(gridViewLeft);

                gridControlRight.DataSource = _level2Manager.RSPBindingListRight;
                RSPGridHelper.Appearance(gridControlRight);
                ResizeCols(gridViewRight);
                ApplyCompactAppearance(gridViewRight);

                // Both lists share one handler, so rows added or removed on either side resize the
                // container.
                _level2Manager.RSPBindingListLeft.ListChanged += RSPBindingList_ListChanged;
                _level2Manager.RSPBindingListRight.ListChanged += RSPBindingList_ListChanged;
                UpdateGridHeightsAndContainer();

                // Wheel events are hooked on both the controls and their views so the outer
                // container scrolls whichever one receives them.
                gridControlLeft.MouseWheel += Grid_MouseWheel_ForwardToScroll;
                gridControlRight.MouseWheel += Grid_MouseWheel_ForwardToScroll;
                gridViewLeft.MouseWheel += Grid_MouseWheel_ForwardToScroll;
                gridViewRight.MouseWheel += Grid_MouseWheel_ForwardToScroll;

                // A view can lay out again without any list change, so the heights are
                // recalculated then as well.
                gridViewLeft.Layout += (s, e) => UpdateGridHeightsAndContainer();
                gridViewRight.Layout += (s, e) => UpdateGridHeightsAndContainer();

                gridViewLeft.CustomDrawCell += GridView_CustomDrawCell;
                // Single clicks also reach this handler, which acts only on the second click of a
                // left double-click, on either grid.
                gridViewLeft.RowCellClick += GridViewRight_DoubleClick;
                gridViewRight.RowCellClick += GridViewRight_DoubleClick;
                gridViewRight.CustomDrawCell += GridView_CustomDrawCell;
            }
        }

        /// <summary>
        /// Row height is the row font height plus 2, with a floor of 16, so a font 13 pixels high
        /// gives 15, which is raised to 16. Header height is the header font height plus 2 and is
        /// counted by GetGridTotalHeight even though headers are hidden. Column settings reach only
        /// the columns the view holds at call time.
        /// </summary>
        private void ApplyCompactAppearance(GridView view)
        {
            view.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            view.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            view.OptionsView.ShowIndicator = false;
            view.OptionsView.ShowGroupPanel = false;
            int rowH = view.Appearance.Row.Font.Height + 2;
            if (rowH < 16) rowH = 16;
            view.RowHeight = rowH;
            view.ColumnPanelRowHeight = (int)view.Appearance.HeaderPanel.Font.Height + 2;
            view.Appearance.HeaderPanel.Options.UseTextOptions = true;
            view.Appearance.HeaderPanel.TextOptions.Trimming = Trimming.None;
            view.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
            view.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            view.Appearance.Row.Options.UseTextOptions = true;
            view.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Near;
            foreach (GridColumn col in view.Columns)
            {
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.Trimming = Trimming.None;
                col.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                col.OptionsColumn.FixedWidth = true;
            }
        }

        /// <summary>
        /// Sets fixed pixel widths by bound field name; a column with any other field name keeps
        /// its width.
        /// </summary>
        private void ResizeCols(GridView gridView)
        {
            foreach (GridColumn col in gridView.Columns)
            {
                if (col.FieldName == "OrderID")
                {
                    col.Width = 64;
                }
                else if (col.FieldName == "BidPx")
                {
                    col.Width = 83;
                }
                else if (col.FieldName == "AskPx")
                {
                    col.Width = 83;
                }
                else if (col.FieldName == "Volume")
                {
                    col.Width = 116;
                }
                else if (col.FieldName == "UpdateTime")
                {
                    col.Width = 49;
                }
            }
        }

        private void RSPBindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateGridHeightsAndContainer();
        }

        // <summary>
        // Calculate heights for grid views & container
        // </summary>
        private void UpdateGridHeightsAndContainer()
        {
            // Gives each split panel a minimum height equal to its grid's full height and makes
            // the container 8 pixels taller than the taller grid. It then pins the container's
            // minimum to that height so it cannot shrink, and the surrounding scrollable control
            // scrolls it. For example, 10 rows of 16 pixels with a 15 pixel header give 160 + 15 +
            // 16 = 191, and a container height of 199.
            int gridHeightLeft = GetGridTotalHeight(gridViewLeft);
            int gridHeightRight = GetGridTotalHeight(gridViewRight);

            splitContainerControl1.Panel1.MinimumSize = new Size(0, gridHeightLeft);
            splitContainerControl1.Panel2.MinimumSize = new Size(0, gridHeightRight);

            splitContainerControl1.Height = Math.Max(gridHeightLeft, gridHeightRight) + 8;
            splitContainerControl1.MinimumSize = new Size(0, splitContainerControl1.Height);
        }

        private int GetGridTotalHeight(GridView view)
        {
            // Full height is rows times row height, plus header height, plus a fixed 16 pixels for
            // borders. A zero row height falls back to the row font height, a zero header height
            // counts as nothing, and splitterHeight adds 0.
            int rows = view.DataRowCount;
            int rowHeight = view.RowHeight > 0 ? view.RowHeight : (int)view.Appearance.Row.Font.Height;
            int headerHeight = view.ColumnPanelRowHeight > 0 ? view.ColumnPanelRowHeight : 0;
            int gridBorders = 16;
            int splitterHeight = 0;
            return (rows * rowHeight) + headerHeight + gridBorders + splitterHeight;
        }

        // <summary>
        // Mouse wheel over the grids scrolls the surrounding scrollable container
        // </summary>
        private void Grid_MouseWheel_ForwardToScroll(object sender, MouseEventArgs e)
        {
            var scroll = xtraScrollableControl1;
            if (scroll == null || scroll.IsDisposed) return;

            // Calculate new scroll value based on mouse wheel
            int current = -scroll.AutoScrollPosition.Y;
            // AutoScrollPosition reports the offset as a negative number, hence the negation
            // above. Each wheel notch of 120 moves lines times 10 pixels: with 3 lines, one notch
            // up gives a delta of 30, so a position of 100 becomes 70, and one notch down gives
            // 130.
            int lines = SystemInformation.MouseWheelScrollLines; // Usually 3
            int delta = lines * (e.Delta / 120) * 10; // Use 10px per scroll step
            int newScroll = current - delta;

            // Clamp to valid scroll range
            if (newScroll < 0) newScroll = 0;
            // The furthest position is the container height minus the visible height, for example
            // 400 minus 189 gives 211. When the container fits, the range is 0 and the position
            // stays at the top.
            int maxScroll = splitContainerControl1.Height - scroll.ClientSize.Height;
            if (maxScroll < 0) maxScroll = 0;
            if (newScroll > maxScroll) newScroll = maxScroll;

            scroll.AutoScrollPosition = new Point(0, newScroll);
        }

        // <summary>
        // Double-click on a price cell of either grid triggers the OnDoubleClickedControl event with entry details
        // </summary>
        private void GridViewRight_DoubleClick(object sender, RowCellClickEventArgs e)
        {
            if (sender is GridView view && e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // These defaults of NaN, decimal.MinValue and NotSet are what the event receives
                // when the clicked column is neither AskPx nor BidPx. The event is raised for any
                // column of a row that holds a display entry.
                double price = Double.NaN;
                decimal vol = decimal.MinValue;
                TradeDirection direction = TradeDirection.NotSet;

                var entry = view.GetRow(e.RowHandle) as RSPDisplayEntry;
                if (entry != null)
                {
                    switch (e.Column.FieldName)
                    {
                        // An ask cell maps to a sell and a bid cell to a buy, each with the volume
                        // from the same side.
                        case "AskPx":
                            price = entry.GetAskPx();
                            vol = entry.GetAskVol();
                            direction = TradeDirection.Sell;
                            break;
                        case "BidPx":
                            price = entry.GetBidPx();
                            vol = entry.GetBidVol();
                            direction = TradeDirection.Buy;
                            break;
                    }

                    OnDoubleClickedControl?.Invoke(price, vol, direction);
                }
            }
        }

        // <summary>
        // Colour volume, price and time cells by suspension and price direction, then draw the cell
        // </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative row handles are not data rows, so those cells keep the grid's default
            // painting.
            if (e.RowHandle < 0) return;
            var view = sender as GridView;
            if (view != null)
            {
                var entry = view.GetRow(e.RowHandle) as RSPDisplayEntry;
                if (entry != null)
                {
                    switch (e.Column.FieldName)
                    {
                        case "OrderID":
                        case "Volume":
                            // Suspension turns every coloured column red. Otherwise order ID and
                            // volume are lime green, each price follows its side's direction, and
                            // the time is white smoke; other columns keep their appearance colour.
                            e.Appearance.ForeColor = entry.IsSuspended() ? Color.Red : Color.LimeGreen;
                            break;
                        case "BidPx":
                            e.Appearance.ForeColor = entry.IsSuspended() ? Color.Red : GetPriceColour(entry.GetBidDirection());
                            break;
                        case "AskPx":
                            e.Appearance.ForeColor = entry.IsSuspended() ? Color.Red : GetPriceColour(entry.GetAskDirection());
                            break;
                        case "UpdateTime":
                            e.Appearance.ForeColor = entry.IsSuspended() ? Color.Red : Color.WhiteSmoke;
                            break;
                    }
                }

                // Force draw text and background, eliminating padding/gap effect:
                e.Appearance.Options.UseTextOptions = true;
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
                e.Appearance.TextOptions.Trimming = Trimming.None;
                e.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                // Background and text are drawn here and e.Handled is set, so the grid skips its
                // own painting for every data cell, including columns without a colour rule.
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                var textBounds = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                e.Appearance.DrawString(e.Cache, e.DisplayText, textBounds);
                if (view.FocusedRowHandle == e.RowHandle  // Focused row
                    && view.FocusedColumn == e.Column     // Focused column
                    && view.IsEditing)                    // In edit mode
                {
                    e.Cache.DrawRectangle(Pens.Gray, e.Bounds); // Draw focus border
                }
                e.Handled = true;  // Prevent default painting
            }
        }

        public Color GetPriceColour(DirectionChange direction)
        {
            // Any direction other than Up, Down or NoChange is drawn gray.
            switch (direction)
            {
                // Up uses a light blue built from RGB values, Down uses the shared tick colour,
                // and NoChange matches the lime green used for volumes.
                case DirectionChange.Up:
                    return Color.FromArgb(100, 180, 255);
                case DirectionChange.Down:
                    return L2TickColours.Down;
                case DirectionChange.NoChange:
                    return Color.LimeGreen;
                default:
                    return Color.Gray;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the list handlers before disposing the manager, so list changes no longer
            // call back into this control. This runs on every Dispose call whatever the disposing
            // flag, while components are disposed only when it is true.
            if (_level2Manager != null)
            {
                if (_level2Manager.RSPBindingListLeft != null) _level2Manager.RSPBindingListLeft.ListChanged -= RSPBindingList_ListChanged;
                if (_level2Manager.RSPBindingListRight != null) _level2Manager.RSPBindingListRight.ListChanged -= RSPBindingList_ListChanged;
                _level2Manager.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IDepthControl implementation
        /// <summary>
        /// Aggregation is not offered: CanAggregate is false, Aggregated always reads false and
        /// assigning it throws.
        /// </summary>
        public virtual bool CanAggregate => false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Aggregated
        {
            get { return false; }
            set { throw new Exception("RSPLevel2Depth, Aggregated set property not supported"); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _level2Manager.Instrument; }
            set
            {
                // The value is stored only when the entry assembly is present and NewRSPLogic
                // gives it an RSP type; otherwise the previous instrument remains on the manager.
                if (Assembly.GetEntryAssembly() != null)
                {
                    if (NewRSPLogic.GetRSPType(value) != InstrumetRSPType.None)
                    {
                        _level2Manager.Instrument = value;
                    }
                }
            }
        }
        #endregion
    }
}
