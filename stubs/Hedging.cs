// Stand-in for the parts of L2.Business.Hedging and L2.GeneralFunctionLibrary that the hedge-from-
// exposure blotter uses, which can't be had: the exposure-hedge gateway's broadcasts of advised
// hedge orders and of their locks and rejects (served from the AdvisedHedge records of the stand-in
// data and from the calls tests make), the scoped reader/writer locks, the local config folder and
// the database helpers, which open the SQLite file through Mono's own Mono.Data.Sqlite provider
// over the machine's libsqlite3.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using L2.StandIn;
using Mono.Data.Sqlite;

namespace L2.Business.Hedging
{
    /// <summary>An advised hedge order, or its lock or reject when LockedOrRejectedBy is set.</summary>
    public class AdvisedHedgeOrderUpdateBroadcastEventArgs : EventArgs
    {
        public string ExposureId { get; set; }
        public string OrderStatus { get; set; }
        public string Symbol { get; set; }
        public int? Side { get; set; }
        public decimal? Size { get; set; }
        public string Price { get; set; }
        public string Account { get; set; }
        public string Currency { get; set; }
        public string OrdType { get; set; }
        public string TimeInForce { get; set; }
        public string AssetClass { get; set; }
        public DateTime SendingTime { get; set; }
        public string LockedOrRejectedBy { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>A new hedge order pending at the gateway.</summary>
    public class PendingNewExposureHedgeOrderEventArgs : EventArgs
    {
    }

    /// <summary>The gateway's answer to a snapshot request of advised hedge trades.</summary>
    public class AdvisedHedgeTradeSnapshotResponseEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The exposure-hedge gateway: broadcasts each advised hedge order, and each lock or reject of
    /// one, to the blotters listening.
    /// </summary>
    public class ExposureHedgeService
    {
        private static readonly ExposureHedgeService _instance = new ExposureHedgeService();

        public static ExposureHedgeService Instance
        {
            get { return _instance; }
        }

        public event EventHandler<AdvisedHedgeOrderUpdateBroadcastEventArgs> AdvisedHedgeOrderUpdate;
        public event EventHandler<AdvisedHedgeOrderUpdateBroadcastEventArgs> AdvisedHedgeOrderLockedOrRejected;

        /// <summary>Broadcasts the advised hedges of the store, each followed by its lock or reject if it has one.</summary>
        public void RequestSnapshot()
        {
            var hedges = StandInData.Document.Root.Element("AdvisedHedges");
            var list = hedges == null ? new XElement[0] : hedges.Elements("AdvisedHedge").ToArray();
            StandInData.Print("Hedging", "request: snapshot of advised hedges");
            StandInData.Print("Hedging", "answer: {0} advised hedges", list.Length);
            foreach (XElement hedge in list)
            {
                string side = StandInData.Attribute(hedge, "side"), size = StandInData.Attribute(hedge, "size");
                var sent = DateTime.Parse(StandInData.Attribute(hedge, "sent"), System.Globalization.CultureInfo.InvariantCulture);
                Broadcast(new AdvisedHedgeOrderUpdateBroadcastEventArgs
                {
                    ExposureId = StandInData.Attribute(hedge, "exposureId"),
                    OrderStatus = StandInData.Attribute(hedge, "status"),
                    Symbol = StandInData.Attribute(hedge, "symbol"),
                    Side = side == null ? (int?)null : int.Parse(side),
                    Size = size == null ? (decimal?)null : decimal.Parse(size, System.Globalization.CultureInfo.InvariantCulture),
                    Price = StandInData.Attribute(hedge, "price"),
                    Account = StandInData.Attribute(hedge, "account"),
                    Currency = StandInData.Attribute(hedge, "currency"),
                    OrdType = StandInData.Attribute(hedge, "ordType"),
                    TimeInForce = StandInData.Attribute(hedge, "timeInForce"),
                    AssetClass = StandInData.Attribute(hedge, "assetClass"),
                    SendingTime = sent
                });
                string by = StandInData.Attribute(hedge, "rejectedBy") ?? StandInData.Attribute(hedge, "lockedBy");
                if (by != null)
                    Broadcast(new AdvisedHedgeOrderUpdateBroadcastEventArgs
                    {
                        ExposureId = StandInData.Attribute(hedge, "exposureId"),
                        OrderStatus = StandInData.Attribute(hedge, "rejectedBy") == null ? "LOCKED" : null,
                        LockedOrRejectedBy = by,
                        Reason = StandInData.Attribute(hedge, "reason"),
                        SendingTime = sent.AddMinutes(1)
                    });
            }
        }

        /// <summary>Sends one broadcast to the listeners: a lock or reject when it names who did it, else an advised order.</summary>
        public void Broadcast(AdvisedHedgeOrderUpdateBroadcastEventArgs e)
        {
            StandInData.Print("Hedging", "broadcast: {0} {1}{2}", e.ExposureId, e.OrderStatus ?? "REJECTED",
                e.LockedOrRejectedBy == null ? " " + e.Symbol + " " + e.Size : " by " + e.LockedOrRejectedBy);
            var handler = e.LockedOrRejectedBy == null ? AdvisedHedgeOrderUpdate : AdvisedHedgeOrderLockedOrRejected;
            if (handler != null) handler(this, e);
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    /// <summary>Holds a reader lock until disposed.</summary>
    public sealed class ScopedReadLock : IDisposable
    {
        private readonly ReaderWriterLock _lock;

        public ScopedReadLock(ReaderWriterLock rwLock)
        {
            _lock = rwLock;
            _lock.AcquireReaderLock(Timeout.Infinite);
        }

        public void Dispose()
        {
            _lock.ReleaseReaderLock();
        }
    }

    /// <summary>Holds the writer lock until disposed.</summary>
    public sealed class ScopedWriteLock : IDisposable
    {
        private readonly ReaderWriterLock _lock;

        public ScopedWriteLock(ReaderWriterLock rwLock)
        {
            _lock = rwLock;
            _lock.AcquireWriterLock(Timeout.Infinite);
        }

        public void Dispose()
        {
            _lock.ReleaseWriterLock();
        }
    }
}

namespace L2.GeneralFunctionLibrary.LocalConfig
{
    /// <summary>The user's local configuration folders.</summary>
    public static class LocalConfigAccess
    {
        public static string ConfigFilesDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My L2Dealer", "Config Files"); }
        }
    }
}

namespace L2.GeneralFunctionLibrary.DatabaseUtils
{
    /// <summary>Opens the local SQLite databases (Mono.Data.Sqlite).</summary>
    public static class DatabaseHelperMethods
    {
        /// <summary>The folder the databases go to instead of the user's own (the data's Config dbLocation), or null.</summary>
        public static string RetrieveDBLocationOverride()
        {
            var config = StandInData.Document.Root.Element("Config");
            return config == null ? null : StandInData.Attribute(config, "dbLocation");
        }

        /// <summary>A connection to the file the connection string names; its Windows separators become this machine's.</summary>
        public static DbConnection GetDbConnection(string connectionString)
        {
            return new SqliteConnection(connectionString.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>An adapter that fills through the select and writes back through commands built from it.</summary>
        public static DbDataAdapter GetDbAdapter(string selectQuery, string connectionString, DataTableMapping mapping)
        {
            var adapter = new SqliteDataAdapter(selectQuery, (SqliteConnection)GetDbConnection(connectionString));
            adapter.TableMappings.Add(mapping);
            new SqliteCommandBuilder(adapter);
            return adapter;
        }
    }
}
