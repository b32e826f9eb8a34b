/*
 * Holds hedge orders in an in-memory DataSet of three tables, each built on KeyedDataTable so that
 * its first column is a string primary key. The order table keeps one typed row per exposure id,
 * with string, int, double, bool, DateTime and decimal fields. Each of the two map tables pairs a
 * key (an exposure id or a trade book order id) with an order reference. Callers make an order row
 * with NewHedgingFromExposureFieldsRow, fill it in, then add it, and they look rows up by key with
 * the Find methods. Each table overrides GetRowType and NewRowFromBuilder, so every row it makes,
 * finds or enumerates is its own typed row class.
 */
using System;
using System.Collections;
using System.Data;

namespace L2.CommonControls.Hedging
{
    /// <summary>
    /// The hedge orders advised from client exposure, one row per ExposureId, and the maps from the
    /// exposure id and from the trade book order id to the order reference.
    /// </summary>
    public class HedgingFromExposureDataSet : DataSet
    {
        /// <summary>
        /// Registers the three tables under the names that the typed properties below look up. If a
        /// table is renamed in its constructor but not in its property, that property returns null,
        /// because the lookup by name finds nothing.
        /// </summary>
        public HedgingFromExposureDataSet()
        {
            DataSetName = "HedgingFromExposureDataSet";
            Tables.Add(new HedgingFromExposureFieldsDataTable());
            Tables.Add(new ExposureId2OrderRefDataTable());
            Tables.Add(new TradebookOrderId2OrderRefDataTable());
        }

        /// <summary>
        /// Looks the table up by name on each call and casts it. The name must match the one that
        /// the table's constructor passes to KeyedDataTable.
        /// </summary>
        public HedgingFromExposureFieldsDataTable HedgingFromExposureFields { get { return (HedgingFromExposureFieldsDataTable)Tables["HedgingFromExposureFields"]; } }
        public ExposureId2OrderRefDataTable ExposureId2OrderRef { get { return (ExposureId2OrderRefDataTable)Tables["ExposureId2OrderRef"]; } }
        public TradebookOrderId2OrderRefDataTable TradebookOrderId2OrderRef { get { return (TradebookOrderId2OrderRefDataTable)Tables["TradebookOrderId2OrderRef"]; } }

        /// <summary>
        /// A table keyed by its first column, whose rows are enumerated as typed rows.
        /// </summary>
        public abstract class KeyedDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Builds the columns in order: the key column first, made the single-column primary
            /// key, then one string column for each name in textColumns. Because the key is the
            /// primary key, DataTable makes it unique and refuses nulls in it, so adding a row
            /// whose key repeats an existing one throws. The positional Rows.Add calls in the
            /// subclasses depend on this column order.
            /// </summary>
            protected KeyedDataTable(string tableName, string keyColumn, params string[] textColumns) : base(tableName)
            {
                // Columns.Add returns the new column, so the key column is created and made the
                // primary key in one step. The Rows.Find calls in the subclasses need this primary
                // key.
                PrimaryKey = new[] { Columns.Add(keyColumn, typeof(string)) };
                foreach (string column in textColumns)
                {
                    Columns.Add(column, typeof(string));
                }
            }

            /// <summary>
            /// Yields the rows of Rows. Each subclass builds its rows through NewRowFromBuilder, so
            /// a foreach over the table can cast each item to that table's row class.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }
        }

        #region HedgingFromExposureFields

