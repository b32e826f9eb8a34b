/*
 * A Windows Forms user control that shows two-sided level 2 depth in a Syncfusion grouping grid
 * bound to the binding list of an RSPLevel2Manager. Each row holds a left and a right entry, shown
 * as five columns each with a spacer between them. The grid and manager are created only when an
 * entry assembly exists, so none of this runs without one. QueryCellStyleInfo colours cells from
 * each entry's suspension and tick direction. Double-clicking a bid or ask cell raises
 * OnDoubleClickedControl with that entry's price, volume and trade direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing;
using L2.Business.Pricing.Level2;
using L2.CommonControls.RSP.Misc;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Logger;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace L2.CommonControls.RSP {
    public class RSPLevel2Depth : UserControl, IInstrumentProperty, IInstrumentGetProperty, IDepthControl, IDoubleClickablePrice, IOrderProperty {
        private GridGroupingControl _gridGroupingControl;
        public GridGroupingControl Grid => _gridGroupingControl;
        public event OnDoubleClickedPriceControl OnDoubleClickedControl;
        public L2Order_Fix L2Order { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument {
            get => _level2Manager.Instrument;
            set {
                // The entry-assembly check matches the constructor, where _level2Manager exists
                // only in that case. An instrument whose RSP type is None is dropped silently, and
                // the previous instrument stays.
                if (Assembly.GetEntryAssembly() != null && NewRSPLogic.GetRSPType(value) != RSPType.None)
                    _level2Manager.Instrument = value;
            }
        }

        public virtual bool CanAggregate { get { return false; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Aggregated {
            get { return false; }
            // Always throws, in line with CanAggregate returning false; callers must check
            // CanAggregate before setting this.
            set { throw new Exception("RSPLevel2Depth, Aggregated set property not supported"); }
        }

        /// <summary>
        /// Owns the instrument and the binding list the grid shows. It stays null when no entry
        /// assembly exists.
        /// </summary>
        private RSPLevel2Manager _level2Manager = null;

        private System.ComponentModel.IContainer components = null;

        public RSPLevel2Depth() {
            if (Assembly.GetEntryAssembly() != null) {
                _level2Manager = new RSPLevel2Manager(this);
                InitializeComponent();

                // Layout is suspended while the data source is bound and appearance applied, so
                // the grid lays out once on ResumeLayout.
                _gridGroupingControl.SuspendLayout();
                _gridGroupingControl.DataSource = _level2Manager.RSPBindingList;

                RSPGridHelper.Appearance(_gridGroupingControl);

                _gridGroupingControl.Dock = DockStyle.Fill;
                _gridGroupingControl.ResumeLayout();

                _gridGroupingControl.TableControlDrawCurrentCellBorder +=
                    new GridTableControlDrawCurrentCellBorderEventHandler(this._gridGroupingControl_TableControlDrawCurrentCellBorder);
            }
        }

        private void _gridGroupingControl_TableControlDrawCurrentCellBorder(object sender,
            GridTableControlDrawCurrentCellBorderEventArgs e) {
            // Cancelling the event stops the grid from drawing a border around the current cell.
            e.Inner.Cancel = true;
        }

        private void _gridGroupingControl_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e) {
            try {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell
                    || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell) {
                    RenderColumn(e);
                }
            } catch (Exception exception) {
                Logger.Log(LogLevel.Error, "Error", exception);
            }
        }

        protected virtual void RenderColumn(GridTableCellStyleInfoEventArgs e) {
            var columnName = e.TableCellIdentity.Column.Name;
            var r = e.Style.TableCellIdentity.DisplayElement.GetRecord() as Record;
            var data = (RSPBindingEntry)r.GetData();
            if (data != null) {
                // With 11 visible columns, Count / 2 is 5. Column indexes up to 5 read LeftSide
                // and the rest read RightSide. A null entry leaves the cell's default style.
                var entry = e.TableCellIdentity.ColIndex <= Grid.TableDescriptor.VisibleColumns.Count / 2 ? data.LeftSide : data.RightSide;
                if (entry == null)
                    return;

                switch (columnName) {
                    case "OrderID1":
                    case "OrderID2":
                    case "Volume1":
                    case "Volume2":
                        // A suspended entry turns every coloured column red. Otherwise each column
                        // picks its own colour.
                        e.Style.TextColor = (entry.IsSuspended() ? Color.Red : Color.LimeGreen);
                        break;
                    case "BidPx1":
                    case "BidPx2":
                        e.Style.TextColor = (entry.IsSuspended() ? Color.Red : GetPriceColour(entry.GetBidDirection()));
                        break;
                    case "AskPx1":
                    case "AskPx2":
                        e.Style.TextColor = (entry.IsSuspended() ? Color.Red : GetPriceColour(entry.GetAskDirection()));
                        break;
                    case "Time1":
                    case "Time2":
                        e.Style.TextColor = entry.IsSuspended() ? Color.Red : Color.WhiteSmoke;
                        break;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e) {
            new GridGroupingControlSchemaBrowser(_gridGroupingControl).Show();
        }

        public Color GetPriceColour(DirectionChange direction) {
            // Down uses L2TickColours.Down, Up a light blue, NoChange lime green, and any other
            // value gray.
            switch (direction) {
                case DirectionChange.Down:
                    return L2TickColours.Down;
                case DirectionChange.Up:
                    return Color.FromArgb(100, 180, 255);
                case DirectionChange.NoChange:
                    return Color.LimeGreen;
                default:
                    return Color.Gray;
            }
        }

        private void _gridGroupingControl_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e) {
            // These defaults reach subscribers unchanged when the clicked column is not a bid or
            // ask price. Such columns are order ID, volume, time or spacer.
            var price = double.NaN;
            var volume = decimal.MinusOne;
            var direction = TradeDirection.NotSet;

            var gridVisibleColumnDescriptor =
                Grid.TableDescriptor.VisibleColumns[Grid.TableDescriptor.ColIndexToField(e.Inner.ColIndex)];

            if (gridVisibleColumnDescriptor != null) {
                // Rows with no parent record raise no event.
                var record1 = _gridGroupingControl.Table.DisplayElements[e.Inner.RowIndex].ParentRecord;
                if (record1 != null) {
                    var data = (RSPBindingEntry)record1.GetData();

                    if (data != null) {
                        // Uses the same half split as RenderColumn, so a click reads the entry
                        // whose colours the cell shows.
                        var entry = e.Inner.ColIndex <= Grid.TableDescriptor.VisibleColumns.Count / 2
                            ? data.LeftSide
                            : data.RightSide;

                        if (entry == null)
                            return;

                        switch (gridVisibleColumnDescriptor.Name) {
                            case "AskPx1":
                            case "AskPx2":
                                // An ask cell yields a sell at the ask price and volume. A bid
                                // cell yields a buy at the bid price and volume.
                                price = entry.GetAskPx();
                                volume = entry.GetAskVol();
                                direction = TradeDirection.sell;
                                break;
                            case "BidPx1":
                            case "BidPx2":
                                price = entry.GetBidPx();
                                volume = entry.GetBidVol();
                                direction = TradeDirection.buy;
                                break;
                        }

                        if (OnDoubleClickedControl != null) {
                            OnDoubleClickedControl(price, volume, direction);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            // The manager is disposed whether or not disposing is true. The null-conditional
            // covers the case where the constructor never created it.
            _level2Manager?.Dispose();
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name values set here are the strings RenderColumn and the double-click handler
        /// switch on. The VisibleColumns order puts the left entry's columns before the spacer,
        /// which the Count / 2 split relies on. The cell double-click and style-query handlers are
        /// also attached here.
        /// </summary>
        private void InitializeComponent() {
            GridColumnDescriptor gridColumnDescriptor1 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor2 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor3 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor4 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor5 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor6 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor7 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor8 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor9 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor10 = new GridColumnDescriptor();
            GridColumnDescriptor gridColumnDescriptor11 = new GridColumnDescriptor();
            this._gridGroupingControl = new GridGroupingControl();
            ((ISupportInitialize)(this._gridGroupingControl)).BeginInit();
            this.SuspendLayout();
            // 
            // _gridGroupingControl
            // 
            this._gridGroupingControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this._gridGroupingControl.AutoPopulateRelations = false;
            this._gridGroupingControl.BackColor = System.Drawing.Color.Black;
            this._gridGroupingControl.BlinkTime = 100;
            this._gridGroupingControl.Location = new System.Drawing.Point(4, 0);
            this._gridGroupingControl.Name = "_gridGroupingControl";
            this._gridGroupingControl.Size = new System.Drawing.Size(418, 136);
            this._gridGroupingControl.TabIndex = 0;
            // 
            // gridGroupingControl
            // 
            gridColumnDescriptor1.AllowDropDownCell = false;
            gridColumnDescriptor1.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Left;
            gridColumnDescriptor1.HeaderText = "ORDID1";
            gridColumnDescriptor1.MappingName = "LeftSide.OrderID";
            gridColumnDescriptor1.Name = "OrderID1";
            gridColumnDescriptor1.ReadOnly = true;
            gridColumnDescriptor1.Width = 30;
            gridColumnDescriptor2.AllowDropDownCell = false;
            gridColumnDescriptor2.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridColumnDescriptor2.MappingName = "LeftSide.BidPx";
            gridColumnDescriptor2.Name = "BidPx1";
            gridColumnDescriptor2.ReadOnly = true;
            gridColumnDescriptor2.Width = 40;
            gridColumnDescriptor3.AllowDropDownCell = false;
            gridColumnDescriptor3.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridColumnDescriptor3.MappingName = "LeftSide.AskPx";
            gridColumnDescriptor3.Name = "AskPx1";
            gridColumnDescriptor3.ReadOnly = true;
            gridColumnDescriptor3.Width = 40;
            gridColumnDescriptor4.AllowDropDownCell = false;
            gridColumnDescriptor4.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            gridColumnDescriptor4.MappingName = "LeftSide.Volume";
            gridColumnDescriptor4.Name = "Volume1";
            gridColumnDescriptor4.ReadOnly = true;
            gridColumnDescriptor4.Width = 55;
            gridColumnDescriptor5.AllowDropDownCell = false;
            gridColumnDescriptor5.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            gridColumnDescriptor5.MappingName = "LeftSide.UpdateTime";
            gridColumnDescriptor5.Name = "Time1";
            gridColumnDescriptor5.ReadOnly = true;
            gridColumnDescriptor5.Width = 28;
            gridColumnDescriptor6.AllowDropDownCell = false;
            gridColumnDescriptor6.MappingName = "Spacer";
            gridColumnDescriptor6.Name = "spacer";
            gridColumnDescriptor6.ReadOnly = true;
            gridColumnDescriptor6.Width = 10;
            gridColumnDescriptor7.AllowDropDownCell = false;
            gridColumnDescriptor7.MappingName = "RightSide.OrderID";
            gridColumnDescriptor7.Name = "OrderID2";
            gridColumnDescriptor7.ReadOnly = true;
            gridColumnDescriptor7.Width = 30;
            gridColumnDescriptor8.AllowDropDownCell = false;
            gridColumnDescriptor8.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridColumnDescriptor8.MappingName = "RightSide.BidPx";
            gridColumnDescriptor8.Name = "BidPx2";
            gridColumnDescriptor8.ReadOnly = true;
            gridColumnDescriptor8.Width = 40;
            gridColumnDescriptor9.AllowDropDownCell = false;
            gridColumnDescriptor9.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridColumnDescriptor9.MappingName = "RightSide.AskPx";
            gridColumnDescriptor9.Name = "AskPx2";
            gridColumnDescriptor9.ReadOnly = true;
            gridColumnDescriptor9.Width = 40;
            gridColumnDescriptor10.AllowDropDownCell = false;
            gridColumnDescriptor10.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            gridColumnDescriptor10.MappingName = "RightSide.Volume";
            gridColumnDescriptor10.Name = "Volume2";
            gridColumnDescriptor10.ReadOnly = true;
            gridColumnDescriptor10.Width = 55;
            gridColumnDescriptor11.AllowDropDownCell = false;
            gridColumnDescriptor11.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            gridColumnDescriptor11.MappingName = "RightSide.UpdateTime";
            gridColumnDescriptor11.Name = "Time2";
            gridColumnDescriptor11.ReadOnly = true;
            gridColumnDescriptor11.Width = 28;
            this._gridGroupingControl.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] {
            gridColumnDescriptor1,
            gridColumnDescriptor2,
            gridColumnDescriptor3,
            gridColumnDescriptor4,
            gridColumnDescriptor5,
            gridColumnDescriptor6,
            gridColumnDescriptor7,
            gridColumnDescriptor8,
            gridColumnDescriptor9,
            gridColumnDescriptor10,
            gridColumnDescriptor11});
            this._gridGroupingControl.TableDescriptor.VisibleColumns.AddRange(new GridVisibleColumnDescriptor[] {
            new GridVisibleColumnDescriptor("OrderID1"),
            new GridVisibleColumnDescriptor("BidPx1"),
            new GridVisibleColumnDescriptor("AskPx1"),
            new GridVisibleColumnDescriptor("Volume1"),
            new GridVisibleColumnDescriptor("Time1"),
            new GridVisibleColumnDescriptor("spacer"),
            new GridVisibleColumnDescriptor("OrderID2"),
            new GridVisibleColumnDescriptor("BidPx2"),
            new GridVisibleColumnDescriptor("AskPx2"),
            new GridVisibleColumnDescriptor("Volume2"),
            new GridVisibleColumnDescriptor("Time2")});
            this._gridGroupingControl.Text = "gridGroupingControl";
            this._gridGroupingControl.VersionInfo = "6.102.0.34";
            this._gridGroupingControl.TableControlCellDoubleClick += new GridTableControlCellClickEventHandler(this._gridGroupingControl_TableControlCellDoubleClick);
            this._gridGroupingControl.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(this._gridGroupingControl_QueryCellStyleInfo);
            // 
            // RSPLevel2Depth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.Controls.Add(this._gridGroupingControl);
            this.Name = "RSPLevel2Depth";
            this.Size = new System.Drawing.Size(420, 139);
            ((ISupportInitialize)(this._gridGroupingControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
