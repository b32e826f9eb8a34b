/*
 * Shows a price-depth table's bid and ask sides in a DevExpress grid that draws its own cells. A
 * double-click on a level reports its price and cumulative volume. A user's working order, marked
 * by a highlighted price, can be dragged onto another cell to amend it, delete it or open a
 * ladder. The constructor fills side-keyed column lookups ("Bid"/"Ask" to column name) that
 * drawing, summing and dragging all share. Setting DataSource runs PostDataSourceSetup, and
 * SetSymbol must run before prices are formatted or orders picked up. Drag state lives in
 * DragDropInProgress, whose setter pauses or resumes depth updates and swaps column colours.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using L2.Business;
using L2.Business.Rest;
using L2.Business.TradeBook;
using L2.CommonControls.DMABaseControls;
using L2.CommonControls.Grids;
using L2.CommonControls.Ladder;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls
{
	public class SideGridDex : GridControl, IDealTicket
	{
		private Side _side = Side.Ask;
		private bool _allowRowResize = true;
		/// <summary>
		/// Repaints the whole grid once a second. A flash shown because a timestamp was under a
		/// second old is therefore cleared within about a second, even when no new data arrives.
		/// </summary>
		private Timer _timer = new System.Windows.Forms.Timer();
		protected GridView gridView;
		/// <summary>
		/// Compared with the seconds since a row's timestamp for that side. Under this many
		/// seconds, a volume or price cell is drawn in FlashColour.
		/// </summary>
		protected const int TotalBlinkLengthInSeconds = 1;
		/// <summary>
		/// These four lookups map "Bid" or "Ask" to that side's column name. With no entry
		/// assembly, the constructor returns before filling them, so any lookup by side would then
		/// throw KeyNotFoundException.
		/// </summary>
		protected readonly Dictionary<string, string> TimestampColLookup = new Dictionary<string, string>();
		protected readonly Dictionary<string, string> VolumeColLookup = new Dictionary<string, string>();
		protected readonly Dictionary<string, string> PriceColLookup = new Dictionary<string, string>();
		private readonly Dictionary<string, string> _highlightColLookup = new Dictionary<string, string>();
		protected readonly Color FlashColour = Color.FromArgb(49, 49, 49);
		private Ladder.Ladder.GFX_MODE m_ladderMode = Ladder.Ladder.GFX_MODE.VANILLA;
		protected InstrumentDefinitionClass InstrumentDefinition;
		/// <summary>
		/// The pop-up ladder built by ShowLadder. It is set back to null when an item is picked or
		/// the ladder is deactivated.
		/// </summary>
		private DMABaseLadderControl m_ladder;
		/// <summary>
		/// The amend pop-up that follows the cursor during a drag. InitialiseDragDrop disposes it
		/// and replaces it, so code holding the old instance must be re-pointed, as is done for
		/// yellowStrip.
		/// </summary>
		private DragDropAmendControl m_amendControl = new DragDropAmendControl();
		private ImageList m_imageListForDragDropBidsAmends = new ImageList();
		private ImageList m_imageListForDragDropAsksAmends = new ImageList();
		private ImageList m_imageListForDragDropDeletes = new ImageList();
		/// <summary>
		/// A box the system drag size wide, centred on the press point. MouseMove starts the drag
		/// only once the cursor leaves it.
		/// </summary>
		private Rectangle m_dragBoxFromMouseDown;
		private ContextMenuStrip m_menuStripDepth = new ContextMenuStrip();
		/// <summary>
		/// Maps a menu item's text to its order row. Both menu click handlers read it and then
		/// clear it.
		/// </summary>
		private Dictionary<string, TradeBookDataSet.OrdersRow> m_menuOptionsToOrdersRow = new Dictionary<string, TradeBookDataSet.OrdersRow>(1);
		/// <summary>
		/// Price of the order picked up in MouseDown, sent as the DoDragDrop payload. The
		/// DragDropInProgress setter resets it to 0 when a drag ends.
		/// </summary>
		public double m_dragDropValue;
		/// <summary>
		/// Field name of the price column that was pressed. DragDrop opens a Buy ladder when it is
		/// the bid price column, and a Sell ladder otherwise.
		/// </summary>
		private string m_dragDropDirection;
		private bool m_dragDropInProgress = false;
		private bool m_globalDisableConfirms;
		/// <summary>
		/// The IDragDropAmend given through AmendControl. It is kept so InitialiseDragDrop can
		/// point it at each new pop-up.
		/// </summary>
		private IDragDropAmend yellowStrip = null;
		
		/// <summary>
		/// Raised on a left double-click with the price, the summed volume and the trade direction.
		/// </summary>
		public event OnDoubleClickedPriceControl OnDoubleClickedControl;
		/// <summary>
		/// Raised with true when a drag starts (depth paused) and with false when it ends (depth
		/// resumed).
		/// </summary>
		public event SingleParamDelegate<bool> OnDragDropChange;

		protected SideGridDex()
		{
			this.gridView = new GridView();
			this.ViewCollection.Add(this.gridView);
			this.MainView = this.gridView;
			this.gridView.OptionsSelection.MultiSelect = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.LookAndFeel.Style = LookAndFeelStyle.Flat;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridView.BorderStyle = BorderStyles.NoBorder;
			this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.gridView.OptionsView.ShowColumnHeaders = false;
			this.gridView.CustomDrawCell += GridView_CustomDrawCell;
			this.gridView.RowCellClick += GridView_RowCellClick;
			m_imageListForDragDropAsksAmends.ImageSize = Resources.Ladder_Launch_Sell.Size;
			m_imageListForDragDropAsksAmends.Images.Add(Resources.Ladder_Launch_Sell);
			m_imageListForDragDropBidsAmends.ImageSize = Resources.Ladder_Launch_Buy.Size;
			m_imageListForDragDropBidsAmends.Images.Add(Resources.Ladder_Launch_Buy);
			m_imageListForDragDropDeletes.ImageSize = Resources.DragDropDelete_Unlit.Size;
			m_imageListForDragDropDeletes.ColorDepth = ColorDepth.Depth32Bit;
			m_imageListForDragDropDeletes.Images.Add(Resources.DragDropDelete_Unlit);

			// Everything below runs only when an entry assembly exists: the lookups, styles, drag
			// handlers and timer. Without one, the control has only the view options above.
			if (Assembly.GetEntryAssembly() == null) return;
			
			TimestampColLookup.Add("Bid", "BidTimeStamp");
			TimestampColLookup.Add("Ask", "AskTimeStamp");

			VolumeColLookup.Add("Bid", Common.BID_VOL_COL_NAME);
			VolumeColLookup.Add("Ask", Common.ASK_VOL_COL_NAME);

			PriceColLookup.Add("Bid", Common.BID_PRICE_COL_NAME);
			PriceColLookup.Add("Ask", Common.ASK_PRICE_COL_NAME);

			_highlightColLookup.Add("Bid", "BidHighlight");
			_highlightColLookup.Add("Ask", "AskHighlight");

			m_amendControl.ContCtrl = this;

			SetBaseStyles();

			AllowDrop = true;
			QueryContinueDrag += SideGridOnQueryContinueDrag;
			DragEnter += SideGridOnDragEnter;
			DragOver += SideGridOnDragOver;
			DragDrop += SideGridOnDragDrop;
			MouseDown += SideGridOnMouseDown;
			MouseMove += SideGridOnMouseMove;

			// 1000 ms, matching the one-second blink length.
			_timer.Interval = 1000;
			_timer.Tick += TimerOnTick;
			_timer.Start();
		}

		void GridView_RowCellClick(object sender, RowCellClickEventArgs e )
		{
			// Column positions below GetColConst count as bid and all others as ask. The base
			// returns 0, so every column is ask unless a subclass overrides it. The clicked price
			// is re-read from that side's price column rather than taken from the clicked cell.
			if (e.Button == MouseButtons.Left && e.Clicks == 2 )
			{
				DataRow[] dataRows;
				DataTable dataTable = (DataTable)this.DataSource;
				string sideString = "Ask";
				int colConst = this.GetColConst();
				if (e.Column.VisibleIndex < colConst)
				{
					sideString = "Bid";
				}
				DataRowView dataRowView = gridView.GetRow(e.RowHandle) as DataRowView;
				double price;
				string priceString = dataRowView[this.PriceColLookup[sideString]].ToString();
				if (double.TryParse(priceString, out price))
				{
					if (sideString.CompareTo("Bid") == 0)
					{
						// Bid side: every row priced at or above the clicked bid. For bids 10.2,
						// 10.1 and 10.0, a click on 10.1 selects 10.2 and 10.1.
						dataRows = dataTable.Select(string.Format("BidPrice >= '{0}'", price));
					}
					else
					{
						// Ask side: rows priced at or below the clicked ask and above -5. For asks
						// 100.5, 100.6 and 100.7 with volumes 10, 20 and 30, a click on 100.6
						// selects the first two, so cumVol is 30.
						dataRows = dataTable.Select(string.Format("AskPrice <= '{0}' AND AskPrice > '{1}'", Convert.ToString(price), "-5"));
					}
					decimal cumVol = this.SumVolumesForRows(dataRows, sideString);

					if (this.OnDoubleClickedControl != null)
						this.OnDoubleClickedControl(price, cumVol, sideString.CompareTo("Ask") == 0 ? TradeDirection.Buy : TradeDirection.Sell);
				}
			}	
		}

		public bool AllowRowResize
		{
			get
			{
				return _allowRowResize;
			}
			set
			{
				_allowRowResize = value;
			}
		}

		/// <summary>
		/// Hides the base property with new. A DataSource assigned through a GridControl reference
		/// goes straight to the base and skips PostDataSourceSetup.
		/// </summary>
		public new object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
				PostDataSourceSetup();
			}
		}

		public Side Side
		{
			get
			{
				return _side;
			}
			set
			{
				_side = value;
				// SizeCols does nothing in the base class, so this matters only when a subclass
				// overrides it.
				SizeCols();
			}
		}

		/// <summary>
		/// Do what ever is needed to make both BID and ASK grids look consistent
		/// </summary>
		private void SetBaseStyles()
		{
			this.BackColor = Color.Black;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			// Applies a named skin after the constructor set a flat style. With
			// UseDefaultLookAndFeel off, the grid follows this skin rather than the application
			// default.
			this.LookAndFeel.SetSkinStyle("Metropolis Dark");
			this.gridView.Appearance.Row.BackColor = Color.Black;
			this.gridView.Appearance.Row.BorderColor = Color.Black;
			this.gridView.Appearance.Row.ForeColor = Color.White;
			this.gridView.Appearance.HeaderPanel.BackColor = Color.Black;
			this.gridView.Appearance.HeaderPanel.ForeColor = Color.White;
			this.BackColor = Color.Black;
			this.gridView.Appearance.Empty.BackColor = Color.Black;
			this.gridView.Appearance.Row.BorderColor = Color.Black;
			this.gridView.Appearance.Row.Font = new Font("Arial", 8.25f);
			this.gridView.HorzScrollVisibility = ScrollVisibility.Never;
			this.gridView.RowHeight = 15;
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
		}

		/// <summary>
		/// The sentinel price that marks a bid market order. Render compares against it.
		/// </summary>
		private const decimal BidMarketOrderValue = 999999m;

		/// <summary>
		/// Render shows "MO" for a price equal to this or to BidMarketOrderValue. A non-empty price
		/// text that fails decimal.TryParse is left as 0 and so also shows "MO".
		/// </summary>
		private const decimal AskMarketOrderValue = 0m;

		private static void SideGridOnDragEnter(object sender, DragEventArgs e)
		{
			// Accepts every drag as a copy, whatever data it carries. DragDrop later acts only on
			// a double payload.
			e.Effect = DragDropEffects.Copy;
		}

		private void SideGridOnDragOver(object sender, DragEventArgs e)
		{
			// The pop-up follows the cursor and takes the mode, and the level, of the cell under it.
			var hit = gridView.CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
			var row = gridView.GetRow(hit.RowHandle) as DataRowView;
			// Nothing changes unless this grid started the drag and the cursor is over a row's
			// price, amend or delete cell.
			if (!DragDropInProgress || row == null || !IsDropAllowedAtCurrentMouseCoords(hit)) return;
			string field = hit.Column.FieldName;
			if (field == Common.DELETE_COL_NAME) m_amendControl.Mode = DragDropAmendControl.EMode.Delete;
			else if (field == Common.BID_AMEND_COL_NAME) m_amendControl.Mode = DragDropAmendControl.EMode.BuyLadder;
			else if (field == Common.ASK_AMEND_COL_NAME) m_amendControl.Mode = DragDropAmendControl.EMode.SellLadder;
			else if (row[field] != DBNull.Value)
			{
				m_amendControl.Mode = DragDropAmendControl.EMode.Amend;
				m_amendControl.ToPrice = Convert.ToString(row[field]);
			}
			// Keeps the pop-up 10 pixels right of and below the screen cursor.
			m_amendControl.Location = new Point(e.X + 10, e.Y + 10);
		}

		/// <summary>
		/// A press on the price of one of the user's working orders (a highlighted price) picks
		/// the order up: the amend pop-up shows it, and the drag starts when the mouse leaves the
		/// drag box.
		/// </summary>
		private void SideGridOnMouseDown(object sender, MouseEventArgs e)
		{
			var hit = gridView.CalcHitInfo(e.Location);
			var row = gridView.GetRow(hit.RowHandle) as DataRowView;
			// Only a press on the bid price or ask price column gives a side. Any other column, or
			// a press outside the cells, leaves side null and ends the handler.
			string side = hit.Column == null ? null : hit.Column.FieldName == Common.BID_PRICE_COL_NAME ? "Bid" : hit.Column.FieldName == Common.ASK_PRICE_COL_NAME ? "Ask" : null;
			// A price counts as an order only when that side's highlight column holds a non-empty
			// string. DBNull becomes null through "as string", so it is skipped as well.
			if (e.Button != MouseButtons.Left || row == null || side == null || InstrumentDefinition == null || string.IsNullOrEmpty(row[_highlightColLookup[side]] as string)) return;
			string orderId = Convert.ToString(row[side == "Bid" ? Common.BID_ORDERID_COL_NAME : Common.ASK_ORDERID_COL_NAME]);
			List<BaseOrder> orders = TradeBook.Instance.Repository.OrderPredicateGetList(InstrumentDefinition.Symbol, order => order.OrderId == orderId);
			// The order ID must match exactly one order for this symbol in the trade book. No
			// match or several matches means no drag.
			if (orders.Count != 1) return;
			m_amendControl.CurrentRowDetails = new DragDropAmendControl.RowDetails(orders[0], orders[0].OrderId);
			m_dragDropValue = Convert.ToDouble(row[PriceColLookup[side]]);
			m_dragDropDirection = hit.Column.FieldName;
			// Example: with a 4×4 drag size and a press at (100, 50), the box runs from (98, 48)
			// and is 4×4, so a 2-pixel move does not start a drag.
			m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
			// The setter pauses depth updates and greys the price and volume columns before the
			// pop-up appears.
			DragDropInProgress = true;
			m_amendControl.Show();
			m_amendControl.Location = new Point(Control.MousePosition.X + 10, Control.MousePosition.Y + 10);
		}

		private void SideGridOnMouseMove(object sender, MouseEventArgs e)
		{
			if (DragDropInProgress && e.Button == MouseButtons.Left && !m_dragBoxFromMouseDown.Contains(e.Location))
			{
				// DoDragDrop returns only after the drop or cancel has been handled. The flag is
				// then cleared here, which hides the pop-up and resumes depth even if DragDrop did
				// nothing.
				DoDragDrop(m_dragDropValue, DragDropEffects.Copy);
				DragDropInProgress = false;
			}
		}

		/// <summary>
		/// Drag Drop has been entered, destinguished from Drag Drop approaching
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SideGridOnDragDrop(object sender, DragEventArgs e)
		{
			// The drop is acted on only when the session reports IsMifid2Compliant. Otherwise
			// nothing is sent, and MouseMove clears the drag state once DoDragDrop returns.
			if (L2.Business.Rest.Session.MainSessionView.Instance.IsMifid2Compliant)
			{
				try
				{
					if (e.Data.GetDataPresent(typeof(double)))
					{
						// The mode was set by the last DragOver over a droppable cell. A pop-up
						// that is no longer visible sends nothing.
						if (m_amendControl != null && m_amendControl.Visible)
						{
							if (m_amendControl.Mode == DragDropAmendControl.EMode.Delete)
							{
								m_amendControl.SendDelete();
							}
							else if (m_amendControl.Mode == DragDropAmendControl.EMode.SellLadder || m_amendControl.Mode == DragDropAmendControl.EMode.BuyLadder)
							{
								ShowLadder(m_amendControl.CurrentRowDetails,
									m_dragDropDirection == Common.BID_PRICE_COL_NAME
										? TradeDirection.Buy
										: TradeDirection.Sell);
								if (m_ladder != null) m_ladder.Refresh();
							}
							else
							{
								m_amendControl.SendAmend();
							}
						}

						// Any exception in the branches above is logged and not rethrown. The
						// state is then cleared by MouseMove after DoDragDrop returns.
						DragDropInProgress = false;
					}
				}
				catch (Exception ex)
				{
					Logger.LogError("SideGrid:  Error during DragDrop: " + ex.Message);
				}
			}

		}

		/// <summary>
		/// On query continue drag - used to detect convergence of grids containing drag drop
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SideGridOnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// Cancel the drag if the mouse moves off the form.
			var screenPoint = this.PointToScreen(Point.Empty);

			// Cancels when the cursor is left of the control, or within 5 pixels of its right or
			// bottom edge or past them. The top edge is not tested, so leaving upwards does not
			// cancel the drag.
			if (Control.MousePosition.X < screenPoint.X
				|| Control.MousePosition.X >= screenPoint.X + this.Width-5
				|| Control.MousePosition.Y >= screenPoint.Y + this.Height-5)
			{
				e.Action = DragAction.Cancel;
				DragDropInProgress = false;
			}
			else
			{
				if (e.Action == DragAction.Drop)
				{
					// A drop off a price, amend or delete cell clears the drag state here.
					if (!IsDropAllowedAtCurrentMouseCoords())
					{
						DragDropInProgress = false;
					}
				}
			}
		}
		
		private void TimerOnTick(object sender, EventArgs e)
		{
			// Refresh repaints at once, so Render re-checks every flash timestamp on each tick.
			this.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this._timer != null)
				{
					// The Tick handler is removed and the timer stopped before disposal, so no
					// tick can reach a disposed grid.
					this._timer.Tick -= TimerOnTick;
					this._timer.Stop();
					this._timer.Dispose();
					this._timer = null;
				}

				if (m_amendControl != null) m_amendControl.Dispose();
				if (TimestampColLookup != null) TimestampColLookup.Clear();
				if (VolumeColLookup != null) VolumeColLookup.Clear();
				if (PriceColLookup != null) PriceColLookup.Clear();
				if (_highlightColLookup != null) _highlightColLookup.Clear();

				this.InstrumentDefinition = null;
				// Clearing both events drops every subscriber, so a disposed grid no longer holds
				// them.
				OnDoubleClickedControl = null;
				OnDragDropChange = null;

				if (m_imageListForDragDropBidsAmends != null) m_imageListForDragDropBidsAmends.Dispose();
				if (m_imageListForDragDropAsksAmends != null) m_imageListForDragDropAsksAmends.Dispose();
				if (m_imageListForDragDropDeletes != null) m_imageListForDragDropDeletes.Dispose();
				if (m_menuStripDepth != null) m_menuStripDepth.Dispose();
				if (m_menuOptionsToOrdersRow != null) m_menuOptionsToOrdersRow.Clear();
				if (m_ladder != null) m_ladder.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Visible column index that splits bid columns (below it) from ask columns. It is used
		/// only by the double-click handler.
		/// </summary>
		protected virtual int GetColConst()
		{
			return 0;
		}

		/// <summary>
		/// Adds that side's volume for each row and gives 0 for no rows. A DBNull volume makes
		/// Convert.ToDecimal throw InvalidCastException.
		/// </summary>
		protected virtual decimal SumVolumesForRows(IEnumerable<DataRow> dataRows, string sideString)
		{
			decimal total = default(decimal);
			foreach (DataRow row in dataRows)
			{
				object value = row[VolumeColLookup[sideString]];
				total += Convert.ToDecimal(value);
			}
			return total;
		}

		protected virtual string FormatVol(decimal cellVal)
		{
			// "#,#" groups thousands: 1234567 becomes "1,234,567" with the current culture's
			// separator, while 0 becomes an empty string.
			return cellVal.ToString("#,#");
		}

		protected virtual string FormatPrice(object cellVal)
		{
			// Round-trips the cell through text into a double. Non-numeric text makes double.Parse
			// throw. Render calls this only once InstrumentDefinition is set.
			double price = double.Parse(cellVal.ToString());
			return InstrumentDefinition.FormatPriceAsString(price);
		}

		private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Every cell passes through both sides. Bid runs first, so for an ask volume or price
			// cell the Ask pass can overwrite display text the Bid pass cleared.
			Render(e, "Bid");
			Render(e, "Ask");
		}

		protected virtual void Render(RowCellCustomDrawEventArgs e, string side)
		{
			// Negative handles are not data rows, so they are left to default drawing.
			if (e.RowHandle < 0) return;

			var row = gridView.GetRow(e.RowHandle) as DataRowView;
			if (row == null)
			{
				return;
			}


			// A row blank for this side, or a cell with empty text, keeps whatever CustomBlankLine
			// or the default drawing produced.
			if (CustomBlankLine(row, e, side) || string.IsNullOrEmpty(e.CellValue?.ToString()))
			{
				return;
			}

			if (string.Compare(e.Column.FieldName, VolumeColLookup[side]) == 0)
			{
				// The side's timestamp column must hold a DateTime for this cast. A volume updated
				// 0.4 s ago flashes; one updated 1.2 s ago is drawn black.
				if ((DateTime.Now - (DateTime)row[TimestampColLookup[side]]).TotalSeconds < TotalBlinkLengthInSeconds)
				{
					e.Appearance.BackColor = this.FlashColour;
				}
				else
				{
					e.Appearance.BackColor = Color.Black;

				}

				if (e.CellValue != null)
				{
					e.DisplayText = FormatVol(Convert.ToDecimal(e.CellValue));
				}
			}
			else if (string.Compare(e.Column.FieldName, PriceColLookup[side]) == 0)
			{
				// Unlike the volume branch, a price that is not flashing gets no explicit black
				// background. It keeps the row's appearance.
				if ((DateTime.Now - (DateTime)row[TimestampColLookup[side]]).TotalSeconds < TotalBlinkLengthInSeconds)
				{
					e.Appearance.BackColor = this.FlashColour;
				}

				decimal.TryParse(e.CellValue?.ToString(), out decimal cellValAsDec);
				if (cellValAsDec == AskMarketOrderValue || cellValAsDec == BidMarketOrderValue)
				{
					e.DisplayText = "MO";
				}
				else if (this.InstrumentDefinition != null)
				{
					e.DisplayText = FormatPrice(e.CellValue);
				}


				// Highlight "B" gives a light blue price and "R" gives red. Any other value keeps
				// the column colour set by the PrepareColumns methods. The cast needs a string or
				// null in the highlight column.
				if (string.Compare((string)row[_highlightColLookup[side]], "B") == 0)
				{
					e.Appearance.ForeColor = Color.FromArgb(100, 180, 255);
				}
				else
				{
					if (string.Compare((string)row[_highlightColLookup[side]], "R") == 0)
					{
						e.Appearance.ForeColor = Color.Red;
					}
				}

			}
		}

		/// <summary>
		/// Returns true when the row is marked blank for this side. That clears the display text of
		/// whichever cell is being drawn, on either side, and makes Render skip its own formatting.
		/// </summary>
		protected virtual bool CustomBlankLine(DataRowView row, RowCellCustomDrawEventArgs e, string side)
		{
			bool check = false;

			//Check here to see if the primary column is renderable / valid. If it isnt then lets render them all blank.
			string priCol = VolumeColLookup[side];
			object val = row[priCol];

			Dictionary<string, string> dRowValues = new Dictionary<string, string>();
			foreach (GridColumn col in gridView.Columns)
			{
				dRowValues.Add(col.FieldName, row[col.FieldName].ToString());
			}

			//Check if this row is set to render blank.
			if (RowIsSetAsBlank(row, side))
			{
				// Maps each side to its aggregate volume column, which is blanked together with
				// the volume and price.
				Dictionary<string, string> sideToAggCol = new Dictionary<string, string>();
				sideToAggCol.Add("Ask", Common.ASK_AGGVOL_COL_NAME);
				sideToAggCol.Add("Bid", Common.BID_AGGVOL_COL_NAME);

				e.DisplayText = "";
				// For a blank row, the marker in that side's volume cell is written into the volume,
				// price and aggregate volume columns of that side, and the display text is cleared.
				if (string.Compare(e.Column.FieldName, VolumeColLookup[side]) == 0)
				{
					gridView.SetRowCellValue(e.RowHandle, VolumeColLookup[side], e.CellValue);
					gridView.SetRowCellValue(e.RowHandle, PriceColLookup[side], e.CellValue);
					gridView.SetRowCellValue(e.RowHandle, sideToAggCol[side], e.CellValue);
				}
				check = true;
			}
			return check;
		}

		protected virtual bool RowIsSetAsBlank(DataRowView row, string side)
		{
			// A side is blank when its volume cell's text equals PriceDepthRow.EmptyRowStrVal.
			return string.Equals(row[VolumeColLookup[side]].ToString(), PriceDepthRow.EmptyRowStrVal);
		}

		protected virtual void PostDataSourceSetup()
		{
			// SetColumnVisibility ignores missing columns. The format lines below and
			// PrepareColumnsForPostDragDrop need both volume and both price columns to exist.
			this.SetColumnVisibility(Common.ASK_ORDERID_COL_NAME, false);
			this.SetColumnVisibility("AskHighlight", false);
			this.SetColumnVisibility("AskTimeStamp", false);
			this.SetColumnVisibility(Common.BID_ORDERID_COL_NAME, false);
			this.SetColumnVisibility("BidHighlight", false);
			this.SetColumnVisibility("BidTimeStamp", false);

			this.gridView.Columns[VolumeColLookup["Ask"]].DisplayFormat.FormatType = FormatType.Numeric;
			this.gridView.Columns[VolumeColLookup["Ask"]].DisplayFormat.FormatString = "#,#";

			this.gridView.Columns[VolumeColLookup["Bid"]].DisplayFormat.FormatType = FormatType.Numeric;
			this.gridView.Columns[VolumeColLookup["Bid"]].DisplayFormat.FormatString = "#,#";

			this.gridView.Columns[PriceColLookup["Ask"]].DisplayFormat.FormatType = FormatType.Numeric;
			// "F2" is only the grid's default. Render replaces the price text with "MO" or with
			// FormatPrice once an instrument is set.
			this.gridView.Columns[PriceColLookup["Ask"]].DisplayFormat.FormatString = "F2";

			this.gridView.Columns[PriceColLookup["Bid"]].DisplayFormat.FormatType = FormatType.Numeric;
			this.gridView.Columns[PriceColLookup["Bid"]].DisplayFormat.FormatString = "F2";

			PrepareColumnsForPostDragDrop();

			foreach (GridColumn col in gridView.Columns)
			{
				col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			}
		}

		/// <summary>
		/// A column that is not in the view is skipped without error.
		/// </summary>
		private void SetColumnVisibility(string columnName, bool isVisible)
		{
			var colToSet = gridView.Columns[columnName];
			if (colToSet != null)
			{
				colToSet.Visible = isVisible;
			}
		}

		/// <summary>
		/// Empty in the base class. Setting Side calls it, so a subclass can size columns for the
		/// side shown.
		/// </summary>
		protected virtual void SizeCols()
		{
		}

		public void SetSymbol(InstrumentDefinitionClass instrumentDefIn)
		{
			this.InstrumentDefinition = instrumentDefIn;
			// The pop-up is replaced before the instrument is assigned, so the new pop-up is the
			// one that receives it.
			InitialiseDragDrop();
			m_amendControl.Instrument = this.InstrumentDefinition;
		}

		/// <summary>
		/// The value is also stored so InitialiseDragDrop can copy it to each replacement pop-up.
		/// </summary>
		public bool GlobalDisableConfirms
		{
			set
			{
				m_globalDisableConfirms = value;
				m_amendControl.GlobalDisableConfirms = value;
			}
		}

		/// <summary>
		/// This setter and DefaultAccount's both ignore the value they are given.
		/// </summary>
		public bool GlobalConsiderationOrders
		{
			set
			{

			}
		}

		public string DefaultAccount
		{
			set
			{
			}
		}

		/// <summary>
		/// Simple bool to determine either drag drop active or not.
		/// </summary>
		private bool DragDropInProgress
		{
			get
			{
				return m_dragDropInProgress;
			}

			set
			{
				if (m_dragDropInProgress != value)
				{
					m_dragDropInProgress = value;

					if (value == false)
					{
						//Set the near price value back to 0
						m_dragDropValue = 0;

						m_dragBoxFromMouseDown = Rectangle.Empty;
						m_dragDropDirection = String.Empty;
						if (m_amendControl != null) m_amendControl.Hide();
						ResumeDepth();

						//Reset the colors back to normal
						PrepareColumnsForPostDragDrop();
					}
					else
					{
						PauseDepth();
						PrepareColumnsForPreDragDrop();
					}
				}
			}
		}

		/// <summary>
		/// A null value is ignored. Otherwise the strip is handed the current pop-up and kept so
		/// later replacements reach it too.
		/// </summary>
		public IDragDropAmend AmendControl
		{
			set
			{
				if (value != null)
				{
					value.AmendControl = m_amendControl;
					yellowStrip = value;
				}
			}
		}

		/// <summary>
		/// Restores the idle foreground colours of both price and volume columns. It runs after
		/// data binding and whenever a drag ends.
		/// </summary>
		protected virtual void PrepareColumnsForPostDragDrop()
		{
			gridView.Columns[Common.BID_PRICE_COL_NAME].AppearanceCell.ForeColor = Color.FromArgb(225, 177, 34);
			gridView.Columns[Common.BID_VOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
			gridView.Columns[Common.ASK_PRICE_COL_NAME].AppearanceCell.ForeColor = Color.FromArgb(225, 177, 34);
			gridView.Columns[Common.ASK_VOL_COL_NAME].AppearanceCell.ForeColor = Color.White;
		}

		/// <summary>
		/// Greys both price and volume columns while a drag is in progress.
		/// </summary>
		protected virtual void PrepareColumnsForPreDragDrop()
		{
			gridView.Columns[Common.BID_PRICE_COL_NAME].AppearanceCell.ForeColor = Color.Gray;
			gridView.Columns[Common.BID_VOL_COL_NAME].AppearanceCell.ForeColor = Color.Gray;
			gridView.Columns[Common.ASK_PRICE_COL_NAME].AppearanceCell.ForeColor = Color.Gray;
			gridView.Columns[Common.ASK_VOL_COL_NAME].AppearanceCell.ForeColor = Color.Gray;
		}

		/// <summary>
		/// Call to tell the strip (BID or OFFER) to resume refreshing
		/// </summary>
		private void ResumeDepth()
		{
			if (this.OnDragDropChange != null) this.OnDragDropChange(false);
		}

		/// <summary>
		/// Called to PAUSE the strips refreshing
		/// </summary>
		private void PauseDepth()
		{
			if (this.OnDragDropChange != null) this.OnDragDropChange(true);
		}

		/// <summary>
		/// Given the coords of the mouse, determine if we are over the base rectangle of this strip
		/// </summary>
		/// <returns></returns>
		private bool IsDropAllowedAtCurrentMouseCoords()
		{
			// Converts the screen cursor position to client coordinates and hit-tests the view.
			return IsDropAllowedAtCurrentMouseCoords(gridView.CalcHitInfo(PointToClient(Control.MousePosition)));
		}

		/// <summary>
		/// A drop is taken on a row's price, amend (ladder) or delete cell.
		/// </summary>
		private bool IsDropAllowedAtCurrentMouseCoords(DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit)
		{
			// Needs a real row (handle 0 or more) and a column that is either price column, the
			// delete column or either amend column. Outside any row the handle is negative, so
			// this returns false.
			return hit.RowHandle >= 0 && hit.Column != null && (PriceColLookup.ContainsValue(hit.Column.FieldName) || hit.Column.FieldName == Common.DELETE_COL_NAME
				|| hit.Column.FieldName == Common.BID_AMEND_COL_NAME || hit.Column.FieldName == Common.ASK_AMEND_COL_NAME);
		}

		//Remove the association of the context menu as soon as it closes. THis frees the right click menu up for drag and drop
		private void m_menuStripDepth_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			this.ContextMenuStrip = null;
		}

		private void amendItem_Click(object sender, EventArgs e)
		{
			var senderAsMenuItem = sender as ToolStripMenuItem;
			// Finds the order by the clicked item's text; text not in the map throws
			// KeyNotFoundException. The map is cleared only after the amend call returns.
			TradeBook.Instance.AmendOrder(m_menuOptionsToOrdersRow[senderAsMenuItem.Text].Order);
			m_menuOptionsToOrdersRow.Clear();
		}

		private void deleteItem_Click(object sender, EventArgs e)
		{
			try
			{
				var senderAsMenuItem = sender as ToolStripMenuItem;
				// Loads the pop-up with the chosen order and its reference, then sends the delete.
				// Errors are logged as critical, and the map is cleared in every case.
				m_amendControl.CurrentRowDetails = new DragDropAmendControl.RowDetails(m_menuOptionsToOrdersRow[senderAsMenuItem.Text].Order, m_menuOptionsToOrdersRow[senderAsMenuItem.Text].v_Order_ref);
				m_amendControl.SendDelete();
			}
			catch (Exception ex)
			{
				Logger.LogCritical("DragDropAmend:  Error sending delete message: " + ex.Message);
			}
			m_menuOptionsToOrdersRow.Clear();
		}

		public Ladder.Ladder.GFX_MODE LadderMode
		{
			get { return this.m_ladderMode; }
			set { this.m_ladderMode = value; }
		}

		private void ShowLadder(DragDropAmendControl.RowDetails rowDetails, TradeDirection ladderDirection)
		{
			
			// Each call builds a new ladder in amend mode. The current bid and ask are copied from
			// the pop-up, and its OnBidAskChanged events are forwarded until the ladder is
			// deactivated.
			m_ladder = new DMABaseLadderControl();
			m_ladder.DealingMode = DMABaseLadderControl.EDealingModes.Amend;
			m_ladder.SelectionGFX = LadderMode;
			m_ladder.ItemSelected += m_ladder_ItemSelected;
			m_ladder.InstrumentDefinition = this.InstrumentDefinition;
			m_amendControl.OnBidAskChanged += m_amendControl_OnBidAskChanged;
			try
			{
				m_ladder.Value = rowDetails.Order.Price;
				m_ladder.OrigRowDetails = rowDetails;
				m_ladder.Ask = Convert.ToDecimal(m_amendControl.Ask);
				m_ladder.Bid = Convert.ToDecimal(m_amendControl.Bid);
				m_ladder.Direction = rowDetails.Order.Direction;

			}
			catch (Exception ex)
			{
				// A failure while loading the order's values is shown in a message box, and the
				// ladder is still shown.
				MessageBox.Show(ex.Message + " : " + ex.Message);
			}

			m_ladder.Deactivate += m_ladder_Deactivate;
			m_ladder.Width = 65;
			// Centres the ladder vertically on the cursor.
			m_ladder.Top = Control.MousePosition.Y - Convert.ToInt32((m_ladder.Height * 0.5));

			// A Buy ladder appears to the left of the cursor and a Sell ladder to the right.
			if (ladderDirection == TradeDirection.Buy)
			{
				m_ladder.LocationOnScreenToAppearAt(Ladder.Ladder.ESideToAppearOn.LEFT, new Point(Control.MousePosition.X, Control.MousePosition.Y));
			}
			else //BID
			{
				m_ladder.LocationOnScreenToAppearAt(Ladder.Ladder.ESideToAppearOn.RIGHT, new Point(Control.MousePosition.X, Control.MousePosition.Y));
			}



			// Example: with a working-area height of 1040 and the ladder's bottom at 1100, Top
			// moves up by 60 so the ladder ends at 1040.
			if (m_ladder.Bottom > Screen.GetWorkingArea(this).Height)
			{
				m_ladder.Top -= (m_ladder.Bottom - Screen.GetWorkingArea(this).Height);
			}

			m_ladder.Show();
			m_ladder.Refresh();
		}

		/// <summary>
		/// Copies the pop-up's new bid and ask to the open ladder. Conversion errors are ignored.
		/// </summary>
		void m_amendControl_OnBidAskChanged(double bid, double ask)
		{
			try
			{
				if (m_ladder != null)
				{
					m_ladder.Ask = Convert.ToDecimal(ask);
					m_ladder.Bid = Convert.ToDecimal(bid);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sends the picked price as an amend, then closes the ladder with CloseInProgress set
		/// first. Any error is ignored, which leaves the ladder open.
		/// </summary>
		void m_ladder_ItemSelected(decimal selectedValue)
		{
			try
			{
				m_amendControl.SendAmend(System.Convert.ToDouble(selectedValue));

				if (m_ladder != null)
				{
					m_ladder.CloseInProgress = true;
					m_ladder.Close();
					m_ladder = null;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes the bid/ask forwarding added in ShowLadder before closing and dropping the
		/// ladder.
		/// </summary>
		void m_ladder_Deactivate(object sender, EventArgs e)
		{
			m_amendControl.OnBidAskChanged -= m_amendControl_OnBidAskChanged;
			m_ladder.Close();
			m_ladder = null;
		}

		/// <summary>
		/// Replaces the pop-up with a fresh one carrying the confirm setting and this grid as
		/// container. It clears the drag direction and re-points yellowStrip to the new pop-up.
		/// </summary>
		private void InitialiseDragDrop()
		{
			if (m_amendControl != null)
			{
				m_amendControl.Dispose();
				m_amendControl = new DragDropAmendControl();
				m_amendControl.GlobalDisableConfirms = m_globalDisableConfirms;
				m_amendControl.ContCtrl = this;
				m_dragDropDirection = string.Empty;
				if (yellowStrip != null)
				{
					yellowStrip.AmendControl = m_amendControl;
				}
			}
		}
	}

}