        /// <summary>
        /// Keeps at most one hedge order per ExposureId. Adding a second row with the same id
        /// throws ConstraintException.
        /// </summary>
        public class HedgingFromExposureFieldsDataTable : KeyedDataTable
        {
            /// <summary>
            /// Adds the key and string columns through the base constructor, then the typed
            /// columns. A newly made row holds DBNull in every column that has no default value,
            /// which is why the row class has Is...Null tests.
            /// </summary>
            public HedgingFromExposureFieldsDataTable()
                : base("HedgingFromExposureFields", "ExposureId", "Status", "LockedBy", "Symbol", "Account", "OrdType", "Channel", "OrderRef",
                       "Currency", "TargetCompId", "SenderCompId", "TimeInForce", "Client", "ExecutionReportId", "ExecutionType",
                       "OrigClientOrderId", "Price", "Reason", "ExposureBar", "RejectReason", "AssetClass")
            {
                // The int columns must exist before the default value below is set.
                // UpdatePriorityColumn looks the column up by name, so it would return null if
                // that line ran before this one.
                foreach (string column in new[] { "Side", "IndexNum", "UpdateType", "UpdatePriority" }) Columns.Add(column, typeof(int));
                foreach (string column in new[] { "SizeFilled", "SizeLeft", "AvgPrice", "StopPrice" }) Columns.Add(column, typeof(double));
                foreach (string column in new[] { "Locked", "LastTrade" }) Columns.Add(column, typeof(bool));
                foreach (string column in new[] { "SendingTime", "LastUpdate" }) Columns.Add(column, typeof(DateTime));
                // Size is the only decimal column; the other amounts (SizeFilled, SizeLeft,
                // AvgPrice and StopPrice) are double. The row's Size property casts to decimal to
                // match.
                Columns.Add("Size", typeof(decimal));
                // A new row starts at the lowest priority, so any update may fill it.
                UpdatePriorityColumn.DefaultValue = (int)ExposureHedgeUpdatePriority.Unknown;
            }

            /// <summary>
            /// Each accessor looks its column up by name on every call. Columns returns null for a
            /// name it does not hold.
            /// </summary>
            public DataColumn ExposureIdColumn { get { return Columns["ExposureId"]; } }
            public DataColumn StatusColumn { get { return Columns["Status"]; } }
            public DataColumn LockedByColumn { get { return Columns["LockedBy"]; } }
            public DataColumn SymbolColumn { get { return Columns["Symbol"]; } }
            public DataColumn SideColumn { get { return Columns["Side"]; } }
            public DataColumn SizeColumn { get { return Columns["Size"]; } }
            public DataColumn IndexNumColumn { get { return Columns["IndexNum"]; } }
            public DataColumn AccountColumn { get { return Columns["Account"]; } }
            public DataColumn SizeFilledColumn { get { return Columns["SizeFilled"]; } }
            public DataColumn SizeLeftColumn { get { return Columns["SizeLeft"]; } }
            public DataColumn AvgPriceColumn { get { return Columns["AvgPrice"]; } }
            public DataColumn OrdTypeColumn { get { return Columns["OrdType"]; } }
            public DataColumn ChannelColumn { get { return Columns["Channel"]; } }
            public DataColumn StopPriceColumn { get { return Columns["StopPrice"]; } }
            public DataColumn OrderRefColumn { get { return Columns["OrderRef"]; } }
            public DataColumn CurrencyColumn { get { return Columns["Currency"]; } }
            public DataColumn TargetCompIdColumn { get { return Columns["TargetCompId"]; } }
            public DataColumn LockedColumn { get { return Columns["Locked"]; } }
            public DataColumn SenderCompIdColumn { get { return Columns["SenderCompId"]; } }
            public DataColumn SendingTimeColumn { get { return Columns["SendingTime"]; } }
            public DataColumn TimeInForceColumn { get { return Columns["TimeInForce"]; } }
            public DataColumn LastTradeColumn { get { return Columns["LastTrade"]; } }
            public DataColumn ClientColumn { get { return Columns["Client"]; } }
            public DataColumn LastUpdateColumn { get { return Columns["LastUpdate"]; } }
            public DataColumn UpdateTypeColumn { get { return Columns["UpdateType"]; } }
            public DataColumn ExecutionReportIdColumn { get { return Columns["ExecutionReportId"]; } }
            public DataColumn ExecutionTypeColumn { get { return Columns["ExecutionType"]; } }
            public DataColumn OrigClientOrderIdColumn { get { return Columns["OrigClientOrderId"]; } }
            public DataColumn UpdatePriorityColumn { get { return Columns["UpdatePriority"]; } }
            public DataColumn AssetClassColumn { get { return Columns["AssetClass"]; } }

