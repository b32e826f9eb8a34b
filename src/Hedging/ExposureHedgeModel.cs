/*
 * Keeps hedge rows in a typed data set keyed by exposure id and exposes them through two views:
 * PENDING rows on top, newest sending time first, and all other statuses below, newest last update
 * first. Writers pass ExposureHedgeDataRowUpdate objects, which are marshalled onto the view's
 * control thread and merged under a write lock. A merge is applied only when its priority is at
 * least the stored one. Readers take a read lock and get rows back as update objects or as typed
 * column values. Delete or reject notices become a gateway-priority status update through
 * DoDelete. A notice for a row not yet present is parked and replayed after the next add or update
 * for that exposure id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using L2.Business.Hedging;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.Hedging
{
    public class ExposureHedgeModel : IDisposable, IExposureHedgeModel
    {
        private static readonly Logger Logger = new Logger(typeof(ExposureHedgeModel));

        /// <summary>
        /// Besides the main hedge table, the set holds the TradebookOrderId2OrderRef and
        /// ExposureId2OrderRef mapping tables used by the id lookups below.
        /// </summary>
        private readonly HedgingFromExposureDataSet _dataSet = new HedgingFromExposureDataSet();
        /// <summary>
        /// One lock guards the hedge table for all reads and writes in this class; GetRowData takes
        /// the reader lock twice in a row on one thread, which ReaderWriterLock allows.
        /// </summary>
        private readonly ReaderWriterLock _dataTableRwLock = new ReaderWriterLock();
        private readonly DataView _bottomDataView;
        private readonly DataView _topDataView;
        private readonly ExposureHedgeView _view;

        /// <summary>
        /// Parked delete notices, keyed by exposure id and holding at most one per id, use their
        /// own padlock rather than the table lock so they can be checked after the write lock is
        /// released.
        /// </summary>
        private object _attemptedDeleteListPadlock = new object();
        private Dictionary<string, AdvisedHedgeOrderUpdateBroadcastEventArgs> _attemptedDeleteMessages =
            new Dictionary<string, AdvisedHedgeOrderUpdateBroadcastEventArgs>();

        /// <summary>
        /// Throws ArgumentNullException for a null view, because every write is marshalled through
        /// it.
        /// </summary>
        public ExposureHedgeModel(ExposureHedgeView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            _view = view;

            _topDataView = new DataView(_dataSet.HedgingFromExposureFields);
            // The top view shows only rows whose status equals PENDING, newest sending time first.
            _topDataView.RowFilter = string.Format("{0} = '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            _topDataView.Sort = string.Format("{0} DESC", _dataSet.HedgingFromExposureFields.SendingTimeColumn.ColumnName);

            _bottomDataView = new DataView(_dataSet.HedgingFromExposureFields);
            // The bottom view shows the complementary statuses, most recently updated first; a row
            // moves between the views as soon as its Status changes.
            _bottomDataView.RowFilter = string.Format("{0} <> '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            _bottomDataView.Sort = string.Format("{0} DESC", _dataSet.HedgingFromExposureFields.LastUpdateColumn.ColumnName);
        }

        /// <summary>
        /// Returns false for rows that are Detached or Deleted. Deleted rows stay in the table
        /// after DeleteDataRowCore, so views and callers need this check.
        /// </summary>
        public bool IsRowIncluded(DataRowView rowView)
        {
            using (this.AcquireReadLock())
            {
                DataRow dataRow = rowView.Row;
                DataRowState state = dataRow.RowState;

                var rowDeleted = ((state & DataRowState.Detached) == DataRowState.Detached) ||
                       ((state & DataRowState.Deleted) == DataRowState.Deleted);

                return !rowDeleted;
            }
        }

        /// <summary>
        /// Hands out the live table; code that touches it directly should wrap access in
        /// AcquireReadLock or AcquireWriteLock to stay consistent with this class.
        /// </summary>
        public HedgingFromExposureDataSet.HedgingFromExposureFieldsDataTable DataTable
        {
            get { return _dataSet.HedgingFromExposureFields; }
        }

        public DataView TopView
        {
            get { return _topDataView; }
        }

        public DataView BottomView
        {
            get { return _bottomDataView; }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Takes the write lock on the calling thread, then runs the delete on the control thread.
        /// The finally block calls EndViewUpdate even if the delete throws, so the view is not left
        /// suspended.
        /// </summary>
        public void DeleteDataRow(string exposureId)
        {
            using (AcquireWriteLock())
                _view.InvokeOnControlThread(new System.Windows.Forms.MethodInvoker(() =>
                {
                    _view.BeginViewUpdate();
                    try
                    {
                        DeleteDataRowCore(exposureId);
                    }
                    finally
                    {
                        _view.EndViewUpdate();
                    }
                }
            ));
        }

        /// <summary>
        /// Does nothing when no row has this id. Rows are committed with AcceptChanges after every
        /// update, so Delete marks the row Deleted instead of removing it.
        /// </summary>
        private void DeleteDataRowCore(string exposureId)
        {
            var existingRow = _dataSet.HedgingFromExposureFields.FindByExposureId(exposureId);
            if (existingRow != null)
            {
                existingRow.Delete();
            }
        }

        #region .NET Data Access Lock Helpers

        /// <summary>
        /// Each returned object releases its lock when disposed, so call it in a using block.
        /// </summary>
        public IDisposable AcquireReadLock()
        {
            return new ScopedReadLock(_dataTableRwLock);
        }

        public IDisposable AcquireWriteLock()
        {
            return new ScopedWriteLock(_dataTableRwLock);
        }

        public T GetRowData<T>(DataRowView rowView, DataColumn column)
        {
            return GetRowData<T>(rowView.Row, column);
        }

        /// <summary>
        /// Returns default(T) for a Deleted or Detached row and for a null or DBNull value.
        /// Otherwise it unboxes the stored value to T, which needs the exact stored type: a boxed
        /// int read as int? works, but read as long it throws InvalidCastException.
        /// </summary>
        public T GetRowData<T>(DataRow row, DataColumn column)
        {
            using (this.AcquireReadLock())
            {
                DataRowState state = row.RowState;
                if (((state & DataRowState.Deleted) != DataRowState.Deleted) &&
                    ((state & DataRowState.Detached) != DataRowState.Detached))
                {
                    object value;

                    using (this.AcquireReadLock())
                    {
                        value = row[column];
                    }

                    if (value != null && value != DBNull.Value)
                    {
                        // only for SideKey to get it to work at the moment.
                        if (typeof (T).Name == "Nullable`1")
                        {
                            // For a nullable enum T, the stored value must be a boxed int.
                            // Enum.ToObject turns a stored 1 into the enum member with value 1,
                            // which then casts to T.
                            var type = typeof (T).GetGenericArguments()[0];

                            if (type.IsEnum)
                            {
                                var t = (T) Enum.ToObject(type, (int) value);

                                return t;
                            }
                        }

                        return (T)value;
                    }
                }

                return default(T);
            }
        }

        /// <summary>
        /// The read lock is held across every yield until enumeration finishes or the enumerator is
        /// disposed, so a writer on another thread waits while a caller iterates slowly. Rows
        /// marked Deleted are skipped, and each yielded object is built by GetRowData(string).
        /// </summary>
        public IEnumerable<ExposureHedgeDataRowUpdate> GetAllRowData()
        {
            using (AcquireReadLock())
            {
                foreach (HedgingFromExposureDataSet.HedgingFromExposureFieldsRow row in _dataSet.HedgingFromExposureFields.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    var data = GetRowData(row.ExposureId);
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Returns null when no row has this id. Otherwise it copies each non-null column into a
        /// new update with no flags, so using the result as an update would not clear anything.
        /// Reason, AssetClass and TradebookOrderId are not copied back.
        /// </summary>
        public ExposureHedgeDataRowUpdate GetRowData(string exposureId)
        {
            using (AcquireReadLock())
            {
                var data = new ExposureHedgeDataRowUpdate(exposureId);

                var row = this._dataSet.HedgingFromExposureFields.FindByExposureId(exposureId);

                if (row == null)
                {
                    return null;
                }

                if (!row.IsAccountNull()) data.Account = row.Account;
                if (!row.IsAvgPriceNull()) data.AvgPrice = row.AvgPrice;
                if (!row.IsChannelNull()) data.Channel = row.Channel;
                if (!row.IsClientNull()) data.Client = row.Client;
                if (!row.IsCurrencyNull()) data.Currency = row.Currency;
                if (!row.IsExecutionReportIdNull()) data.ExecutionReportId = row.ExecutionReportId;
                if (!row.IsExecutionTypeNull()) data.ExecutionType = row.ExecutionType;
                if (!row.IsIndexNumNull()) data.IndexNum = row.IndexNum;
                if (!row.IsLastTradeNull()) data.LastTrade = row.LastTrade;
                if (!row.IsLastUpdateNull()) data.LastUpdate = row.LastUpdate;
                if (!row.IsRejectReasonNull()) data.RejectReason = row.RejectReason;
                if (!row.IsLockedNull()) data.Locked = row.Locked;
                if (!row.IsLockedByNull()) data.LockedBy = row.LockedBy;
                if (!row.IsOrderRefNull()) data.OrderRef = row.OrderRef;
                if (!row.IsOrdTypeNull()) data.OrdType = row.OrdType;
                if (!row.IsOrigClientOrderIdNull()) data.OrigClientOrderId = row.OrigClientOrderId;
                if (!row.IsPriceNull()) data.Price = row.Price;
                if (!row.IsSenderCompIdNull()) data.SenderCompId = row.SenderCompId;
                if (!row.IsSendingTimeNull()) data.SendingTime = row.SendingTime;
                if (!row.IsSideNull()) data.Side = row.Side;
                if (!row.IsSizeNull()) data.Size = row.Size;
                if (!row.IsSizeFilledNull()) data.SizeFilled = row.SizeFilled;
                if (!row.IsSizeLeftNull()) data.SizeLeft = row.SizeLeft;
                if (!row.IsStatusNull()) data.Status = row.Status;
                if (!row.IsStopPriceNull()) data.StopPrice = row.StopPrice;
                if (!row.IsSymbolNull()) data.Symbol = row.Symbol;
                if (!row.IsTargetCompIdNull()) data.TargetCompId = row.TargetCompId;
                if (!row.IsTimeInForceNull()) data.TimeInForce = row.TimeInForce;
                // The stored int priority is cast back to the enum so AddOrUpdateRowCore can
                // compare it with incoming priorities.
                if (!row.IsUpdatePriorityNull()) data.UpdatePriority = (ExposureHedgeUpdatePriority)row.UpdatePriority;
                if (!row.IsUpdateTypeNull()) data.UpdateType = row.UpdateType;
                if (!row.IsExposureBarNull()) data.ExposureBar = row.ExposureBar;

                return data;
            }
        }

        /// <summary>
        /// Takes no lock here; AddOrUpdateRowCore takes the write lock once it runs on the control
        /// thread.
        /// </summary>
        public void AddOrUpdateRow(ExposureHedgeDataRowUpdate update)
        {
            _view.InvokeOnControlThread(new System.Windows.Forms.MethodInvoker(() =>
                {
                    AddOrUpdateRowCore(update);
                }
            ));
        }

        /// <summary>
        /// Resolves the tradebook id to an order ref through the first mapping table, then returns
        /// the first exposure id with that order ref in the second, or null if none matches.
        /// </summary>
        private string GetExposureIdFromTradebookOrderId(string tradebookOrderId)
        {
            // Lookup orderRef from TradebookOrderId
            var tradebookOrderIdRow = this._dataSet.TradebookOrderId2OrderRef.FindByTradebookOrderId(tradebookOrderId);

            // Lookup exposureOrderId from OrderRef
            foreach (var row in this._dataSet.ExposureId2OrderRef)
            {
                if (tradebookOrderIdRow.OrderRef == row.OrderRef)
                {
                    return row.ExposureId;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear scan of the exposure-to-order-ref table; returns the first match, or null.
        /// </summary>
        private string GetExposureIdFromOrderRef(string orderRef)
        {
            // Lookup exposureOrderId from OrderRef
            foreach (var row in this._dataSet.ExposureId2OrderRef)
            {
                if (row.OrderRef == orderRef)
                {
                    return row.ExposureId;
                }
            }

            return null;
        }

        /// <summary>
        /// Records each mapping only when both ids in the pair are present and no row exists yet
        /// for the key, so the first order ref seen for an id is kept and later ones are ignored.
        /// </summary>
        private void UpdateIDRefs(ExposureHedgeDataRowUpdate update)
        {
            // This Update has a TradebookId
            // Check for mapping from TradebookId to OrderRef
            if (update.TradebookOrderId != null && update.OrderRef != null)
            {
                var row = this._dataSet.TradebookOrderId2OrderRef.FindByTradebookOrderId(update.TradebookOrderId);
                if (row == null)
                {
                    this._dataSet.TradebookOrderId2OrderRef.AddTradebookOrderId2OrderRefRow(update.TradebookOrderId, update.OrderRef);
                }
            }

            // Now, check the ExposureId to OrderRef mapping
            // If we don't have it, add it
            if (update.ExposureId != null && update.OrderRef != null)
            {
                var row = this._dataSet.ExposureId2OrderRef.FindByExposureId(update.ExposureId);
                if (row == null)
                {
                    this._dataSet.ExposureId2OrderRef.AddExposureId2OrderRefRow(update.ExposureId, update.OrderRef);
                }
            }
        }

        /// <summary>
        /// A non-null field overwrites its column; a null field clears the column only when
        /// DeleteNullValues is set, otherwise the stored value stays. For example, with Price
        /// stored as "1.5" and a null update Price, the price stays "1.5" without the flag and
        /// becomes DBNull with it. ExposureId, AssetClass, TradebookOrderId and UpdatePriority are
        /// not handled here.
        /// </summary>
        private void MergeUpdateWithDatatable(ExposureHedgeDataRowUpdate update, HedgingFromExposureDataSet.HedgingFromExposureFieldsRow target)
        {
            if (update.Account != null) target.Account = update.Account; else if (update.DeleteNullValues) target.SetAccountNull();
            if (update.AvgPrice != null) target.AvgPrice = update.AvgPrice.Value; else if (update.DeleteNullValues) target.SetAvgPriceNull();
            if (update.Channel != null) target.Channel = update.Channel; else if (update.DeleteNullValues) target.SetChannelNull();
            if (update.Client != null) target.Client = update.Client; else if (update.DeleteNullValues) target.SetClientNull();
            if (update.Currency != null) target.Currency = update.Currency; else if (update.DeleteNullValues) target.SetCurrencyNull();
            if (update.ExecutionReportId != null) target.ExecutionReportId = update.ExecutionReportId; else if (update.DeleteNullValues) target.SetExecutionReportIdNull();
            if (update.ExecutionType != null) target.ExecutionType = update.ExecutionType; else if (update.DeleteNullValues) target.SetExecutionTypeNull();
            if (update.IndexNum != null) target.IndexNum = update.IndexNum.Value; else if (update.DeleteNullValues) target.SetIndexNumNull();
            if (update.LastTrade != null) target.LastTrade = update.LastTrade.Value; else if (update.DeleteNullValues) target.SetLastTradeNull();
            if (update.LastUpdate != null) target.LastUpdate = update.LastUpdate.Value; else if (update.DeleteNullValues) target.SetLastUpdateNull();
            if (update.Locked != null) target.Locked = update.Locked.Value; else if (update.DeleteNullValues) target.SetLockedNull();
            if (update.LockedBy != null) target.LockedBy = update.LockedBy; else if (update.DeleteNullValues) target.SetLockedByNull();
            if (update.OrderRef != null)
            {
                target.OrderRef = update.OrderRef;
            }
            else if (update.DeleteNullValues) target.SetOrderRefNull();
            if (update.OrdType != null) target.OrdType = update.OrdType; else if (update.DeleteNullValues) target.SetOrdTypeNull();
            if (update.OrigClientOrderId != null) target.OrigClientOrderId = update.OrigClientOrderId; else if (update.DeleteNullValues) target.SetOrigClientOrderIdNull();
            if (update.Price != null) target.Price = update.Price; else if (update.DeleteNullValues) target.SetPriceNull();
            if (update.SenderCompId != null) target.SenderCompId = update.SenderCompId; else if (update.DeleteNullValues) target.SetSenderCompIdNull();
            if (update.SendingTime != null) target.SendingTime = update.SendingTime.Value; else if (update.DeleteNullValues) target.SetSendingTimeNull();
            if (update.Side != null) target.Side = update.Side.Value; else if (update.DeleteNullValues) target.SetSideNull();
            if (update.Size != null) target.Size = update.Size.Value; else if (update.DeleteNullValues) target.SetSizeNull();
            if (update.SizeFilled != null) target.SizeFilled = update.SizeFilled.Value; else if (update.DeleteNullValues) target.SetSizeFilledNull();
            if (update.SizeLeft != null) target.SizeLeft = update.SizeLeft.Value; else if (update.DeleteNullValues) target.SetSizeLeftNull();
            if (update.Status != null) target.Status = update.Status; else if (update.DeleteNullValues) target.SetStatusNull();
            if (update.StopPrice != null) target.StopPrice = update.StopPrice.Value; else if (update.DeleteNullValues) target.SetStopPriceNull();
            if (update.Symbol != null) target.Symbol = update.Symbol; else if (update.DeleteNullValues) target.SetSymbolNull();
            if (update.TargetCompId != null) target.TargetCompId = update.TargetCompId; else if (update.DeleteNullValues) target.SetTargetCompIdNull();
            if (update.TimeInForce != null) target.TimeInForce = update.TimeInForce; else if (update.DeleteNullValues) target.SetTimeInForceNull();
            if (update.UpdateType != null) target.UpdateType = update.UpdateType.Value; else if (update.DeleteNullValues) target.SetUpdateTypeNull();
            if (update.Reason != null) target.Reason = update.Reason; else if (update.DeleteNullValues) target.SetReasonNull();
            if (update.ExposureBar != null) target.ExposureBar = update.ExposureBar; else if (update.DeleteNullValues) target.SetExposureBarNull();
            if (update.RejectReason != null) target.RejectReason = update.RejectReason; else if (update.DeleteNullValues) target.SetRejectReasonNull();
        }

        /// <summary>
        /// Runs on the control thread. It merges the update into an existing or new row under the
        /// write lock, then replays any parked delete for the same id after the lock is released.
        /// Exceptions are logged and rethrown.
        /// </summary>
        private void AddOrUpdateRowCore(ExposureHedgeDataRowUpdate r)
        {
            try
            {
                Logger.Debug("AddOrUpdateRowCore : {0}", r);

                string id;
                AdvisedHedgeOrderUpdateBroadcastEventArgs deleteMessage;
                
                using (AcquireWriteLock())
                {
                    var isNewRow = false;

                    id = r.ExposureId;

                    // Without an id the row cannot be found or created; the early return also
                    // skips the parked-delete replay.
                    if (id == null)
                    {
                        Logger.Error("Order ID not specified");
                        return;
                    }

                    // This order update has an ExposureId. Use it!

                    var row = this._dataSet.HedgingFromExposureFields.FindByExposureId(id);

                    if (row == null)
                    {
                        // The new row stays detached until it is added below, so a rejected update
                        // never reaches the table.
                        row = this._dataSet.HedgingFromExposureFields.NewHedgingFromExposureFieldsRow();
                        isNewRow = true;
                    }

                    row.BeginEdit();

                    // On a new row this is whatever priority value a fresh row carries before
                    // anything is written to it.
                    var sourceUpdatePriority = (ExposureHedgeUpdatePriority)row.UpdatePriority;
                    var destinationUpdatePriority = r.UpdatePriority;

                    // Applies the update when it has Unknown priority or when its priority is not
                    // lower than the stored one, comparing the enum's underlying values, so an
                    // equal priority overwrites. A lower-priority update changes nothing, but
                    // EndEdit and AcceptChanges still run.
                    if (destinationUpdatePriority == ExposureHedgeUpdatePriority.Unknown || destinationUpdatePriority >= sourceUpdatePriority)
                    {
                        // An Unknown update also stores Unknown, so the next update of any
                        // priority will pass this check.
                        row.UpdatePriority = (int) destinationUpdatePriority;

                        if (isNewRow)
                        {
                            // Set only on creation; later updates never change a row's key or
                            // asset class.
                            row.ExposureId = id;
                            row.AssetClass = r.AssetClass;
                        }

                        MergeUpdateWithDatatable(r, row);

                        // Adding after the merge means the row enters the table and its views with
                        // all merged values at once.
                        if (isNewRow)
                            this._dataSet.HedgingFromExposureFields.AddHedgingFromExposureFieldsRow(row);
                    }

                    row.EndEdit();
                    // Commits the edit so the row returns to Unchanged, which is why a later
                    // Delete leaves a Deleted row in place rather than removing it.
                    row.AcceptChanges();
                }
                // Removing the parked notice under the padlock means it is replayed once, even if
                // updates for this id arrive again.
                lock (this._attemptedDeleteListPadlock)
                {
                    if (this._attemptedDeleteMessages.TryGetValue(id, out deleteMessage))
                    {
                        this._attemptedDeleteMessages.Remove(id);
                    }
                }
                // Runs after the write lock is released; DoDelete takes the read lock and marshals
                // its own update back through AddOrUpdateRow.
                if (deleteMessage != null) DoDelete(deleteMessage);
            }
            catch (System.Exception ex)
            {
                Logger.Error("Update model row", ex);
                throw;
            }
        }

        /// <summary>
        /// If the row does not exist yet, parks the notice and replaces any earlier one for the
        /// same id; AddOrUpdateRowCore replays it later. Otherwise it builds a gateway-priority
        /// update with DeleteNullValues. That update keeps Account, OrderRef, Symbol, Side, Size
        /// and ExposureBar, overwrites Client, Status, LastUpdate and Reason, and clears every
        /// other merged column, such as Price, AvgPrice and SendingTime.
        /// </summary>
        internal void DoDelete(AdvisedHedgeOrderUpdateBroadcastEventArgs e)
        {
            var updatedRow = GetRowData(e.ExposureId);
            if (updatedRow == null)
            {
                lock (this._attemptedDeleteListPadlock)
                {
                    if (this._attemptedDeleteMessages.ContainsKey(e.ExposureId))
                    {
                        this._attemptedDeleteMessages.Remove(e.ExposureId);
                    }
                    this._attemptedDeleteMessages.Add(e.ExposureId, e);
                }
                return;
            }
            else
            {
                var update = new ExposureHedgeDataRowUpdate(e.ExposureId, UpdateFlags.DeleteNullValues);
                update.UpdatePriority = ExposureHedgeUpdatePriority.ExposureHedgeGateway;
                update.Client = e.LockedOrRejectedBy;
                update.Account = updatedRow.Account;
                update.OrderRef = updatedRow.OrderRef;
                update.Symbol = updatedRow.Symbol;
                update.Side = updatedRow.Side;
                update.Size = updatedRow.Size;
                // A null status becomes REJECTED, which moves the row from the top view to the
                // bottom one.
                update.Status = e.OrderStatus ?? "REJECTED";
                update.LastUpdate = e.SendingTime;
                update.Reason = e.Reason;
                update.ExposureBar = updatedRow.ExposureBar;

                AddOrUpdateRow(update);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds both view filters from the PENDING split, ANDed with the caller's expression.
        /// With filter "X = 'EQ'", the top filter becomes "&lt;status column&gt; = 'PENDING' AND (X
        /// = 'EQ')". A null or empty filter restores the plain split, and an invalid expression
        /// makes the RowFilter setter throw.
        /// </summary>
        public void ApplyEquityClassFilter(string filter)
        {
            string topWindowFilter = string.Format("{0} = '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            string bottomWindowFilter = string.Format("{0} <> '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");

            if (!string.IsNullOrEmpty(filter))
            {
                topWindowFilter = string.Format("{0} AND ({1})", topWindowFilter, filter);
                bottomWindowFilter = string.Format("{0} AND ({1})", bottomWindowFilter, filter);
            }

            _topDataView.RowFilter = topWindowFilter;
            _bottomDataView.RowFilter = bottomWindowFilter;
        }

        /// <summary>
        /// Gives the asset class column's name, so a filter expression for ApplyEquityClassFilter
        /// can refer to that column without hard-coding its name.
        /// </summary>
        public string AssetColumnName
        {
            get
            {
                return _dataSet.HedgingFromExposureFields.AssetClassColumn.ColumnName;
            }
        }
    }
}
