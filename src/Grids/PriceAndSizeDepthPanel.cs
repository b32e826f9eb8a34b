/*
 * A WinForms user control that shows a depth ladder of bid and ask tiers in a DevExpress grid. The
 * constructor binds a BindingList of TierModel rows as the grid's data source and applies theme
 * styling. Update refills that same list from a ladder, scaling prices through the IPriceScaler
 * and caching the last non-null ladder so a null call redraws it. A double-click on a bid or ask
 * cell is turned into a price and a trade direction and raised through OnDoubleClickedControl.
 * Column widths are derived from the control width on load and after every update.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using L2.Business;
using L2.Business.Dictionary.DataModel;
using L2.Business.Dictionary.Interfaces;
using L2.Business.Pricing.L1.Tier;
using L2.CommonControls.RSP;
using L2.CommonControls.ThemeFactory;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Delegates;
using static L2.GeneralFunctionLibrary.Extension.ExtensionMethods;

namespace L2.CommonControls.Grids
{
    public class PriceAndSizeDepthPanel: UserControl
    {
        #region Constructors
        /// <summary>
        /// Produces AskPriceScaled and BidPriceScaled for each row in Update.
        /// </summary>
        private readonly IPriceScaler Scaler; // for price display
        private readonly ITheme _theme;
       /// <summary>
       /// Bound to the grid once in the constructor; Update and Reset clear and refill it in place,
       /// so the binding is never replaced.
       /// </summary>
       protected BindingList<TierModel> _viewModel;
        /// <summary>
        /// Last non-null ladder passed to Update, reused when Update is called with null.
        /// </summary>
        private List<TierModel> _ladder;
        private System.ComponentModel.IContainer components = null;
        public event OnDoubleClickedOnlyPriceControl OnDoubleClickedControl;

        public PriceAndSizeDepthPanel() : this(new PriceScaler(), new ThemeFactory.ThemeFactory().GetTheme(ThemeType.DarkGray), new List<TierModel>()) {}
        public PriceAndSizeDepthPanel(IPriceScaler priceScaler, ITheme theme,List<TierModel> model )
        {
            _theme = theme;
            // BindingList wraps the given list rather than copying it, so Clear and Add here also
            // change the caller's list.
            _viewModel = new BindingList<TierModel>(model);
            Scaler = priceScaler;

            // Sets the process-wide default skin, so it affects every DevExpress control using the
            // default look and feel, not only this panel.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Metropolis Dark");

            // InitializeComponent creates gridView1, so it must run before SetupGrid touches the
            // view.
            InitializeComponent();
            SetupGrid();
            
            gridControl1.DataSource = _viewModel;
            gridView1.DoubleClick += GridView1_DoubleClick;
        }

        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            var arg = e as DXMouseEventArgs;
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridHitInfo info = view.CalcHitInfo(arg.Location);
            // Column is null when the hit is not over a column; a null field name then reaches the
            // error branch in OnDoubleClick.
            OnDoubleClick(info.InRow, info.InRowCell, info.RowHandle, info.Column?.FieldName);
        }

        /// <summary>
        /// Clicks outside a row do nothing, spread cells are ignored silently, and any other
        /// unknown column is logged and dropped.
        /// </summary>
        protected void OnDoubleClick(bool inRow, bool inRowCell, int rowHandle, string fieldName)
        {
            if (inRow || inRowCell)
            {
                int currentRowHandle = rowHandle;
                if (gridControl1.DataSource is BindingList<TierModel> viewModel)
                {
                    // The row handle is used directly as an index into the bound list.
                    TierModel model = viewModel[currentRowHandle];

                    if (fieldName != "SpreadScaled" && fieldName != "Spread")
                    {
                        double price;
                        RSP.Side side;
                        // A bid cell reports Sell at the bid price; an ask cell reports Buy at the
                        // ask price.
                        if (fieldName == "BidPriceScaled" || fieldName == "BidSize")
                        {
                            side = RSP.Side.Sell;
                            price = model.BidPrice;
                        }
                        else if (fieldName == "AskPriceScaled" || fieldName == "AskSize")
                        {
                            side = RSP.Side.Buy;
                            price = model.AskPrice;
                        }
                        else
                        {
                            Logger.LogError("PriceAndSizeDepthPanel, invalid column selected " + fieldName);
                            return;
                        }

                        this.FireDoubleClicked(price, side);
                    }
                }
            }
        }

        private void SetupGrid()
        {
            // Headers are hidden, though header colours are still themed below.
            gridView1.OptionsView.ShowColumnHeaders = false;

            gridView1.Appearance.HeaderPanel.ForeColor = _theme.HeaderTextNonFilterable;
            gridView1.Appearance.HeaderPanel.BackColor = _theme.HeaderBack;
            gridView1.Appearance.OddRow.BackColor = _theme.RowBackAlternating;
            gridView1.Appearance.EvenRow.BackColor = _theme.RowBack;

            gridView1.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridView1.OptionsView.ColumnAutoWidth = true;
            gridView1.HorzScrollVisibility = DevExpress.XtraGrid
             .Views.Base.ScrollVisibility.Never;

            gridView1.VertScrollVisibility = DevExpress.XtraGrid
                .Views.Base.ScrollVisibility.Never;


            gridView1.Appearance.Row.BackColor = _theme.RowBack;
            gridView1.Appearance.Row.BorderColor = _theme.RowBack;
            gridView1.Appearance.Row.ForeColor = _theme.RowText;
            gridView1.Appearance.HeaderPanel.BackColor = _theme.HeaderBack;
            gridView1.Appearance.HeaderPanel.ForeColor = _theme.HeaderTextNonFilterable;
            gridView1.Appearance.Empty.BackColor = _theme.RowBack;
            gridView1.Appearance.Row.BorderColor = _theme.RowBack;

            gridView1.OptionsSelection.MultiSelect = false;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.OptionsSelection.EnableAppearanceHideSelection = true;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            // With even/odd appearance disabled, the OddRow and EvenRow colours set above are not
            // used; rows take the Row colours.
            gridView1.OptionsView.EnableAppearanceEvenRow = false;
            gridView1.OptionsView.EnableAppearanceOddRow = false;
        }

        /// <summary>
        /// Widths are set here because the control has its final size only at load; each column's
        /// tooltip shows its field name.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetColumnsWidth();
              
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                column.ToolTip = column.FieldName;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceCell.ForeColor = System.Drawing.Color.WhiteSmoke;
            }
           
        }

        private void SetColumnsWidth()
        {
            // The total stays near five equal shares: price columns gain the special width, spread
            // loses it, and each size column loses half. For a 407-pixel control width is 81; with
            // a special width of 20 the columns are 71, 101, 61, 71, 101.
            int width = Width/5; // default 5 columns
            double specialColumnWidth = this.Width * PriceInSizeConsts.COLUMN_SIZE_MODIFIER;

            gridView1.Columns["BidSize"].Width = width - (int)(specialColumnWidth/2);
            gridView1.Columns["BidPriceScaled"].Width = width + (int)specialColumnWidth;
            gridView1.Columns["SpreadScaled"].Width =  width - (int)(specialColumnWidth);
            gridView1.Columns["AskSize"].Width = width - (int)(specialColumnWidth/2);
            gridView1.Columns["AskPriceScaled"].Width = width + (int)specialColumnWidth;
        }

        #endregion
        #region Lifetime Management
        public void Update(List<TierModel> ladder,IL2Order l2Order)
        {
            // A null ladder falls back to the cached one, so Update(null) redraws the last data.
            ladder = AssignLadder(ladder);
            _viewModel.Clear();
            if (ladder != null)
            {
                // Starts at index 1, so the first tier is never shown and row i-1 holds ladder[i];
                // six tiers give five rows, and zero or one tier leaves the grid empty.
                for (int i = 1; i < ladder.Count(); ++i)
                {
                    _viewModel.Add(new TierModel());
                    _viewModel[i-1].AskPrice = ladder[i].AskPrice;
                    _viewModel[i - 1].BidPrice = ladder[i].BidPrice;
                    _viewModel[i - 1].AskSize = ladder[i].AskSize;
                    _viewModel[i - 1].BidSize = ladder[i].BidSize;
                    _viewModel[i - 1].AskPriceScaled = Scaler.ScalePrice(l2Order, ladder[i].AskPrice);
                    _viewModel[i - 1].BidPriceScaled = Scaler.ScalePrice(l2Order, ladder[i].BidPrice);
                    // Spread is ask minus bid in decimal, e.g. ask 100.25 and bid 100.00 give
                    // 0.25.
                    _viewModel[i - 1].SpreadScaled = ladder[i].AskPrice.ToDecimal() - ladder[i].BidPrice.ToDecimal();
                }
            }
            // Recomputed on every update so a resized control gets matching column widths.
            SetColumnsWidth();
        }

        /// <summary>
        /// Returns the ladder to draw: the argument when non-null (and caches it), otherwise the
        /// cached one, which can itself be null.
        /// </summary>
        protected List<TierModel> AssignLadder(List<TierModel> ladder)
        {
            if (ladder == null)
            {
                ladder = _ladder;
            }
            else {
                _ladder = ladder;
            }

            return ladder;
        }

        /// <summary>
        /// Clears the rows but keeps the cached ladder, so a later Update(null) restores them.
        /// </summary>
        public void Reset() => _viewModel.Clear();

        /// <summary>
        /// Sell maps to TradeDirection.Sell; every other side maps to Buy.
        /// </summary>
        public void FireDoubleClicked(double price, RSP.Side side)
        {
            if (OnDoubleClickedControl is null) { return; }
            if (side == RSP.Side.Sell)
            {
                this.OnDoubleClickedControl?.Invoke(price, TradeDirection.Sell);
            }
            else
            {
                this.OnDoubleClickedControl?.Invoke(price, TradeDirection.Buy);
            }
        }

        #endregion
        #region Designer Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 407 by 100 panel whose grid fills it and uses gridView1 as its main view.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(407, 100);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.FixedLineWidth = 0;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.RowAutoHeight = true;
            // 
            // PriceAndSizeDepthPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.gridControl1);
            this.Name = "PriceAndSizeDepthPanel";
            this.Size = new System.Drawing.Size(407, 100);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public so containing code can reach the grid and view directly.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        #endregion
    }
}