            /// <summary>
            /// Searches by the primary key and returns null when no row has this exposure id.
            /// </summary>
            public HedgingFromExposureFieldsRow FindByExposureId(string exposureId)
            {
                return (HedgingFromExposureFieldsRow)Rows.Find(exposureId);
            }

            /// <summary>
            /// Returns a detached typed row: UpdatePriority holds its default value and the other
            /// columns hold DBNull. The row is not in the table until it is passed to
            /// AddHedgingFromExposureFieldsRow, and its ExposureId must be set before then.
            /// </summary>
            public HedgingFromExposureFieldsRow NewHedgingFromExposureFieldsRow()
            {
                return (HedgingFromExposureFieldsRow)NewRow();
            }

            public void AddHedgingFromExposureFieldsRow(HedgingFromExposureFieldsRow row)
            {
                // Throws ConstraintException if the row's ExposureId repeats that of a row already
                // in the table, because the key column is the primary key.
                Rows.Add(row);
            }

            /// <summary>
            /// Tells DataTable which row class to use when it makes arrays of rows. It must name
            /// the same class that NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(HedgingFromExposureFieldsRow);
            }

            /// <summary>
            /// Both NewRow and Rows.Add with values call this method. So every row of this table is
            /// a HedgingFromExposureFieldsRow, and the casts in FindByExposureId and
            /// NewHedgingFromExposureFieldsRow succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HedgingFromExposureFieldsRow(builder);
            }
        }

        /// <summary>
        /// One hedge order; reading a field that holds no value throws, so callers test Is...Null first.
        /// </summary>
        public class HedgingFromExposureFieldsRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so rows are made only through the table's
            /// NewRowFromBuilder, which supplies the builder.
            /// </summary>
            internal HedgingFromExposureFieldsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the stored object to the column's type, so reading a column that
            /// holds DBNull throws InvalidCastException. Each setter writes through the DataRow
            /// indexer. For ExposureId, the indexer also enforces the table's primary key, so
            /// changing an attached row to an id already in use throws.
            /// </summary>
            public string ExposureId { get { return (string)this["ExposureId"]; } set { this["ExposureId"] = value; } }
            public string Status { get { return (string)this["Status"]; } set { this["Status"] = value; } }
            public string LockedBy { get { return (string)this["LockedBy"]; } set { this["LockedBy"] = value; } }
            public string Symbol { get { return (string)this["Symbol"]; } set { this["Symbol"] = value; } }
            public int Side { get { return (int)this["Side"]; } set { this["Side"] = value; } }
            public decimal Size { get { return (decimal)this["Size"]; } set { this["Size"] = value; } }
            public int IndexNum { get { return (int)this["IndexNum"]; } set { this["IndexNum"] = value; } }
            public string Account { get { return (string)this["Account"]; } set { this["Account"] = value; } }
            public double SizeFilled { get { return (double)this["SizeFilled"]; } set { this["SizeFilled"] = value; } }
            public double SizeLeft { get { return (double)this["SizeLeft"]; } set { this["SizeLeft"] = value; } }
            public double AvgPrice { get { return (double)this["AvgPrice"]; } set { this["AvgPrice"] = value; } }
            public string OrdType { get { return (string)this["OrdType"]; } set { this["OrdType"] = value; } }
            public string Channel { get { return (string)this["Channel"]; } set { this["Channel"] = value; } }
            public double StopPrice { get { return (double)this["StopPrice"]; } set { this["StopPrice"] = value; } }
            public string OrderRef { get { return (string)this["OrderRef"]; } set { this["OrderRef"] = value; } }
            public string Currency { get { return (string)this["Currency"]; } set { this["Currency"] = value; } }
            public string TargetCompId { get { return (string)this["TargetCompId"]; } set { this["TargetCompId"] = value; } }
            public bool Locked { get { return (bool)this["Locked"]; } set { this["Locked"] = value; } }
            public string SenderCompId { get { return (string)this["SenderCompId"]; } set { this["SenderCompId"] = value; } }
            public DateTime SendingTime { get { return (DateTime)this["SendingTime"]; } set { this["SendingTime"] = value; } }
            public string TimeInForce { get { return (string)this["TimeInForce"]; } set { this["TimeInForce"] = value; } }
            public bool LastTrade { get { return (bool)this["LastTrade"]; } set { this["LastTrade"] = value; } }
            public string Client { get { return (string)this["Client"]; } set { this["Client"] = value; } }
            public DateTime LastUpdate { get { return (DateTime)this["LastUpdate"]; } set { this["LastUpdate"] = value; } }
            public int UpdateType { get { return (int)this["UpdateType"]; } set { this["UpdateType"] = value; } }
            public string ExecutionReportId { get { return (string)this["ExecutionReportId"]; } set { this["ExecutionReportId"] = value; } }
            public string ExecutionType { get { return (string)this["ExecutionType"]; } set { this["ExecutionType"] = value; } }
            public string OrigClientOrderId { get { return (string)this["OrigClientOrderId"]; } set { this["OrigClientOrderId"] = value; } }
            public int UpdatePriority { get { return (int)this["UpdatePriority"]; } set { this["UpdatePriority"] = value; } }
            /// <summary>
            /// Price is kept as a string, unlike the double columns AvgPrice and StopPrice.
            /// </summary>
            public string Price { get { return (string)this["Price"]; } set { this["Price"] = value; } }
            public string Reason { get { return (string)this["Reason"]; } set { this["Reason"] = value; } }
            public string ExposureBar { get { return (string)this["ExposureBar"]; } set { this["ExposureBar"] = value; } }
            public string RejectReason { get { return (string)this["RejectReason"]; } set { this["RejectReason"] = value; } }
            public string AssetClass { get { return (string)this["AssetClass"]; } set { this["AssetClass"] = value; } }

            /// <summary>
            /// Each Is...Null test reads the column without casting it. It is the way to check a
            /// field before calling its getter, which throws on DBNull.
            /// </summary>
            public bool IsStatusNull() { return IsNull("Status"); }
            public bool IsLockedByNull() { return IsNull("LockedBy"); }
            public bool IsSymbolNull() { return IsNull("Symbol"); }
            public bool IsSideNull() { return IsNull("Side"); }
            public bool IsSizeNull() { return IsNull("Size"); }
            public bool IsIndexNumNull() { return IsNull("IndexNum"); }
            public bool IsAccountNull() { return IsNull("Account"); }
            public bool IsSizeFilledNull() { return IsNull("SizeFilled"); }
            public bool IsSizeLeftNull() { return IsNull("SizeLeft"); }
            public bool IsAvgPriceNull() { return IsNull("AvgPrice"); }
            public bool IsOrdTypeNull() { return IsNull("OrdType"); }
            public bool IsChannelNull() { return IsNull("Channel"); }
            public bool IsStopPriceNull() { return IsNull("StopPrice"); }
            public bool IsOrderRefNull() { return IsNull("OrderRef"); }
            public bool IsCurrencyNull() { return IsNull("Currency"); }
            public bool IsTargetCompIdNull() { return IsNull("TargetCompId"); }
            public bool IsLockedNull() { return IsNull("Locked"); }
            public bool IsSenderCompIdNull() { return IsNull("SenderCompId"); }
            public bool IsSendingTimeNull() { return IsNull("SendingTime"); }
            public bool IsTimeInForceNull() { return IsNull("TimeInForce"); }
            public bool IsLastTradeNull() { return IsNull("LastTrade"); }
            public bool IsClientNull() { return IsNull("Client"); }
            public bool IsLastUpdateNull() { return IsNull("LastUpdate"); }
            public bool IsUpdateTypeNull() { return IsNull("UpdateType"); }
            public bool IsExecutionReportIdNull() { return IsNull("ExecutionReportId"); }
            public bool IsExecutionTypeNull() { return IsNull("ExecutionType"); }
            public bool IsOrigClientOrderIdNull() { return IsNull("OrigClientOrderId"); }
            public bool IsUpdatePriorityNull() { return IsNull("UpdatePriority"); }
            public bool IsPriceNull() { return IsNull("Price"); }
            public bool IsExposureBarNull() { return IsNull("ExposureBar"); }
            public bool IsRejectReasonNull() { return IsNull("RejectReason"); }

            /// <summary>
            /// Each Set...Null writes DBNull, after which that field's getter throws until a value
            /// is set again. ExposureId cannot be cleared this way, since its primary key refuses
            /// nulls.
            /// </summary>
            public void SetStatusNull() { this["Status"] = DBNull.Value; }
            public void SetLockedByNull() { this["LockedBy"] = DBNull.Value; }
            public void SetSymbolNull() { this["Symbol"] = DBNull.Value; }
            public void SetSideNull() { this["Side"] = DBNull.Value; }
            public void SetSizeNull() { this["Size"] = DBNull.Value; }
            public void SetIndexNumNull() { this["IndexNum"] = DBNull.Value; }
            public void SetAccountNull() { this["Account"] = DBNull.Value; }
            public void SetSizeFilledNull() { this["SizeFilled"] = DBNull.Value; }
            public void SetSizeLeftNull() { this["SizeLeft"] = DBNull.Value; }
            public void SetAvgPriceNull() { this["AvgPrice"] = DBNull.Value; }
            public void SetOrdTypeNull() { this["OrdType"] = DBNull.Value; }
            public void SetChannelNull() { this["Channel"] = DBNull.Value; }
            public void SetStopPriceNull() { this["StopPrice"] = DBNull.Value; }
            public void SetOrderRefNull() { this["OrderRef"] = DBNull.Value; }
            public void SetCurrencyNull() { this["Currency"] = DBNull.Value; }
            public void SetTargetCompIdNull() { this["TargetCompId"] = DBNull.Value; }
            public void SetLockedNull() { this["Locked"] = DBNull.Value; }
            public void SetSenderCompIdNull() { this["SenderCompId"] = DBNull.Value; }
            public void SetSendingTimeNull() { this["SendingTime"] = DBNull.Value; }
            public void SetTimeInForceNull() { this["TimeInForce"] = DBNull.Value; }
            public void SetLastTradeNull() { this["LastTrade"] = DBNull.Value; }
            public void SetClientNull() { this["Client"] = DBNull.Value; }
            public void SetLastUpdateNull() { this["LastUpdate"] = DBNull.Value; }
            public void SetUpdateTypeNull() { this["UpdateType"] = DBNull.Value; }
            public void SetExecutionReportIdNull() { this["ExecutionReportId"] = DBNull.Value; }
            public void SetExecutionTypeNull() { this["ExecutionType"] = DBNull.Value; }
            public void SetOrigClientOrderIdNull() { this["OrigClientOrderId"] = DBNull.Value; }
            public void SetPriceNull() { this["Price"] = DBNull.Value; }
            public void SetReasonNull() { this["Reason"] = DBNull.Value; }
            public void SetExposureBarNull() { this["ExposureBar"] = DBNull.Value; }
            public void SetRejectReasonNull() { this["RejectReason"] = DBNull.Value; }
        }

        #endregion

        #region ExposureId2OrderRef

        /// <summary>
        /// Maps each exposure id to one order reference. The primary key allows only one row for
        /// each exposure id.
        /// </summary>
        public class ExposureId2OrderRefDataTable : KeyedDataTable
        {
            public ExposureId2OrderRefDataTable() : base("ExposureId2OrderRef", "ExposureId", "OrderRef")
            {
            }

            public DataColumn ExposureIdColumn { get { return Columns["ExposureId"]; } }
            public DataColumn OrderRefColumn { get { return Columns["OrderRef"]; } }

            /// <summary>
            /// Returns null when the exposure id has no mapping.
            /// </summary>
            public ExposureId2OrderRefRow FindByExposureId(string exposureId)
            {
                return (ExposureId2OrderRefRow)Rows.Find(exposureId);
            }

            /// <summary>
            /// Passes the values in column order, key first, as KeyedDataTable created the columns.
            /// An exposure id that is already mapped makes this throw ConstraintException.
            /// </summary>
            public void AddExposureId2OrderRefRow(string exposureId, string orderRef)
            {
                Rows.Add(exposureId, orderRef);
            }

            /// <summary>
            /// Must name the class that NewRowFromBuilder creates, so that the cast in
            /// FindByExposureId succeeds.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ExposureId2OrderRefRow);
            }

            /// <summary>
            /// Rows.Add with values creates its row through this method, so
            /// AddExposureId2OrderRefRow also produces an ExposureId2OrderRefRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ExposureId2OrderRefRow(builder);
            }
        }

        /// <summary>
        /// Exposes the pair through getters only; the values come from AddExposureId2OrderRefRow. A
        /// getter throws InvalidCastException if its column holds DBNull.
        /// </summary>
        public class ExposureId2OrderRefRow : DataRow
        {
            internal ExposureId2OrderRefRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ExposureId { get { return (string)this["ExposureId"]; } }
            public string OrderRef { get { return (string)this["OrderRef"]; } }
        }

        #endregion

        #region TradebookOrderId2OrderRef

        /// <summary>
        /// Maps each trade book order id to one order reference, keyed by the trade book order id.
        /// </summary>
        public class TradebookOrderId2OrderRefDataTable : KeyedDataTable
        {
            public TradebookOrderId2OrderRefDataTable() : base("TradebookOrderId2OrderRef", "TradebookOrderId", "OrderRef")
            {
            }

            public DataColumn TradebookOrderIdColumn { get { return Columns["TradebookOrderId"]; } }
            public DataColumn OrderRefColumn { get { return Columns["OrderRef"]; } }

            /// <summary>
            /// Searches by the primary key and returns null when the trade book order id has no
            /// mapping.
            /// </summary>
            public TradebookOrderId2OrderRefRow FindByTradebookOrderId(string tradebookOrderId)
            {
                return (TradebookOrderId2OrderRefRow)Rows.Find(tradebookOrderId);
            }

            /// <summary>
            /// Passes the key first and then the order reference, matching the column order. A
            /// trade book order id that is already mapped makes this throw ConstraintException.
            /// </summary>
            public void AddTradebookOrderId2OrderRefRow(string tradebookOrderId, string orderRef)
            {
                Rows.Add(tradebookOrderId, orderRef);
            }

            protected override Type GetRowType()
            {
                return typeof(TradebookOrderId2OrderRefRow);
            }

            /// <summary>
            /// Rows.Add with values creates its row through this method, so the cast in
            /// FindByTradebookOrderId succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TradebookOrderId2OrderRefRow(builder);
            }
        }

        /// <summary>
        /// Exposes only the order reference. The key is read through the table's
        /// TradebookOrderIdColumn or the row indexer.
        /// </summary>
        public class TradebookOrderId2OrderRefRow : DataRow
        {
            internal TradebookOrderId2OrderRefRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casts to string, so it throws InvalidCastException if OrderRef holds DBNull.
            /// </summary>
            public string OrderRef { get { return (string)this["OrderRef"]; } }
        }

        #endregion
    }
}
