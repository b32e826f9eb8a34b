/*
 * Persists the exposure-hedge dataset in a local database file and loads it back. The constructor
 * creates the three tables when they are absent. Fill and Update then walk the same fixed list of
 * table names, each taking a cached data adapter built on first use from a SELECT over that table
 * and a mapping from database columns to the typed dataset's columns. The connection string is
 * computed once per application domain from an optional location override and from whether a test
 * domain is running. Dispose releases the cached adapters and then notifies the remote
 * configuration service.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Text;
using L2.GeneralFunctionLibrary.DatabaseUtils;
using L2.GeneralFunctionLibrary.LocalConfig;
using L2.GeneralFunctionLibrary.RemoteConfigSystem;
using L2.GeneralFunctionLibrary.Test;

namespace L2.CommonControls.Hedging
{
    public class ExposureHedgeModelDBAdapter : IDisposable
    {
        private const string HEDGING_FROM_EXPOSURE_TABLE = "HedgingFromExposureFields";

        private const string EXPOSUREID_TO_ORDERREF_TABLE = "ExposureId2OrderRef";

        private const string TRADEBOOKID_TO_ORDERREF_TABLE = "TradeboookOrderId2OrderRef";

        private const string TRADEBOOK_ORDER_ID_COLUMN = "TradebookOrderId";

        private const string ORDER_REF_COLUMN = "OrderRef";

        private const string EXPOSURE_ID_COLUMN = "ExposureId";

        /// <summary>
        /// Fixed order used by Fill, Update and DropTables, so in Fill and Update the exposure
        /// fields table is always handled before the two order-reference maps; every name here must
        /// have a case in GetDbTableMapping or the lookup throws.
        /// </summary>
        private static readonly string[] DatasetTables = new[]
            {
                HEDGING_FROM_EXPOSURE_TABLE,
                EXPOSUREID_TO_ORDERREF_TABLE,
                TRADEBOOKID_TO_ORDERREF_TABLE
            };

        /// <summary>
        /// One adapter per table name, filled lazily by GetDbAdapterCached and emptied by Dispose.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, DbDataAdapter> _dbAdapters =
            new System.Collections.Generic.Dictionary<string, DbDataAdapter>();

        /// <summary>
        /// Evaluated once when the type is initialized, so the directory creation in
        /// GetConnectionString and the choice of test or normal file happen before any instance or
        /// DropTables runs, and later changes to the override are not seen.
        /// </summary>
        private static readonly string ConnectionString = GetConnectionString();

        /// <summary>
        /// Sends all three CREATE statements as one semicolon-separated batch on a short-lived
        /// connection. Because each uses IF NOT EXISTS, an existing table keeps its old schema, so
        /// a column added to this text does not reach a database file created earlier.
        /// </summary>
        public ExposureHedgeModelDBAdapter()
        {
            var createTable = new StringBuilder();
            createTable.AppendFormat(@"
CREATE TABLE IF NOT EXISTS {0} (
    ExposureId TEXT PRIMARY KEY,
    Status TEXT,
    LockedBy TEXT,
    Symbol TEXT,
    Side INTEGER,
    Size REAL,
    IndexNum TEXT,
    Account TEXT,
    SizeFilled REAL,
    SizeLeft REAL,
    AvgPrice REAL,
    OrdType TEXT,
    Channel TEXT,
    StopPrice REAL,
    OrderRef TEXT,
    Currency TEXT,
    TargetCompId TEXT,
    Locked INTEGER,
    SenderCompId TEXT,
    SendingTime TEXT,
    TimeInForce TEXT,
    LastTrade INTEGER,
    Client TEXT,
    LastUpdate TEXT,
    UpdateType INTEGER,
    ExecutionReportId TEXT,
    ExecutionType TEXT,
    OrigClientOrderId TEXT,
    UpdatePriority INTEGER
);
", HEDGING_FROM_EXPOSURE_TABLE);
            createTable.Append(";");
            // The map tables key on the id column, so each exposure id or tradebook order id holds
            // at most one order reference, and OrderRef may not be null.
            createTable.AppendFormat(
                "CREATE TABLE IF NOT EXISTS {0} ({1} TEXT PRIMARY KEY, {2} TEXT NOT NULL, UNIQUE({1},{2}))",
                EXPOSUREID_TO_ORDERREF_TABLE,
                EXPOSURE_ID_COLUMN,
                ORDER_REF_COLUMN);
            createTable.Append(";");
            createTable.AppendFormat(
                "CREATE TABLE  IF NOT EXISTS {0} ({1} TEXT PRIMARY KEY, {2} TEXT NOT NULL, UNIQUE({1},{2}))",
                TRADEBOOKID_TO_ORDERREF_TABLE,
                TRADEBOOK_ORDER_ID_COLUMN,
                ORDER_REF_COLUMN);

            // The using block disposes the connection when the block ends, even if ExecuteNonQuery
            // throws.
            using(var connection = GetOpenConnection())
            {
                var command = connection.CreateCommand();
                command.CommandText = createTable.ToString();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps a database table name to its DataTableMapping by building a throwaway typed
        /// DataTable only to read its table and column names; any name outside the three constants
        /// throws ArgumentException.
        /// </summary>
        private static DataTableMapping GetDbTableMapping(string tableName)
        {
            switch (tableName)
            {
                case HEDGING_FROM_EXPOSURE_TABLE:
                    return GetDbTableMapping(new HedgingFromExposureDataSet.HedgingFromExposureFieldsDataTable());
                case EXPOSUREID_TO_ORDERREF_TABLE:
                    return GetDbTableMapping(new HedgingFromExposureDataSet.ExposureId2OrderRefDataTable());
                case TRADEBOOKID_TO_ORDERREF_TABLE:
                    return GetDbTableMapping(new HedgingFromExposureDataSet.TradebookOrderId2OrderRefDataTable());
                default:
                    throw new ArgumentException("Invalid table name: " + tableName);
            }
        }

        /// <summary>
        /// Each DataColumnMapping pairs a database column name (first argument) with the dataset
        /// column name, and the DataTableMapping ties the database table name to the typed table's
        /// TableName, so Fill and Update can pass the database table name and still reach the right
        /// dataset table.
        /// </summary>
        private static DataTableMapping GetDbTableMapping(
            HedgingFromExposureDataSet.TradebookOrderId2OrderRefDataTable tab)
        {
            var columnMappings = new[]
                                     {
                                         new DataColumnMapping(
                                             TRADEBOOK_ORDER_ID_COLUMN,
                                             tab.TradebookOrderIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             ORDER_REF_COLUMN,
                                             tab.OrderRefColumn.ColumnName)
                                     };

            var mapping = new DataTableMapping(TRADEBOOKID_TO_ORDERREF_TABLE, tab.TableName, columnMappings);
            return mapping;
        }

        private static DataTableMapping GetDbTableMapping(HedgingFromExposureDataSet.ExposureId2OrderRefDataTable tab)
        {
            var columnMappings = new[]
                                     {
                                         new DataColumnMapping(
                                             EXPOSURE_ID_COLUMN,
                                             tab.ExposureIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             ORDER_REF_COLUMN,
                                             tab.OrderRefColumn.ColumnName)
                                     };

            var mapping = new DataTableMapping(EXPOSUREID_TO_ORDERREF_TABLE, tab.TableName, columnMappings);
            return mapping;
        }

        /// <summary>
        /// Lists the exposure fields column by column; this list has to be kept in step with both
        /// the CREATE statement in the constructor and the typed table, since a column added in one
        /// place needs a matching entry here.
        /// </summary>
        private static DataTableMapping GetDbTableMapping(HedgingFromExposureDataSet.HedgingFromExposureFieldsDataTable tab)
        {
            var columnMappings = new[]
                                     {
                                         new DataColumnMapping(
                                             EXPOSURE_ID_COLUMN,
                                             tab.ExposureIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Status",
                                             tab.StatusColumn.ColumnName),
                                         new DataColumnMapping(
                                             "LockedBy",
                                             tab.LockedByColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Symbol",
                                             tab.SymbolColumn.ColumnName),
                                         new DataColumnMapping("Side", tab.SideColumn.ColumnName),
                                         new DataColumnMapping("Size", tab.SizeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "IndexNum",
                                             tab.IndexNumColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Account",
                                             tab.AccountColumn.ColumnName),
                                         new DataColumnMapping(
                                             "SizeFilled",
                                             tab.SizeFilledColumn.ColumnName),
                                         new DataColumnMapping(
                                             "SizeLeft",
                                             tab.SizeLeftColumn.ColumnName),
                                         new DataColumnMapping(
                                             "AvgPrice",
                                             tab.AvgPriceColumn.ColumnName),
                                         new DataColumnMapping(
                                             "OrdType",
                                             tab.OrdTypeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Channel",
                                             tab.ChannelColumn.ColumnName),
                                         new DataColumnMapping(
                                             "StopPrice",
                                             tab.StopPriceColumn.ColumnName),
                                         new DataColumnMapping(
                                             ORDER_REF_COLUMN,
                                             tab.OrderRefColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Currency",
                                             tab.CurrencyColumn.ColumnName),
                                         new DataColumnMapping(
                                             "TargetCompId",
                                             tab.TargetCompIdColumn.ColumnName),
                                         new DataColumnMapping("Locked", tab.LockedColumn.ColumnName),
                                         new DataColumnMapping(
                                             "SenderCompId",
                                             tab.SenderCompIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             "SendingTime",
                                             tab.SendingTimeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "TimeInForce",
                                             tab.TimeInForceColumn.ColumnName),
                                         new DataColumnMapping(
                                             "LastTrade",
                                             tab.LastTradeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "Client",
                                             tab.ClientColumn.ColumnName),
                                         new DataColumnMapping(
                                             "LastUpdate",
                                             tab.LastUpdateColumn.ColumnName),
                                         new DataColumnMapping(
                                             "UpdateType",
                                             tab.UpdateTypeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "ExecutionReportId",
                                             tab.ExecutionReportIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             "ExecutionType",
                                             tab.ExecutionTypeColumn.ColumnName),
                                         new DataColumnMapping(
                                             "OrigClientOrderId",
                                             tab.OrigClientOrderIdColumn.ColumnName),
                                         new DataColumnMapping(
                                             "UpdatePriority",
                                             tab.UpdatePriorityColumn.ColumnName)
                                     };

            var mapping = new DataTableMapping(HEDGING_FROM_EXPOSURE_TABLE, tab.TableName, columnMappings);
            return mapping;
        }

        /// <summary>
        /// Returns an opened connection that the caller owns and must dispose; every use in this
        /// class wraps it in a using block.
        /// </summary>
        private static DbConnection GetOpenConnection()
        {
            var conn = DatabaseHelperMethods.GetDbConnection(ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Builds the adapter for a table on first request and returns the same instance
        /// afterwards. The table name goes straight into the SELECT text, and the only callers pass
        /// names from DatasetTables.
        /// </summary>
        private DbDataAdapter GetDbAdapterCached(string table)
        {
            DbDataAdapter adap;

            if (!_dbAdapters.TryGetValue(table, out adap))
            {
                var selectQueryString = string.Format("SELECT * FROM {0}", table);

                var mapping = GetDbTableMapping(table);

                adap = DatabaseHelperMethods.GetDbAdapter(
                    selectQueryString,
                    ConnectionString,
                    mapping);

                _dbAdapters.Add(table, adap);
            }

            return adap;
        }

        /// <summary>
        /// Static, so it works without an instance and leaves the adapters cached by existing
        /// instances untouched; only the constructor recreates the tables.
        /// </summary>
        public static void DropTables()
        {
            var dropTable = new StringBuilder();

            string separator = "";
            // The separator starts empty and becomes a semicolon after the first table, giving
            // three statements joined by two semicolons with none leading or trailing.
            foreach (var table in DatasetTables)
            {
                dropTable.Append(separator);
                dropTable.AppendFormat("DROP TABLE IF EXISTS {0}", table);

                separator = ";";
            }

            using (var connection = GetOpenConnection())
            {
                var command = connection.CreateCommand();
                command.CommandText = dropTable.ToString();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the local config folder when no override is returned; otherwise it appends the
        /// fixed sub-path to the override by plain concatenation, with no separator inserted. The
        /// directory is created if missing, and the file name begins with a backslash so it joins
        /// onto the directory.
        /// </summary>
        private static string GetConnectionString()
        {
            var dBLocationOverride = DatabaseHelperMethods.RetrieveDBLocationOverride();
            var dbDir = string.IsNullOrEmpty(dBLocationOverride)
                                      ? LocalConfigAccess.ConfigFilesDir
                                      : dBLocationOverride + @"My L2Dealer\Config Files";

            if (!Directory.Exists(dbDir))
            {
                Directory.CreateDirectory(dbDir);
            }

            // A test application domain gets its own file, so tests work on a different database
            // file from the normal one.
            var strFileName = SUTReflector.IsTestAppDomain ? @"\ExposureHedge_Test.s3db" : @"\ExposureHedge.s3db";

            var connString = @"Data Source=" + dbDir + strFileName;

            return connString;
        }

        /// <summary>
        /// Loads every table into the dataset and returns the row counts the adapters report,
        /// summed across the three tables in DatasetTables order; for example 5 exposure rows, 3
        /// exposure maps and 2 tradebook maps give 10.
        /// </summary>
        public int Fill(HedgingFromExposureDataSet dataSet)
        {
            var retVal = 0;

            using (GetOpenConnection())
            {
                foreach (var table in DatasetTables)
                {
                    var adap = GetDbAdapterCached(table);

                    retVal += adap.Fill(dataSet, table);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes pending changes of each table back through its adapter and returns the summed
        /// counts the adapters report; tables go in DatasetTables order, so the exposure fields are
        /// written before either map table.
        /// </summary>
        public int Update(HedgingFromExposureDataSet dataSet)
        {
            var retVal = 0;

            using (GetOpenConnection())
            {
                foreach (var table in DatasetTables)
                {
                    var adap = GetDbAdapterCached(table);

                    retVal += adap.Update(dataSet, table);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Disposes each cached adapter, empties the cache and then calls SetExposureHedge on the
        /// remote configuration service. When no adapter was ever created, or an earlier Dispose
        /// already cleared the cache, it returns at once and that call is skipped.
        /// </summary>
        public void Dispose()
        {
            if (_dbAdapters.Count <= 0)
            {
                return;
            }

            foreach (var dbAdapter in _dbAdapters.Values)
            {
                dbAdapter.Dispose();
            }

            _dbAdapters.Clear();
            RemoteConfigService.Instance.SetExposureHedge();
        }
    }
}
