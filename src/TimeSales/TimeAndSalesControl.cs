/*
 * Shows a newest-first list of trades for one instrument in a grid bound to an in-memory
 * DataTable, and runs as a launcher plugin. Setting Instrument, whether from plugin parameters,
 * the search box or the venue tabs, resizes the instrument-specific columns and calls
 * RerequestData. RerequestData drops the old TradeData feed, clears the table and subscribes a new
 * feed. Each feed update turns the cached trades into rows inserted at index 0, borrowing a
 * missing date, time or venue from the row above. Translated words serve both as DataTable column
 * names and as grid column keys, so translation must run before the table and grid are built. A
 * cell-style handler formats the Date and Time columns and blanks placeholder years.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Data;
using System.Xml;
using L2.Business;
using L2.Business.Instruments;
using L2.Business.InstrumentDefinition;
using L2.Business.Pricing;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.Trades;

#endregion Using Directives

namespace L2.CommonControls.TimeSales
{
    /// <summary>
    /// Hosted by the launcher through IL2DotNetLauncherPlugin; IUpdateParams lets the host send new
    /// parameters to an open control.
    /// </summary>
    public class TimeAndSalesControl : System.Windows.Forms.UserControl, IL2DotNetLauncherPlugin, IUpdateParams
    {
        /// <summary>
        /// Null means no subscription: SubscribeTAndS returns early and the refresh button stays
        /// disabled.
        /// </summary>
        private InstrumentDefinitionClass _instrument = null;
        private InstrumentSearch instrumentSearch1;
        /// <summary>
        /// Bound as the grid's DataSource; row 0 is always the most recently inserted trade.
        /// </summary>
        private System.Data.DataTable timeAndSalesData = new System.Data.DataTable("TimeAndSales");
        /// <summary>
        /// Non-null only while subscribed; SubscribeTAndS creates it and UnsubscribeTandSData
        /// disposes it and sets it back to null.
        /// </summary>
        private L2.Business.Pricing.TradeData timeAndSalesDataFeed = null;
        private GraphicsButton refreshButton;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl1;
        private VenueTabControl venueTabControl1;
        /// <summary>
        /// The pending symbol lookup; DictionaryCall and Dispose dispose it before it is replaced
        /// or dropped.
        /// </summary>
        private DictionaryEntryRetriever dicEntryRet = null;

        /// <summary>
        /// Defaults that PerformTranslations overwrites; because each word is a DataTable column
        /// name, two equal translations would make Columns.Add in SetUpDataSet throw a
        /// DuplicateNameException.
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

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised from Dispose so the host learns the plugin has closed.
        /// </summary>
        public event EventHandler PluginClosed;

        /// <summary>
        /// Fixed key; the setter discards any value.
        /// </summary>
        public string UniqueID
        {
            get
            {
                return "TimeAndSales";
            }
            set
            {
            }
        }

        /// <summary>
        /// Write-only; any change of instrument it causes resubscribes through the Instrument
        /// setter.
        /// </summary>
        public PluginParameters PluginParam
        {
            set
            {
                ParseParams(value);
            }
        }

        /// <summary>
        /// Parameters must be XML, since LoadXml throws on malformed text and nothing here catches
        /// it; empty Parameters does nothing, and so does a missing or empty SYMBOL.
        /// </summary>
        private void ParseParams(PluginParameters value)
        {
            if (!string.IsNullOrEmpty(value.Parameters))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value.Parameters);

                // The descendant axis from the document node finds the first SYMBOL element at any
                // depth, so both <SYMBOL>X</SYMBOL> and <P><SYMBOL>X</SYMBOL></P> yield "X".
                XmlNode symbols = doc.SelectSingleNode("descendant::SYMBOL");
                if (symbols != null && !string.IsNullOrEmpty(symbols.InnerText))
                {
                    Instrument = new InstrumentDefinition_Handler(L2.Business.InstrumentDefinitionService.Instance).AddInstrument(symbols.InnerText);
                }
            }
        }

        public string DataID
        {
            get
            {
                return "TimeAndSales";
            }
        }

        /// <summary>
        /// All three layout flags are constant true, so the launcher may restore position and size
        /// and let the user move the control.
        /// </summary>
        public bool RestoreLocationAfterShutdown
        {
            get
            {
                return true;
            }
        }

        public bool RestoreSizeAfterShutdown
        {
            get
            {
                return true;
            }
        }

        public bool RepositionAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Constructor of the control.
        /// </summary>
        /// <param name="translator">Translator used to translate the words visible to the operator.</param>
        public TimeAndSalesControl(Translator translator)
        {
            // Creates the child controls that every later step in the constructor uses.
            InitializeComponent();
            // Enabled again once an instrument is set or the symbol lookup returns.
            refreshButton.Enabled = false;
            // Translate the control contents
            PerformTranslations(translator);

            // Must follow PerformTranslations, because the column names are read from the
            // translated fields.
            SetUpDataSet(timeAndSalesData);

            // Binding comes before SetupTable, because SetupTable looks up TableDescriptor columns
            // by the names the bound table supplies.
            this.gridGroupingControl1.DataSource = timeAndSalesData;

            SetupTable();

            // Limits search to non OTC instruments
            SetSearchFiltering();
        }

        private void SetSearchFiltering()
        {
            // Search results go through NonOTCFilter, so OTC instruments never appear.
            instrumentSearch1.InstrumentFilterDelegate = NonOTCFilter;
        }

        /// <summary>
        /// Property used to set/access the instrument used.
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                // Assigning the same reference again skips resubscribing; the refresh button
                // covers that case.
                if (_instrument == value)
                    return;
                _instrument = value;

                this.venueTabControl1.Instrument = this._instrument;           
                // Tabs stay visible with no instrument, and hide only for an instrument whose
                // SOR_Value is empty.
                this.venueTabControl1.Visible = _instrument == null || !String.IsNullOrEmpty(this._instrument.SOR_Value);

                if (_instrument != null)
                {
                    //Enable refresh buttons...
                    this.refreshButton.Enabled = true;
                }

                // Columns are resized before the new feed starts, so the first rows appear with
                // the right layout.
                ConfigureColumnsForInstrument();
                RerequestData();
            }
        }

        /// <summary>
        /// Replaces the SetupTable widths of 100 on each change: width 0 hides ID unless the
        /// instrument is InstrumentDefinitionLSE, and hides Venue unless Hybrid is true.
        /// </summary>
        private void ConfigureColumnsForInstrument()
        {
            gridGroupingControl1.TableDescriptor.Columns[this._textColID].Width = (_instrument != null && _instrument is InstrumentDefinitionLSE) ? 100 : 0;
            gridGroupingControl1.TableDescriptor.Columns[this._textColVenue].Width = (_instrument != null && _instrument.Hybrid) ? 100 : 0;
        }

        /// <summary>
        /// The event handler that is called when new information is received from the time and sales URC.
        /// </summary>
        /// <param name="param">TimeAndSales family reply message.</param>
        private void timeAndSalesDataFeed_UpdateEvent(ISubscriptionDetails param)
        {
            // The param argument is not read; the trades come from the feed's cache.
            try
            {
                // Taking the update also empties the feed's cache, so each cached trade is added
                // only once.
                TradeUpdate tradeUpdate = timeAndSalesDataFeed.GetUpdateandClearUpdateCache();
                // Batches the inserts until EndLoadData below.
                timeAndSalesData.BeginLoadData();

                foreach (Trade tradeData in tradeUpdate.Trades)
                {
                    DataRow myRow = null;
                    // The current top row is the trade inserted just before this one, even within
                    // the same batch, because each new row goes to index 0.
                    if (timeAndSalesData.Rows.Count > 0)
                    {
                        myRow = timeAndSalesData.Rows[0];
                    }

                    // Placeholder used when no date can be found; SideGrid_QueryCellStyleInfo
                    // shows year 1974 as blank.
                    int year = 1974;
                    int month = 7;
                    int day = 5;

                    int hour = 1;
                    int minutes = 1;
                    int seconds = 1;

                    // The date is read as an eight-digit year-month-day string: positions 0-3, 4-5
                    // and 6-7. A shorter or non-numeric value throws, and the outer catch logs it
                    // and ends this batch.
                    if (!string.IsNullOrEmpty(tradeData.Date))
                    {
                        year = Convert.ToInt32(tradeData.Date.Substring(0, 4));
                        month = Convert.ToInt32(tradeData.Date.Substring(4, 2));
                        day = Convert.ToInt32(tradeData.Date.Substring(6, 2));
                    }
                    else
                    {
                        // With no date, the date is copied from the row above, but only when that
                        // row holds a DateTime and not DBNull.
                        if (myRow != null)
                        {
                            if (myRow[this._textColDate] is DateTime)
                            {
                                DateTime prevTime = (DateTime)myRow[this._textColDate];
                                year = prevTime.Year;
                                month = prevTime.Month;
                                day = prevTime.Day;
                            }
                        }
                    }

                    // A date of all zeros parses to 0/0/0, which is no valid DateTime, so the
                    // placeholder is used instead.
                    if ((year == 0 || month == 0) || day == 0)
                    {

                        year = 1974;
                        month = 7;
                        day = 5;
                    }

                    // Time is read as HH:mm:ss, skipping the separators at positions 2 and 5, so
                    // "09:30:15" gives 9, 30 and 15.
                    if (!string.IsNullOrEmpty(tradeData.Time))
                    {
                        hour = Convert.ToInt32(tradeData.Time.Substring(0, 2));
                        minutes = Convert.ToInt32(tradeData.Time.Substring(3, 2));
                        seconds = Convert.ToInt32(tradeData.Time.Substring(6, 2));
                    }
                    else
                    {
                        // The previous time comes from the Date column, which holds the full
                        // DateTime.
                        if (myRow != null)
                        {
                            if (myRow[this._textColDate] is DateTime)
                            {
                                DateTime prevTime = (DateTime)myRow[this._textColDate];
                                hour = prevTime.Hour;
                                minutes = prevTime.Minute;
                                seconds = prevTime.Second;
                            }
                        }
                    }

                    DataRow dr = timeAndSalesData.NewRow();

                    try
                    {
                        // Out-of-range parts, such as month 13 or hour 25, throw here. The error
                        // is logged, Date stays DBNull, and the row is still added.
                        dr[this._textColDate] = new System.DateTime(year, month, day, hour, minutes, seconds);
                    }
                    catch (System.ArgumentOutOfRangeException ex)
                    {
                        Logger.LogError("timeAndSalesDataFeed_UpdateEvent error in TimeandSaleControl " + ex.Message);
                    }
                    // Time holds the same DateTime; the style handler displays only hours, minutes
                    // and seconds.
                    dr[this._textColTime] = dr[this._textColDate];
                    dr[this._textColPrice] = tradeData.Price;
                    dr[this._textColQty] = tradeData.Volume;
                    dr[this._textColType] = tradeData.Type;
                    dr[this._textColBid] = tradeData.TouchBid;
                    dr[this._textColAsk] = tradeData.TouchAsk;
                    dr[this._textColID] = tradeData.TradeId;

                    // Venue falls back first to the row above, then to an empty string when the
                    // table is empty.
                    dr[this._textColVenue] = !string.IsNullOrEmpty(tradeData.Venue) ? tradeData.Venue : (myRow != null) ? myRow[this._textColVenue] : string.Empty;

                    if (string.IsNullOrEmpty(tradeData.Currency))
                    {
                        dr[this._textColCurrency] = this.Instrument.Currency;
                    }
                    else
                        dr[this._textColCurrency] = tradeData.Currency;


                    // Inserting at 0 keeps the newest trade on top and makes it the source of
                    // fallbacks for the next trade.
                    timeAndSalesData.Rows.InsertAt(dr, 0);
                }
                timeAndSalesData.EndLoadData();
                // Marks all rows unchanged, so the table keeps no change tracking between updates.
                timeAndSalesData.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.LogError("timeAndSalesDataFeed_UpdateEvent2 error in TimeandSaleControl " + ex.Message);
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Starts the symbol lookup if an instrument was set before the control loaded.
            DictionaryCall();
        }

        /// <summary>
        /// Disposing first leaves at most one lookup pending; no new lookup starts without an
        /// instrument. The reply arrives in SymbolDeetsGot.
        /// </summary>
        private void DictionaryCall()
        {
            if (dicEntryRet != null)
                dicEntryRet.Dispose();

            if (this.Instrument != null)
            {
                dicEntryRet = new DictionaryEntryRetriever(this.Instrument.Symbol, this.SymbolDeetsGot);
            }
        }



        /// <summary>
        /// Delegate function called when the dictionary entry for the instrument symbol has been retrieved.
        /// </summary>
        /// <param name="sender">The object that is calling this delegate</param>
        /// <param name="e">The event params passed.</param>
        public void SymbolDeetsGot(object sender, DictionaryEntryRetrieverEventArgs e)
        {
            // Any existing feed is unsubscribed and the grid cleared before subscribing again.
            RerequestData();
            // Shows the retrieved entry in the search box without going through
            // OnInstrumentChanged's subscription path.
            instrumentSearch1.Instrument = e.Data;
            refreshButton.Enabled = true;
        }

        private void SetupTable()
        {
            // The designer sets these three to true; turning them off lets the columns come from
            // the bound DataTable.
            this.gridGroupingControl1.TableDescriptor.ForceEmptyColumns = false;
            this.gridGroupingControl1.TableDescriptor.ForceEmptyRelations = false;
            this.gridGroupingControl1.TableDescriptor.ForceEmptyVisibleColumns = false;
            this.gridGroupingControl1.BackColor = System.Drawing.Color.Black;

            this.gridGroupingControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridGroupingControl1.TableOptions.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.SystemTheme;
            this.gridGroupingControl1.ThemesEnabled = false;
            this.gridGroupingControl1.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, Color.Gray, GridBorderWeight.Medium);
            // Static cells, the disabled edit, add and remove flags, and the activation handler
            // attached below together make the grid display-only.
            this.gridGroupingControl1.TableDescriptor.Appearance.AnyCell.CellType = GridCellTypeName.Static;
            this.gridGroupingControl1.TopLevelGroupOptions.ShowCaption = false;
            this.gridGroupingControl1.TableDescriptor.AllowEdit = false;
            this.gridGroupingControl1.TableDescriptor.AllowNew = false;
            this.gridGroupingControl1.TableDescriptor.AllowRemove = false;
            this.gridGroupingControl1.TopLevelGroupOptions.ShowCaption = false;
            this.gridGroupingControl1.Appearance.AnyCell.TextColor = Color.White;
            this.gridGroupingControl1.Appearance.AnyCell.BackColor = Color.Black;
            this.gridGroupingControl1.Appearance.AnyCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            this.gridGroupingControl1.Appearance.AnyHeaderCell.Font.Bold = true;
            GridBordersInfo borderinfo = new GridBordersInfo();
            borderinfo.All = new GridBorder(GridBorderStyle.Raised, Color.Gray, GridBorderWeight.Medium);
            this.gridGroupingControl1.Appearance.AnyHeaderCell.Borders = borderinfo;
            this.gridGroupingControl1.Appearance.AnyCell.Font.Facename = "Arial";
            this.gridGroupingControl1.Appearance.AnyCell.Font.Size = (float)8.25;
            this.gridGroupingControl1.TableOptions.ShowRowHeader = false;
            this.gridGroupingControl1.TableOptions.ColumnHeaderRowHeight = 15;
            this.gridGroupingControl1.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            this.gridGroupingControl1.TableOptions.SelectionBackColor = Color.FromArgb(224, 128, 64);
            this.gridGroupingControl1.Appearance.AnyCell.CellAppearance = GridCellAppearance.Flat;

            this.gridGroupingControl1.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;
            this.gridGroupingControl1.BindToCurrencyManager = false;
            this.gridGroupingControl1.UpdateDisplayFrequency = 200;
            this.gridGroupingControl1.InvalidateAllWhenListChanged = false;
            this.gridGroupingControl1.TableControl.HScroll = false;
            this.gridGroupingControl1.TableControl.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridGroupingControl1.TableOptions.RecordRowHeight = 15;


            // Right-aligns every column of the bound table, text columns included.
            foreach (GridColumnDescriptor descriptor in this.gridGroupingControl1.TableDescriptor.Columns)
            {
                descriptor.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Right;
            }

            // ID and Venue keep 100 only until ConfigureColumnsForInstrument runs on the first
            // instrument change.
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColDate].Width = 75;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColTime].Width = 75;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColPrice].Width = 75;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColQty].Width = 75;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColType].Width = 50;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColBid].Width = 50;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColAsk].Width = 50;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColID].Width = 100;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColVenue].Width = 100;
            this.gridGroupingControl1.TableDescriptor.Columns[this._textColCurrency].Width = 75;
            gridGroupingControl1.TableControlCurrentCellActivating += new GridTableControlCurrentCellActivatingEventHandler(gridGroupingControl1_TableControlCurrentCellActivating);
            gridGroupingControl1.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(SideGrid_QueryCellStyleInfo);
        }

        /// <summary>
        /// Cancelling activation means no cell ever becomes current.
        /// </summary>
        private void gridGroupingControl1_TableControlCurrentCellActivating(object sender, GridTableControlCurrentCellActivatingEventArgs e)
        {
            e.Inner.Cancel = true;
        }

        /// <summary>
        /// Record cells are drawn lime. DateTime values in Date show as a short date, or blank when
        /// the year is the 1974 placeholder or 1900. DBNull values keep the grid's default display.
        /// </summary>
        protected virtual void SideGrid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
            {
                e.Style.TextColor = Color.Lime;
                if (String.Compare(e.TableCellIdentity.Column.Name, this._textColDate) == 0)
                {
                    if (e.Style.CellValue is DateTime)
                    {
                        DateTime myDate = (DateTime)e.Style.CellValue;
                        if (myDate.Year == 1974 || myDate.Year == 1900)
                        {
                            e.Style.CellValue = "";
                        }
                        else
                        {
                            e.Style.CellValue = myDate.ToShortDateString();
                        }
                        e.Handled = true;
                    }
                }
                if (String.Compare(e.TableCellIdentity.Column.Name, this._textColTime) == 0)
                {
                    if (e.Style.CellValue is DateTime)
                    {
                        DateTime myDate = (DateTime)e.Style.CellValue;
                        // Zero-padding turns hour 9, minute 5 and second 3 into "09:05:03".
                        e.Style.CellValue = string.Format("{0:00}:{1:00}:{2:00}", myDate.Hour, myDate.Minute, myDate.Second);
                        e.Handled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Column order here sets the grid's column order. Each trade value must convert to the
        /// given type: double for Price, Bid and Ask, long for Qty.
        /// </summary>
        private void SetUpDataSet(DataTable datasetIn)
        {
            datasetIn.Columns.Add(this._textColDate, typeof(System.DateTime));
            datasetIn.Columns.Add(this._textColTime, typeof(System.DateTime));
            datasetIn.Columns.Add(this._textColPrice, typeof(double));
            datasetIn.Columns.Add(this._textColQty, typeof(long));
            datasetIn.Columns.Add(this._textColType, typeof(string));
            datasetIn.Columns.Add(this._textColBid, typeof(double));
            datasetIn.Columns.Add(this._textColAsk, typeof(double));
            datasetIn.Columns.Add(this._textColID, typeof(string));
            datasetIn.Columns.Add(this._textColVenue, typeof(string));
            datasetIn.Columns.Add(this._textColCurrency, typeof(string));
        }

        /// <summary>
        /// Resubscribes to the current instrument even when it has not changed.
        /// </summary>
        private void refreshButton_Click(object sender, System.EventArgs e)
        {
            RerequestData();
        }

        #region Time And Sales Operations

        /// <summary>
        /// Unsubscribing before clearing stops a late update from the old feed filling the emptied
        /// grid.
        /// </summary>
        private void RerequestData()
        {
            UnsubscribeTandSData();
            BlankGrid();
            SubscribeTAndS();
        }

        private void SubscribeTAndS()
        {
            if (Instrument == null)
                return;

            // A new TradeData is built from the instrument's Symbol and SymbolSfx for every
            // subscription; no feed is reused.
            timeAndSalesDataFeed = new L2.Business.Pricing.TradeData(Instrument.Symbol, Instrument.SymbolSfx, 1600, 0, 1599, true);
            // The handler is attached before Subscribe is called.
            timeAndSalesDataFeed.UpdateEvent += new Delegates.SingleParamDelegate<ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
            timeAndSalesDataFeed.Subscribe(false);
        }

        /// <summary>
        /// Removes all rows but keeps the columns, so the grid bindings and widths stay valid.
        /// </summary>
        private void BlankGrid()
        {
            timeAndSalesData.BeginLoadData();
            timeAndSalesData.Clear();
            timeAndSalesData.EndLoadData();
            timeAndSalesData.AcceptChanges();       
        }

        private void UnsubscribeTandSData()
        {
            if (timeAndSalesDataFeed != null)
            {
                timeAndSalesDataFeed.Unsubscribe();
                // A new delegate instance still removes the handler, because delegates compare
                // equal by target and method.
                timeAndSalesDataFeed.UpdateEvent -= new Delegates.SingleParamDelegate<ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
                timeAndSalesDataFeed.Dispose();
                // Nulling the field lets a second call, from RerequestData or UpdateParams, pass
                // over the feed.
                timeAndSalesDataFeed = null;
            }
        }

        #endregion

        #region Event Handling

        private void OnInstrumentChanged(InstrumentDefinitionClass param)
        {
            // Raised by the search box; the Instrument setter does the resubscribing.
            this.Instrument = param;
        }

        #endregion

        #region IUpdateParams Members

        public PluginParameters UpdateParams
        {
            set
            {
                // Empty parameters leave everything as it is.
                if (!string.IsNullOrEmpty(value.Parameters))
                {
                    ParseParams(value);

                    // Whatever ParseParams subscribed is dropped at once. Data returns only when
                    // DictionaryCall's lookup reaches SymbolDeetsGot, which calls RerequestData.
                    UnsubscribeTandSData();
                    BlankGrid();
                    DictionaryCall();
                }
            }
        }

        #endregion

        private void venueTabControl1_SelectedVenueChanged(object sender, VenueTabControl.SelectedInstrumentChangedEventArgs e)
        {
            // Choosing a venue tab swaps the whole instrument, which resizes the columns and
            // resubscribes.
            Instrument = e.NewInstrument;
        }

        private bool NonOTCFilter(SymbolSearchResultElement instr)
        {
            // Returns true only for non-OTC results, so those are the only ones kept.
            return instr.IsOTC ? false : true;
        }

        /// <summary>
        /// This function is used to perform the control translations.
        /// It converts the GUI elements to word defined in the Polaris-FrontEnd language file.
        /// As the Polaris-FrontEnd is multi-lingual, texts may be different in a different language.
        /// </summary>
        /// <param name="translator"></param>
        private void PerformTranslations(Translator translator)
        {
            // Runs before SetUpDataSet and SetupTable, which both use these fields as column keys.
            _textColDate = translator.GetWord("TimeAndSales_Date");
            _textColTime = translator.GetWord("TimeAndSales_Time");
            _textColPrice = translator.GetWord("TimeAndSales_Price");
            _textColQty = translator.GetWord("TimeAndSales_Qty");
            _textColType = translator.GetWord("TimeAndSales_Type");
            _textColBid = translator.GetWord("TimeAndSales_Bid");
            _textColAsk = translator.GetWord("TimeAndSales_Ask");
            _textColID = translator.GetWord("TimeAndSales_ID");
            _textColVenue = translator.GetWord("TimeAndSales_Venue");
            _textColCurrency = translator.GetWord("TimeAndSales_Currency");

        }

        /// <summary>
        /// Dispose of the resources (other than memory) used by this control.
        /// </summary>
        /// <param name="disposing">True if it is safe to manipulate other references.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The lookup and the feed are released whatever the value of disposing.
            if (dicEntryRet != null)
            {
                dicEntryRet.Dispose();
            }
            if (timeAndSalesDataFeed != null)
            {
                timeAndSalesDataFeed.Unsubscribe();
                timeAndSalesDataFeed.UpdateEvent -= new Delegates.SingleParamDelegate<ISubscriptionDetails>(timeAndSalesDataFeed_UpdateEvent);
                timeAndSalesDataFeed.Dispose();
            }

            // PluginClosed is raised before base.Dispose, while the control still exists.
            if (PluginClosed != null)
                PluginClosed(this, new System.EventArgs());

            base.Dispose(disposing);
        }

        #region Component Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAndSalesControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.instrumentSearch1 = new L2.CommonControls.TimeSales.InstrumentSearch();
            this.refreshButton = new L2.CommonControls.GraphicsButton();
            this.gridGroupingControl1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.venueTabControl1 = new L2.CommonControls.TimeSales.VenueTabControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.instrumentSearch1);
            this.panel1.Controls.Add(this.refreshButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 28);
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
            this.instrumentSearch1.Size = new System.Drawing.Size(165, 26);
            this.instrumentSearch1.TabIndex = 0;
            this.instrumentSearch1.OnInstrumentChanged += new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.Business.InstrumentDefinitionClass>(this.OnInstrumentChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.AllowKeyboard = true;
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Depressed = ((System.Drawing.Image)(resources.GetObject("refreshButton.Depressed")));
            this.refreshButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.refreshButton.Disabled = null;
            this.refreshButton.DrawDropDownArrow = false;
            this.refreshButton.DrawFocusRectangle = true;
            this.refreshButton.Highlit = ((System.Drawing.Image)(resources.GetObject("refreshButton.Highlit")));
            this.refreshButton.Icon = null;
            this.refreshButton.LabelColor = System.Drawing.Color.Black;
            this.refreshButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.refreshButton.LabelText = "";
            this.refreshButton.Location = new System.Drawing.Point(277, 4);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Normal = ((System.Drawing.Image)(resources.GetObject("refreshButton.Normal")));
            this.refreshButton.Size = new System.Drawing.Size(20, 20);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // gridGroupingControl1
            // 
            this.gridGroupingControl1.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroupingControl1.Location = new System.Drawing.Point(0, 51);
            this.gridGroupingControl1.Name = "gridGroupingControl1";
            this.gridGroupingControl1.Size = new System.Drawing.Size(300, 188);
            this.gridGroupingControl1.TabIndex = 4;
            this.gridGroupingControl1.TableDescriptor.ForceEmptyColumns = true;
            this.gridGroupingControl1.TableDescriptor.ForceEmptyRelations = true;
            this.gridGroupingControl1.TableDescriptor.ForceEmptyVisibleColumns = true;
            this.gridGroupingControl1.Text = "gridGroupingControl1";
            this.gridGroupingControl1.VersionInfo = "6.102.0.34";
            // 
            // venueTabControl1
            // 
            this.venueTabControl1.AllowScrollForTabContent = false;
            this.venueTabControl1.BackColor = System.Drawing.Color.Black;
            this.venueTabControl1.BackgroundLabelText = "";
            this.venueTabControl1.BlankTabName = "&Blank Tab";
            this.venueTabControl1.BorderColor = System.Drawing.Color.Gray;
            this.venueTabControl1.BordersToPaint = L2.CommonControls.BaseControl.EBorders.TOP_AND_LEFT_AND_RIGHT;
            this.venueTabControl1.BorderThickness = ((uint)(1u));
            this.venueTabControl1.DefaultTabName = null;
            this.venueTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.venueTabControl1.DraggingDelay = System.TimeSpan.Parse("00:00:01.5000000");
            this.venueTabControl1.EnableBlankTabItem = false;
            this.venueTabControl1.EnableContextMenu = false;
            this.venueTabControl1.EnableTabRemoval = false;
            this.venueTabControl1.EnableTabRenaming = false;
            this.venueTabControl1.ForeColor = System.Drawing.Color.White;
            this.venueTabControl1.Location = new System.Drawing.Point(0, 28);
            this.venueTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.venueTabControl1.MaxTabs = 15;
            this.venueTabControl1.Name = "venueTabControl1";
            this.venueTabControl1.PanelVisible = false;
            this.venueTabControl1.ReadOnly = false;
            this.venueTabControl1.SelectAppliedInstrument = true;
            this.venueTabControl1.SelectedTabIndex = -1;
            this.venueTabControl1.Size = new System.Drawing.Size(300, 23);
            this.venueTabControl1.SpecificBordersToPaint = ((L2.CommonControls.BaseControl.EBordersSpecific)(((L2.CommonControls.BaseControl.EBordersSpecific.TOP | L2.CommonControls.BaseControl.EBordersSpecific.LEFT)
                        | L2.CommonControls.BaseControl.EBordersSpecific.RIGHT)));
            this.venueTabControl1.TabIndex = 0;
            this.venueTabControl1.SelectedVenueChanged += new System.EventHandler<L2.CommonControls.TimeSales.VenueTabControl.SelectedInstrumentChangedEventArgs>(this.venueTabControl1_SelectedVenueChanged);
            // 
            // TimeAndSalesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.gridGroupingControl1);
            this.Controls.Add(this.venueTabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "TimeAndSalesControl";
            this.Size = new System.Drawing.Size(300, 239);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region IFixableLocationSize Members

        /// <summary>
        /// Explicit implementation that returns the control's own Location.
        /// </summary>
        System.Drawing.Point IL2DotNetLauncherPlugin.Location
        {
            get { return this.Location; }
        }
        #endregion
    }
}
