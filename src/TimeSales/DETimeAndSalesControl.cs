/*
 * A WinForms control that shows a live list of trades for one instrument in a DevExpress grid,
 * with the newest trade at the top. The instrument can come from the plugin parameter XML, from
 * the search box, or from a venue tab. Each path goes through the Instrument setter, which sets up
 * the columns and restarts the feed: unsubscribe, clear the rows, subscribe. Each batch of trades
 * from the feed is added to a copy of the table, and the grid is rebound to that copy on the UI
 * thread. The translated column words must be set before the table and grid are built, because
 * both use them as column keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using L2.Business;
using L2.Business.Instruments;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Pricing;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.Trades;

using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.ThemeFactory.Themes.DarkGray;

using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace L2.CommonControls.TimeSales
{
	/// <summary>
	/// Acts as both the launcher plugin and its own IUpdateParams; UpParams hands back this same
	/// object.
	/// </summary>
	public class DETimeAndSalesControl : System.Windows.Forms.UserControl, IL2DotNetLauncherPlugin, IUpdateParams
	{
		private InstrumentSearch instrumentSearch1;
		private GraphicsButton refreshButton;
		private System.Windows.Forms.Panel panel1;
		private VenueTabControl venueTabControl1;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		//	The instrument that we're currently showing.
		private InstrumentDefinitionClass _instrument = null;

		//	The dataset of time and sales information.
		System.Data.DataTable timeAndSalesData = new System.Data.DataTable("TimeAndSales");

		//	The feed to which we are subscribing price updates.
		private L2.Business.Pricing.TradeData timeAndSalesDataFeed = null;

		//	Our 'all-seeing-eye' for symbol information.
		private L2.Business.DictionaryEntryRetriever dicEntryRet = null;

		#region Translator Words
		/// <summary>
		/// These defaults are replaced by PerformTranslations in the constructor before any column
		/// exists. Each word is used as a DataTable column name and as a grid column key, so two
		/// translations that give the same word make Columns.Add throw DuplicateNameException.
		/// </summary>
		private string _textColDate = "Date";
		private string _textColTime = "Time";
		private string _textColPrice = "Price";
		private string _textColQty = "Qty";
		private string _textColType = "Type";
		private string _textColBid = "Bid";
		private string _textColAsk = "Ask";
		private string _textColID = "ID";
		private string _textColVenue = "Venue";
		private string _textColCurrency = "Currency";				
		#endregion Translator Words

		private System.ComponentModel.IContainer components = null;

		#region Constructors / Destructors

		// Basic initialisation.
		public DETimeAndSalesControl(Translator translator)
		{
			// Must run first: every later step uses the child controls created here.
			InitializeComponent();

			// Stays disabled until an instrument is assigned or its symbol details arrive.
			refreshButton.Enabled = false;
			// Must come before SetUpDataSet and SetupTable, because both read the translated words
			// as column names.
			PerformTranslations(translator);

			// Setup the dataset.
			SetUpDataSet(timeAndSalesData);

			// Kick it off.
			gridControl1.DataSource = timeAndSalesData;

			// Colour the table.
			SetupTable();

			// Add the 'don't show unwanted contract' filtering.
			SetSearchFiltering();
		}


		// Add the 'don't show unwanted contract' filtering.
		void SetSearchFiltering()
		{
			// Results that the filter rejects, which are OTC instruments, are not offered by the
			// search box.
			instrumentSearch1.InstrumentFilterDelegate = this.NonOTCFilter;
		}

		#endregion Constructors / Destructors

		#region IL2DotNetLauncherPlugin Members

		// This is the event that gets raised when the
		// plugin is closed.
		public event EventHandler PluginClosed;

		// This should map our interface ID with our
		// company-wide ID.
		public string UniqueID
		{
			// The setter discards its value, so the form's designer assignment has no effect.
			get { return "TimeAndSales"; }
			set { }
		}

		// This get set with the parameter string that we got
		// in our config file.
		public PluginParameters PluginParam
		{
			set { ParseParams(value); }
		}

		// This bit parses the parameters. Sticking it in a seperate little
		// function so we can call it as an instance of IUpdatedParams later.
		private void ParseParams(PluginParameters value)
		{
			// Looks for a SYMBOL element at any depth, for example <P><SYMBOL>ABC</SYMBOL></P>.
			// Malformed XML makes LoadXml throw XmlException, which is not caught here. A missing
			// or empty SYMBOL element leaves the current instrument as it is.
			if (!string.IsNullOrEmpty(value.Parameters))
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external entities and DTDs referenced by the text are not
				// fetched.
				doc.XmlResolver = null;
				doc.LoadXml(value.Parameters);
				XmlNode symbolNode = doc.SelectSingleNode("descendant::SYMBOL");
				if (symbolNode != null && !string.IsNullOrEmpty(symbolNode.InnerText))
				{
					// Only update and do the requests if its a valid symbol.
					this.Instrument = new InstrumentDefinition_Handler(InstrumentDefinitionService.Instance).AddInstrument(symbolNode.InnerText);
				}
			}
		}

		// This identifies your plugin within the data file. Only
		// matters if you're using MDI Plugins.
		public string DataID
		{
			get {return "TimeAndSales"; }
		}

		// If this is set to TRUE we'll write the cached location
		// to a special file upon shutdown of the launcher. On
		// next start up we'll check if we have a cached location
		// and if we do we use it upon creation of your plugin.
		public bool RestoreLocationAfterShutdown
		{
			get {return true;}
		}

		// Same as above except for the Size property.
		public bool RestoreSizeAfterShutdown
		{
			get {return true;}
		}

		// If this is TRUE then we can call the FormMove
		// event, and if not, we cannot move the form
		// (because it is not allowed)
		public bool RepositionAllowed
		{
			get {return true;}
		}

		#endregion


		private void refreshButton_Click(object sender, System.EventArgs e)
		{
			RerequestData();
		}  // end of refreshButton_Click


		/// <summary>
		/// The order matters. The old feed is detached first so it cannot add rows after the clear.
		/// Then the rows are cleared, then the new feed starts. With no instrument, the grid is
		/// left empty.
		/// </summary>
		private void RerequestData()
		{
			UnsubscribeTandSData();
			BlankGrid();
			SubscribeTAndS();
		}



		#region IL2DotNetLauncherPlugin Members

		Point IL2DotNetLauncherPlugin.Location
		{
			get
			{
				return this.Location;
			}
		}

		#endregion

		private void SubscribeTAndS()
		{
			if (Instrument == null)
				return;

			// The numeric and boolean arguments are passed to TradeData unchanged; their meaning
			// is defined by that class.
			timeAndSalesDataFeed = new L2.Business.Pricing.TradeData(Instrument.Symbol,
																	 Instrument.SymbolSfx,
																	 1600, 0, 1599,
																	 true);

			// The handler is attached before Subscribe, so updates raised once the feed is live
			// reach it.
			timeAndSalesDataFeed.UpdateEvent += new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.Business.Pricing.Common.ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
			timeAndSalesDataFeed.Subscribe(false);
		}


		/// <summary>
		/// Date and Time hold the same full DateTime value. Only the grid's display handler splits
		/// it into a date part and a time part.
		/// </summary>
		void SetUpDataSet(System.Data.DataTable datasetIn)
		{
			datasetIn.Columns.Add(_textColDate, typeof(System.DateTime));
			datasetIn.Columns.Add(_textColTime, typeof(System.DateTime));

			datasetIn.Columns.Add(_textColPrice, typeof(double));
			datasetIn.Columns.Add(_textColQty, typeof(long));

			datasetIn.Columns.Add(_textColType, typeof(string));

			datasetIn.Columns.Add(_textColBid, typeof(double));
			datasetIn.Columns.Add(_textColAsk, typeof(double));

			// These'll only be shown for certain exchanges, but I'll add them in anyway.
			datasetIn.Columns.Add(_textColID, typeof(string));
			datasetIn.Columns.Add(_textColVenue, typeof(string));
			datasetIn.Columns.Add(_textColCurrency, typeof(string));
		}


		/// <summary>
		/// Runs for each feed update. It takes the cached trades, builds the new rows into a copy
		/// of the table, swaps the copy in, and queues a rebind of the grid. Any exception that
		/// escapes, such as a FormatException from non-numeric date text, is logged. In that case
		/// the whole batch is dropped, because the swap has not happened yet.
		/// </summary>
		private void timeAndSalesDataFeed_UpdateEvent(L2.Business.Pricing.Common.ISubscriptionDetails param)
		{
			try
			{
				// BeginInvoke needs a window handle, so updates that arrive before the handle
				// exists or after disposal are ignored.
				if (this.IsDisposed || !this.IsHandleCreated)
					return;

				// Takes the pending trades and clears the cache, so each trade is added once.
				L2.Business.Pricing.Trades.TradeUpdate update = timeAndSalesDataFeed.GetUpdateandClearUpdateCache();

				// New rows go into a copy that then replaces timeAndSalesData and is handed to the
				// grid, so earlier trades stay. priordr below comes from the table as it was before
				// this batch, not from trades added earlier in this batch.
				System.Data.DataTable dsnew = timeAndSalesData.Copy();

				foreach (L2.Business.Pricing.Trades.Trade t in update.Trades)
				{
					System.Data.DataRow priordr = null;

					if (timeAndSalesData.Rows.Count > 0)
					{
						priordr = timeAndSalesData.Rows[0];
					}
					// Values used when there is no date and no earlier row. The display handler
					// blanks year 1974, so such rows show an empty date and a time of 01:01:01.
					int y = 1974; int m = 7; int d = 5;
					int hh = 1; int mm = 1; int ss = 1;
					if (!string.IsNullOrEmpty(t.Date))
					{
						// The date text is read as four year digits at offset 0, two month digits
						// at 4 and two day digits at 6. Text shorter than eight characters throws
						// from Substring, which is caught by the outer handler.
						y = System.Convert.ToInt32(t.Date.Substring(0, 4));
						m = System.Convert.ToInt32(t.Date.Substring(4, 2));
						d = System.Convert.ToInt32(t.Date.Substring(6, 2));
					}
					else if (priordr != null)
					{
						if (priordr[_textColDate] is DateTime)
						{
							DateTime pd = (DateTime)priordr[_textColDate];

							y = pd.Year; m = pd.Month; d = pd.Day;
						}
					}

					// A zero part, as in "00000000", would make the DateTime constructor throw, so
					// the placeholder date is used instead.
					if (y == 0 || m == 0 || d == 0)
					{
						y = 1974; m = 7; d = 5;
					}


					if (!string.IsNullOrEmpty(t.Time))
					{
						// Reads fixed offsets 0, 3 and 6, so "14:05:09" gives 14, 5 and 9; the
						// separator characters are not checked.
						hh = System.Convert.ToInt32(t.Time.Substring(0, 2));
						mm = System.Convert.ToInt32(t.Time.Substring(3, 2));
						ss = System.Convert.ToInt32(t.Time.Substring(6, 2));
					}
					else if (priordr != null)
					{
						// Reads the Date column for the time as well, because it holds the full
						// date and time; Time is only a copy of it.
						if (priordr[_textColDate] is DateTime)
						{
							DateTime pd = (DateTime)priordr[_textColDate];

							hh = pd.Hour; mm = pd.Minute; ss = pd.Second;
						}
					}

					System.Data.DataRow dr = dsnew.NewRow();
					try
					{
						// A value out of range, such as month 13 or hour 25, is logged and the
						// Date cell is left as DBNull. The next line then copies DBNull into Time,
						// and the display handler shows both cells as they are.
						dr[_textColDate] = new System.DateTime(y, m, d, hh, mm, ss);
					}
					catch (ArgumentOutOfRangeException ex)
					{
						L2.GeneralFunctionLibrary.Logger.Logger.LogError("timeAndSalesDataFeed_UpdateEvent error in TimeandSaleControl " + ex.Message);
					}
					dr[_textColTime] = dr[_textColDate];
					dr[_textColPrice] = t.Price;
					dr[_textColQty] = t.Volume;
					dr[_textColType] = t.Type;
					dr[_textColBid] = t.TouchBid;
					dr[_textColAsk] = t.TouchAsk;
					dr[_textColID] = t.TradeId;
					// A trade with no venue takes the previous row's venue, or an empty string
					// when the table has no rows.
					dr[_textColVenue] = !string.IsNullOrEmpty(t.Venue) ? t.Venue : ((priordr != null) ? priordr[_textColVenue] : string.Empty);

					if (string.IsNullOrEmpty(t.Currency))
					{
						// A trade with no currency takes the instrument's currency.
						dr[_textColCurrency] = Instrument.Currency;
					}
					else
						dr[_textColCurrency] = t.Currency;

					// Inserting at index 0 keeps the newest first. Within one batch, later trades
					// in update.Trades end up above earlier ones.
					dsnew.Rows.InsertAt(dr, 0);
				}

				// From here on, BlankGrid and the next batch work on this new table.
				timeAndSalesData = dsnew;

				// Queues the rebind on the UI thread and returns without waiting. The lambda
				// captures dsnew, so a later batch that replaces the field does not change what
				// this call binds.
				this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => {
					gridControl1.DataSource = dsnew;
				}));
			}
			catch (Exception ex)
			{
				L2.GeneralFunctionLibrary.Logger.Logger.LogError("timeAndSalesDataFeed_UpdateEvent2 error in TimeandSaleControl " + ex.Message);
			}
		}  // end of timeAndSalesDataFeed_UpdateEvent


		/// <summary>
		/// Starts the symbol lookup for an instrument that was assigned before the control loaded,
		/// for example through PluginParam.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			DictionaryCall();
		}



		/// <summary>
		/// Disposes any earlier lookup first, so only one lookup is pending at a time. With no
		/// instrument, no new lookup starts.
		/// </summary>
		private void DictionaryCall()
		{
			// Lose the old one.
			if (dicEntryRet != null)
				dicEntryRet.Dispose();
			
			//	Request details on the new symbol.
			//	Check that we've got a symbol first.
			if (Instrument != null)
				dicEntryRet = new L2.Business.DictionaryEntryRetriever(Instrument.Symbol, new EventHandler<L2.Business.DictionaryEntryRetrieverEventArgs>(SymbolDeetsGot));
		}


		/// <summary>
		/// Lookup callback. It restarts the feed, gives the looked-up data to the search box, and
		/// enables refresh.
		/// </summary>
		public void SymbolDeetsGot(object sender, DictionaryEntryRetrieverEventArgs e)
		{	
			// Now that we have the symbol details, request the data again, dropping the feed the
			// instrument already subscribed.
			RerequestData();

			// Set the instrument search object too.
			instrumentSearch1.Instrument = e.Data;

			refreshButton.Enabled = true;
		}  // end of SymbolDeetsGot



		#region Colouring

		/// <summary>
		/// Use this sub to colour the custom table that we're using.
		/// </summary>
		private void SetupTable()
		{
			//	Set up the look'n'feel.
			gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			// Replaces the default look with a named skin; the colours set below are applied on
			// top of it.
			gridControl1.LookAndFeel.SetSkinStyle("Metropolis Dark");
			gridView1.OptionsView.ColumnAutoWidth = true;
			gridView1.Appearance.HeaderPanel.ForeColor = Color.White;

			//	Colour the columns.
			gridView1.ApplyTheme(new DarkGreyTheme());
			
			//	Set up the column header drawing.
			#region Colour Scheme
			gridView1.CustomDrawColumnHeader += delegate(object sender, ColumnHeaderCustomDrawEventArgs e)
			{
				// Runs on every header paint and forces a black background with bold lime Arial
				// text, whatever the theme says.
				e.Info.AllowColoring = true;
				e.Appearance.BackColor = Color.Black;
				e.Appearance.ForeColor = Color.Lime;
				e.Appearance.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			};
			#endregion Colour Scheme

			//	Set some other stuff.
			gridView1.Columns[_textColVenue].Visible = false;
			// Only columns visible at this point are centred. Venue was hidden just before, so it
			// keeps its default alignment when ConfigureColumnsForInstrument later shows it.
			for (int n = 0; n < gridView1.VisibleColumns.Count; ++n)
			{
				DevExpress.XtraGrid.Columns.GridColumn n2 = gridView1.VisibleColumns[n];
				
				n2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				n2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			}

			//	Set the options.
			gridView1.OptionsSelection.MultiSelect = false;
			// The grid is read-only with single-row focus. The focused row is highlighted but no
			// cell is, and no focus rectangle is drawn.
			gridView1.OptionsBehavior.Editable = false;

			gridView1.OptionsView.ShowIndicator = false;
			gridView1.OptionsView.ShowGroupPanel = false;

			gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			gridView1.OptionsSelection.EnableAppearanceFocusedRow = true;
			gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.FocusRectStyle = DrawFocusRectStyle.None;

			//	Set up the date and time formattingu sing an event.
			gridView1.CustomColumnDisplayText += delegate(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
			{
				// Matching is by the grid column Name ("colDate"/"colTime"), not by the translated
				// field name. A non-DateTime value, such as DBNull from a failed date, keeps its
				// own (empty) text.
				if (e.Column != null && string.Compare(e.Column.Name, "colDate") == 0 && e.Value is DateTime)
				{
					DateTime dt = (DateTime)e.Value;

					// Year 1974 is the placeholder set in the update handler; years 1974 and 1900
					// both show as blank text.
					if (dt.Year == 1974 || dt.Year == 1900)
					{
						e.DisplayText = string.Empty;
					}
					else
					{
						e.DisplayText = string.Format("{0:00}/{1:00}/{2}", dt.Day, dt.Month, dt.Year);
					}
				}

				if (e.Column != null && string.Compare(e.Column.Name, "colTime") == 0 && e.Value is DateTime)
				{
					DateTime dt = (DateTime)e.Value;

					// The time is always shown, including 01:01:01 for placeholder rows.
					e.DisplayText = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
				}
			};
		}

		#endregion Colouring


		private void BlankGrid()
		{
			// Clears the rows of whichever table the field currently holds. AcceptChanges then
			// commits the removals, so no rows are left pending.
			timeAndSalesData.BeginLoadData();

			// Clear it.
			timeAndSalesData.Clear();

			// Re-accept changes.
			timeAndSalesData.EndLoadData();
			timeAndSalesData.AcceptChanges();
		}

		private void UnsubscribeTandSData()
		{
			if (timeAndSalesDataFeed != null)
			{
				// Unsubscribes before detaching and disposing. A new delegate removes the earlier
				// handler because delegates compare equal by target and method.
				timeAndSalesDataFeed.Unsubscribe();
				timeAndSalesDataFeed.UpdateEvent -= new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.Business.Pricing.Common.ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
				timeAndSalesDataFeed.Dispose();
			}
		}


		/// <summary>
		/// Handler for the search box; a pick goes through the Instrument setter.
		/// </summary>
		void OnInstrumentChanged(InstrumentDefinitionClass param)
		{
			Instrument = param;
		}


		public InstrumentDefinitionClass Instrument
		{
			get { return _instrument; }
			set 
			{
				// Assigning the same reference returns early, so picking the current instrument
				// again does not restart the feed.
				if (_instrument == value)
					return;

				_instrument = value;
				venueTabControl1.Instrument = _instrument;
				// The venue tabs are shown when there is no instrument, or when the instrument has
				// a non-empty SOR_Value.
				venueTabControl1.Visible = _instrument == null || !string.IsNullOrEmpty(_instrument.SOR_Value);
				
				// Enable the refresh button.
				if (_instrument != null)
				{
					refreshButton.Enabled = true;
				}
	
				// Configure the extra columns that we'll show for lse instruments.
				ConfigureColumnsForInstrument();

				// Now re-request the data for this instrument.
				RerequestData();
			}
		}



		private void ConfigureColumnsForInstrument()
		{
			if (_instrument != null)
			{
				bool isLseInstrument = _instrument is InstrumentDefinitionLSE;
				bool hybrid = _instrument.Hybrid;

				// ID is shown only for LSE instruments and Venue only for hybrid ones. With a null
				// instrument, the visibility stays as it was.
				gridView1.Columns[_textColID].Visible = isLseInstrument;
				gridView1.Columns[_textColVenue].Visible = hybrid;
			}
		}

		public IUpdateParams UpParams
		{
			get
			{
				return this;
			}
		}

		#region IUpdateParams Members

		public PluginParameters UpdateParams
		{
			set
			{
				// Empty parameters are ignored. Otherwise ParseParams may already restart the feed
				// through the Instrument setter. The feed is then dropped and the rows cleared
				// again, and the lookup callback starts the final subscription.
				if (!string.IsNullOrEmpty(value.Parameters))
				{
					ParseParams(value);

					UnsubscribeTandSData();
					BlankGrid();
					DictionaryCall();
				}
			}
		}
		#endregion

		private void venueTabControl1_SelectedVenueChanged(object sender, VenueTabControl.SelectedInstrumentChangedEventArgs e)
		{
			// Switching venue replaces the instrument itself, so it goes through the setter and
			// restarts the feed.
			this.Instrument = e.NewInstrument;

		}  // end of venueTabControl1_SelectedVenueChanged

		#region Instrument Filtering

		bool NonOTCFilter(SymbolSearchResultElement instr)
		{
			return (instr.IsOTC) ? false : true;
		}

		#endregion Instrument Filtering


		#region Translations
		private void PerformTranslations(Translator translator)
		{
			// Each column word comes from a fixed translator key.
			_textColDate		= translator.GetWord("TimeAndSales_Date");
			_textColTime		= translator.GetWord("TimeAndSales_Time");
			_textColPrice		= translator.GetWord("TimeAndSales_Price");
			_textColQty			= translator.GetWord("TimeAndSales_Qty");
			_textColType		= translator.GetWord("TimeAndSales_Type");
			_textColBid			= translator.GetWord("TimeAndSales_Bid");
			_textColAsk			= translator.GetWord("TimeAndSales_Ask");
			_textColID			= translator.GetWord("TimeAndSales_ID");
			_textColVenue		= translator.GetWord("TimeAndSales_Venue");
			_textColCurrency	= translator.GetWord("TimeAndSales_Currency");
		}
		#endregion Translations


		#region Component Designer generated code
		/// <summary>
		/// Besides layout, this wires up the search box's instrument change, the refresh click and
		/// the venue tab change.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.instrumentSearch1 = new InstrumentSearch();
			this.refreshButton = new GraphicsButton();
			this.venueTabControl1 = new VenueTabControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.instrumentSearch1);
			this.panel1.Controls.Add(this.refreshButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 34);
			this.panel1.TabIndex = 3;
			// 
			// instrumentSearch1
			// 
			this.instrumentSearch1.BackColor = System.Drawing.Color.Black;
			this.instrumentSearch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.instrumentSearch1.HideSymbol = false;
			this.instrumentSearch1.IconVisible = true;
			this.instrumentSearch1.Instrument = null;
			this.instrumentSearch1.Location = new System.Drawing.Point(3, 3);
			this.instrumentSearch1.Name = "instrumentSearch1";
			this.instrumentSearch1.Size = new System.Drawing.Size(250, 26);
			this.instrumentSearch1.TabIndex = 0;
			this.instrumentSearch1.OnInstrumentChanged += new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.Business.InstrumentDefinitionClass>(this.OnInstrumentChanged);
			// 
			// refreshButton
			// 
			this.refreshButton.AllowKeyboard = true;
			this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.refreshButton.Depressed = L2.CommonControls.Properties.Resources.refreshButton_Depressed;
			this.refreshButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.refreshButton.Disabled = null;
			this.refreshButton.DrawDropDownArrow = false;
			this.refreshButton.DrawFocusRectangle = false;
			this.refreshButton.Highlit = L2.CommonControls.Properties.Resources.refreshButton_Highlit;
			this.refreshButton.Icon = null;
			this.refreshButton.LabelColor = System.Drawing.Color.Black;
			this.refreshButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.refreshButton.LabelText = "";
			this.refreshButton.Location = new System.Drawing.Point(369, 5);
			this.refreshButton.Margin = new System.Windows.Forms.Padding(4);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Normal = L2.CommonControls.Properties.Resources.refreshButton_Normal;
			this.refreshButton.Size = new System.Drawing.Size(27, 25);
			this.refreshButton.TabIndex = 1;
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// venueTabControl1
			// 
			this.venueTabControl1.AllowScrollForTabContent = false;
			this.venueTabControl1.BackColor = System.Drawing.Color.Black;
			this.venueTabControl1.BackgroundLabelText = "";
			this.venueTabControl1.BlankTabName = "&Blank Tab";
			this.venueTabControl1.BorderColor = System.Drawing.Color.Gray;
			this.venueTabControl1.BordersToPaint = BaseControl.EBorders.TOP_AND_LEFT_AND_RIGHT;
			this.venueTabControl1.BorderThickness = ((uint)(1u));
			this.venueTabControl1.DefaultTabName = null;
			this.venueTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.venueTabControl1.DraggingDelay = System.TimeSpan.Parse("00:00:01.5000000");
			this.venueTabControl1.EnableAutoResize = false;
			this.venueTabControl1.EnableBlankTabItem = false;
			this.venueTabControl1.EnableContextMenu = false;
			this.venueTabControl1.EnableTabRemoval = false;
			this.venueTabControl1.EnableTabRenaming = false;
			this.venueTabControl1.ForeColor = System.Drawing.Color.White;
			this.venueTabControl1.InstitutionalMode = false;
			this.venueTabControl1.Location = new System.Drawing.Point(0, 34);
			this.venueTabControl1.Margin = new System.Windows.Forms.Padding(0);
			this.venueTabControl1.MaxTabs = 15;
			this.venueTabControl1.Name = "venueTabControl1";
			this.venueTabControl1.PanelVisible = false;
			this.venueTabControl1.ReadOnly = false;
			this.venueTabControl1.SelectAppliedInstrument = true;
			this.venueTabControl1.SelectedTabIndex = -1;
			this.venueTabControl1.ShowResetButton = false;
			this.venueTabControl1.Size = new System.Drawing.Size(400, 28);
			this.venueTabControl1.SpecificBordersToPaint = ((BaseControl.EBordersSpecific)(((BaseControl.EBordersSpecific.TOP | BaseControl.EBordersSpecific.LEFT) | BaseControl.EBordersSpecific.RIGHT)));
			this.venueTabControl1.TabIndex = 0;
			this.venueTabControl1.SelectedVenueChanged += new System.EventHandler<VenueTabControl.SelectedInstrumentChangedEventArgs>(this.venueTabControl1_SelectedVenueChanged);
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 62);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(400, 232);
			this.gridControl1.TabIndex = 4;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			// 
			// DETimeAndSalesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.venueTabControl1);
			this.Controls.Add(this.panel1);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "DETimeAndSalesControl";
			this.Size = new System.Drawing.Size(400, 294);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Disposal
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// Releases the lookup and the feed even when disposing is false.
			if (dicEntryRet != null)
			{
				dicEntryRet.Dispose();
			}

			if (timeAndSalesDataFeed != null)
			{
				timeAndSalesDataFeed.Unsubscribe();
				timeAndSalesDataFeed.UpdateEvent -= new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.Business.Pricing.Common.ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
				timeAndSalesDataFeed.Dispose();
			}

			// PluginClosed is raised on every call to Dispose, before the base class releases the
			// control.
			if (PluginClosed != null)
				PluginClosed(this, new System.EventArgs());

			base.Dispose(disposing);
		}


		#endregion
	}
}
