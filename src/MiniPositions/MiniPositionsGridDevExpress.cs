/*
 * Shows MiniPositionsGridLine rows in a DevExpress grid that fills the control and is bound
 * through DataSource. The constructor configures the view and the repository editors and wires the
 * grid events. After each rebind, every column is made non-filterable and non-sortable, and only
 * "Selected" stays editable. Custom draw handlers colour cells from each line's Locked and
 * Direction values, draw a lock image in place of the Selected checkbox on locked rows, and
 * shorten some header captions. The editor handlers cancel editing of locked rows and post each
 * checkbox change straight back to its row. A tooltip controller shows a locked row's LockMessage
 * over its cells.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.ThemeFactory.Themes;

namespace L2.CommonControls.MiniPositions
{
    public class MiniPositionsGridDevExpress : UserControl
    {
        /// <summary>
        /// Holds the active in-place editor from ShownEditor until HiddenEditor, so the
        /// EditValueChanged handler attached in one can be detached in the other.
        /// </summary>
        private BaseEdit _editorTickbox;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// CustomDrawCell compares against this field, but SetColumnEditability uses the literal
        /// "Size", so the two values must stay equal.
        /// </summary>
        private static string SizeFieldName = "Size";
        private readonly DevExpress.Utils.ToolTipController _toolTipController = new DevExpress.Utils.ToolTipController();
        /// <summary>
        /// One grey serves for the background of locked cells and for the Selected cell's fill and
        /// border on locked rows.
        /// </summary>
        private System.Drawing.Color _lockedColor = Color.FromArgb(181, 181, 181);
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Returns the inner grid typed only as a plain Control.
        /// </summary>
        public System.Windows.Forms.Control GridControl { get { return this.gridControl1; } }

        /// <summary>
        /// The getter returns null when the grid is bound to anything other than a
        /// BindingList&lt;MiniPositionsGridLine&gt;. The setter raises DataSourceChanged, which
        /// reapplies the per-column setup.
        /// </summary>
        public System.ComponentModel.BindingList<MiniPositionsGridLine> DataSource
        {
            get
            {
                return this.gridControl1.DataSource as System.ComponentModel.BindingList<MiniPositionsGridLine>;
            }
            set
            {
                this.gridControl1.DataSource = value;
            }
        }

        #region Initialisation

        public MiniPositionsGridDevExpress()
        {
            // This call must come first, because gridControl1 and gridView1 only exist after it
            // and everything below configures them.
            this.InitializeComponent();

            // Editor lifecycle: ShowingEditor may cancel the edit, ShownEditor attaches a
            // value-changed handler, and HiddenEditor detaches it again.
            this.gridView1.ShownEditor += new System.EventHandler(GridView1_ShownEditor);
            this.gridView1.HiddenEditor += new System.EventHandler(GridView1_HiddenEditor);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(GridView1_ShowingEditor);

            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // With two states mapped to true and false, the checkbox reads and writes a plain
            // bool, and a null value is drawn unchecked.
            this.repositoryItemCheckEdit1.AllowGrayed = false;
            this.repositoryItemCheckEdit1.ValueChecked = true;
            this.repositoryItemCheckEdit1.ValueUnchecked = false;
            this.repositoryItemCheckEdit1.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-2);
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemCheckEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;

            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});


            // Disable Column Context Menu
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.EnableGroupRowMenu = false;

            this.gridView1.OptionsMenu.ShowFooterItem = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowConditionalFormattingItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;


            // Together with the per-column AllowFilter and AllowSort settings in
            // SetColumnEditability, users cannot filter, group or sort, so rows keep the order of
            // the bound list.
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;


            this.gridView1.OptionsSelection.MultiSelect = false;
            // Auto width is off so that the fixed widths set in SetColumnEditability (20, 40, 60)
            // are kept rather than stretched to fill the grid.
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // The focused cell is highlighted, but the rest of its row is not and no focus
            // rectangle is drawn.
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;

            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView1_CustomDrawCell);
            // Column setup is tied to this event rather than to the constructor, because columns
            // only exist once a data source is bound.
            this.gridControl1.DataSourceChanged += new System.EventHandler(this.GridControl1_DataSourceChanged);
            this.gridView1.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.GridView1_CustomDrawColumnHeader);


            this.gridControl1.ToolTipController = this._toolTipController;
            this._toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);

        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Runs after every rebind, so the settings apply to whichever columns exist for the new
        /// source.
        /// </summary>
        private void GridControl1_DataSourceChanged(object sender, EventArgs e)
        {
            this.SetColumnEditability();
        }

        /// <summary>
        /// Every column loses filtering and sorting and gets a centred header. Column widths and
        /// cell alignment are then chosen by field name. Columns not named here, such as DealID,
        /// keep the grid's default width and alignment.
        /// </summary>
        private void SetColumnEditability()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridView1.Columns)
            {
                column.OptionsFilter.AllowFilter = false;
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;


                // This is the only editable column, and it is kept narrow enough for a checkbox or
                // the lock image.
                if (column.FieldName == "Selected")
                {
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    column.Width = 20;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    if (column.FieldName == "Opened")
                    {
                        column.Width = 60;
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    }
                    else if (column.FieldName == "Currency")
                    {
                        column.Width = 40;
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    }
                    else if (column.FieldName == "Size")
                    {
                        column.Width = 40;
                        // Size, OpeningLevel, Stop and Limit are right-aligned, while Opened and
                        // Currency are centred.
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    }
                    else if (column.FieldName == "OpeningLevel")
                    {
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    }
                    else if (column.FieldName == "Stop")
                    {
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    }
                    else if (column.FieldName == "Limit")
                    {
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each cell as it is painted. Cells whose row is not a MiniPositionsGridLine get
        /// default drawing. Otherwise there are three branches: Selected, the Size column, and all
        /// other columns.
        /// </summary>
        private void GridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            MiniPositionsGridLine line = this.gridView1.GetRow(e.RowHandle) as MiniPositionsGridLine;

            if (line == null)
            {
                return;
            }
            else if (e.Column.FieldName == "Selected")
            {
                if (line.Locked)
                {
                    // If the resource is null, nothing here runs and the normal checkbox is drawn
                    // even for a locked row.
                    Bitmap image = Properties.Resources.Locked;

                    if (image != null)
                    {
                        e.Cache.FillRectangle(new SolidBrush(_lockedColor), e.Bounds);
                        e.Appearance.BorderColor = this._lockedColor;
                        e.Appearance.Options.UseBorderColor = true;

                        int imageWidth = image.Width;
                        int imageHeight = image.Height;

                        int preferredImageWidth = imageWidth;
                        int preferredImageHeight = imageHeight;
                        
                        // The lock image is drawn at its own size, shrunk to leave at least 2px on
                        // each side, and centred. Example: for a 20x18 cell and a 16x16 image,
                        // drawWidth is min(16,16)=16 and drawHeight is min(16,14)=14. That gives
                        // drawX = X+(20-16)/2 = X+2 and drawY = Y+(18-14)/2 = Y+2.
                        int drawWidth = Math.Min(preferredImageWidth, e.Bounds.Width - 4);
                        int drawHeight = Math.Min(preferredImageHeight, e.Bounds.Height - 4);

                        int drawX = e.Bounds.X + (e.Bounds.Width - drawWidth) / 2;
                        int drawY = e.Bounds.Y + (e.Bounds.Height - drawHeight) / 2;

                        e.Graphics.DrawImage(image, new System.Drawing.Rectangle(drawX, drawY, drawWidth, drawHeight));
                        // Marking the event handled stops the grid from also painting the checkbox
                        // over the lock image.
                        e.Handled = true;
                    }
                }
            }
            else if (e.Column.FieldName == SizeFieldName)
            {
                if (line.Locked)
                {
                    // Locked rows get darker direction colours with black text. A Direction other
                    // than "+" or "-" sets no background here.
                    if (line.Direction == "+")
                    {
                        e.Appearance.BackColor = Color.FromArgb(72, 108, 171);                        
                    }
                    else if (line.Direction == "-")
                    {
                        e.Appearance.BackColor = Color.FromArgb(181, 0, 0);                        
                    }
                    e.Appearance.ForeColor = Color.Black;
                }
                else
                {
                    // Revert back to defauls (reset otherwise it will keep colour)
                    e.Appearance.BackColor = Color.Empty;
                    e.Appearance.ForeColor = Color.Empty;
                    e.Appearance.Options.UseBackColor = false;
                    e.Appearance.Options.UseForeColor = false;

                    // Unlocked rows get blue for "+" and red for "-", with white text. Any other
                    // Direction keeps the defaults restored just above.
                    if (line.Direction == "+")
                    {
                        e.Appearance.BackColor = Color.CornflowerBlue;
                        e.Appearance.ForeColor = Color.White;
                        e.Appearance.Options.UseBackColor = true;
                        e.Appearance.Options.UseForeColor = true;
                    }
                    else if (line.Direction == "-")
                    {
                        e.Appearance.BackColor = Color.Red;
                        e.Appearance.ForeColor = Color.White;
                        e.Appearance.Options.UseBackColor = true;
                        e.Appearance.Options.UseForeColor = true;
                    }                    
                    
                }
            }
            else
            {
                // All other columns: locked rows are greyed with dark grey text, and unlocked rows
                // go back to the default appearance.
                if (line.Locked)
                {
                    e.Appearance.BackColor = this._lockedColor;
                    e.Appearance.ForeColor = Color.FromArgb(75, 75, 75);
                }
                else
                {
                    // Revert back to defauls (reset otherwise it will keep colour)
                    e.Appearance.BackColor = Color.Empty;
                    e.Appearance.ForeColor = Color.White;
                    e.Appearance.Options.UseBackColor = false;
                    e.Appearance.Options.UseForeColor = false;
                }
            }
        }

        /// <summary>
        /// Changes only the drawn caption text; the column's own Caption is left alone. Columns not
        /// named here show their normal captions.
        /// </summary>
        private void GridView1_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null)
            {
                // Row Indicator
                return;
            }
            else if (e.Column.FieldName == "Selected")
            {
                e.Info.Caption = "";
            }
            else if (e.Column.FieldName == "Currency")
            {
                e.Info.Caption = "Curr.";
            }            
            else if (e.Column.FieldName == "OpeningLevel")
            {
                e.Info.Caption = "Level";
            }
        }

        /// <summary>
        /// Hit-tests the current mouse position over the grid. Any row cell except DealID shows a
        /// tooltip when its row is locked and has a non-empty LockMessage. Leaving e.Info unset
        /// shows no tooltip.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.gridControl1) return;

            GridHitInfo hit = this.gridView1.CalcHitInfo(this.gridControl1.PointToClient(Control.MousePosition));


            if (hit.InRowCell && hit.Column != null && hit.Column.FieldName != "DealID")
            {
                MiniPositionsGridLine gridLine = this.gridView1.GetRow(hit.RowHandle) as MiniPositionsGridLine;

                if (gridLine != null && gridLine.Locked && !String.IsNullOrEmpty(gridLine.LockMessage ))
                {
                    // The identity object ties the tooltip to one cell, so moving between cells is
                    // seen as a change of tooltip object.
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(new CellToolTipIdentity(hit.RowHandle, hit.Column), gridLine.LockMessage);
                }
            }
        }

        /// <summary>
        /// Compares by value on row handle and column reference, so two instances made for the same
        /// cell count as equal.
        /// </summary>
        class CellToolTipIdentity
        {
            private readonly int _rowHandle;
            private readonly DevExpress.XtraGrid.Columns.GridColumn _column;
            public CellToolTipIdentity(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
            {
                this._rowHandle = rowHandle;
                this._column = column;
            }

            public override bool Equals(object obj)
            {
                CellToolTipIdentity other = obj as CellToolTipIdentity;
                return other != null && other._rowHandle == this._rowHandle && other._column == this._column;
            }

            public override int GetHashCode()
            {
                // Equal identities have the same row handle and column, so they always give the
                // same XOR hash.
                return this._rowHandle.GetHashCode() ^ this._column.GetHashCode();
            }
        }


        /// <summary>
        /// Default look and feel is turned off so that the per-control skin takes effect. The theme
        /// is then applied on top of it before the base load runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.LookAndFeel.SetSkinStyle("Metropolis Dark");

            this.gridView1.ApplyTheme(new ThemeFactory.Themes.DarkGray.DarkGreyTheme());

            base.OnLoad(e);
        }

        /// <summary>
        /// Only the Selected column on a locked row is cancelled; the other columns are already
        /// read-only from SetColumnEditability.
        /// </summary>
        void GridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            var g = sender as DevExpress.XtraGrid.Views.Grid.GridView;


            if (g.FocusedColumn.FieldName == "Selected")
            {
                MiniPositionsGridLine line = this.gridView1.GetRow(g.FocusedRowHandle) as MiniPositionsGridLine;
                if (line != null && line.Locked)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Detaching and clearing here means the next ShownEditor attaches to a fresh editor only,
        /// so handlers do not pile up on reused editors.
        /// </summary>
        void GridView1_HiddenEditor(object sender, EventArgs e)
        {
            _editorTickbox.EditValueChanged -= Edit_EditValueChanged;
            _editorTickbox = null;
        }

        void GridView1_ShownEditor(object sender, EventArgs e)
        {
            var g = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            _editorTickbox = g.ActiveEditor;
            _editorTickbox.EditValueChanged += Edit_EditValueChanged;
        }

        /// <summary>
        /// Posts the value to the bound row as soon as it changes, so ticking the checkbox updates
        /// Selected without waiting for the editor to close.
        /// </summary>
        void Edit_EditValueChanged(object sender, EventArgs e)
        {
            this.gridView1.PostEditor();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the grid and its single view, docks the grid to fill the control, and wraps the
        /// setup in BeginInit/EndInit.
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
            this.gridControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(553, 326);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // MiniPositionsGridDevExpress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "MiniPositionsGridDevExpress";
            this.Size = new System.Drawing.Size(553, 326);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
