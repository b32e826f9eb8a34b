/*
 * Holds the rows shown by an exposure hedging grid in a typed data set and serves them to the view
 * through two filtered, sorted DataViews: pending orders above, all other statuses below. Updates
 * from any thread are marshalled onto the view's control thread and merged into the table under a
 * write lock. Each update either creates a row or merges into the existing one, subject to a
 * priority check. Reads take a read lock and copy rows out into ExposureHedgeDataRowUpdate
 * objects. A delete notice that arrives before its row exists is parked and replayed once an
 * update for that ExposureId creates the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using L2.Business.Hedging;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.Hedging
{
    /// <summary>   Model for hedging related data.  </summary>
    /// <remarks>
    /// Hedging data is an updateable table of data used by the IB Hedging Engine.
    /// </remarks>
    public class ExposureHedgeModelDex : IDisposable, IExposureHedgeModel
    {
        /// <summary>
        /// Besides the main fields table, looked up by ExposureId, the set carries two mapping
        /// tables that tie a tradebook order id or an exposure id to an OrderRef.
        /// </summary>
        private readonly HedgingFromExposureDataSet _dataSet = new HedgingFromExposureDataSet();
		private readonly DataView _bottomDataView;
        private readonly DataView _topDataView;
        private readonly ExposureHedgeViewDex _view;
        private readonly ReaderWriterLock _dataTableRwLock = new ReaderWriterLock(); // Concurrent reads and writes of the data table are synchronised by this.

        /// <summary> Failed delete log for exposure hedging for ui status if cross-mapping is not yet available </summary>
        private object _attemptedDeleteListPadlock = new object();
        /// <summary>
        /// Keyed by ExposureId, this holds at most one deferred delete notice per id, the latest
        /// one. It is guarded by its own padlock, not by the table lock, because it is touched
        /// outside the write lock in AddOrUpdateRowCore and DoDelete.
        /// </summary>
        private Dictionary<string, AdvisedHedgeOrderUpdateBroadcastEventArgs> _attemptedDeleteMessages = new Dictionary<string, AdvisedHedgeOrderUpdateBroadcastEventArgs>();

        public ExposureHedgeModelDex(ExposureHedgeViewDex view)
        {
            if (view == null) throw new ArgumentNullException("view");
            _view = view;
            _topDataView = new DataView(_dataSet.HedgingFromExposureFields);
            // Top pane: only rows whose status column equals PENDING, newest SendingTime first.
            // ApplyEquityClassFilter rebuilds this same base filter, so the two must stay in step.
            _topDataView.RowFilter = string.Format("{0} = '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            _topDataView.Sort = string.Format("{0} DESC", _dataSet.HedgingFromExposureFields.SendingTimeColumn.ColumnName);
            _bottomDataView = new DataView(_dataSet.HedgingFromExposureFields);
            // Bottom pane takes the complementary status condition and sorts by LastUpdate, so a
            // row moves from top to bottom once its status leaves PENDING.
            _bottomDataView.RowFilter = string.Format("{0} <> '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            _bottomDataView.Sort = string.Format("{0} DESC", _dataSet.HedgingFromExposureFields.LastUpdateColumn.ColumnName);
        }

        /// <summary>
        /// Determines whether a row of data is still part of the table (neither detached nor deleted).
        /// </summary>
        /// <returns>Whether it is included.</returns>
        public bool IsRowIncluded(DataRowView rowView)
        {
            // RowState holds a single value, so the flag tests amount to excluding exactly the
            // Detached and Deleted states. Rows marked Deleted can still sit in the table and its
            // views until changes are accepted, which is why callers holding a DataRowView check
            // this.
            using (AcquireReadLock())
            {
                DataRow row = rowView.Row;
                DataRowState state = row.RowState;
                bool inViewList = !((state & DataRowState.Detached) == DataRowState.Detached || (state & DataRowState.Deleted) == DataRowState.Deleted);
                return inViewList;
            }
        }

        public HedgingFromExposureDataSet.HedgingFromExposureFieldsDataTable DataTable { get { return _dataSet.HedgingFromExposureFields; } }

        public DataView TopView { get { return _topDataView; } }
        public DataView BottomView { get { return _bottomDataView; } }

        /// <summary>
        /// Releases nothing; the lock, views and data set are left to the garbage collector.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>   Deletes the data row with the specified exposureId. <br/><br/>
        ///             <i>Note: This prunes row instantly without animation or timeout.</i></summary>
        public void DeleteDataRow(string exposureId)
        {
            using (AcquireWriteLock())
            {
                // The write lock is taken first and held while the delete is handed to the view's
                // control thread. The view update brackets around the delete are closed in
                // finally, so a throwing delete cannot leave the view stuck in update mode.
                _view.InvokeOnControlThread((MethodInvoker)(() =>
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
                }));
            }
        }

        /// <summary>   Deletes the data row with the specified exposureId. <br/><br/>
        ///             <i>Note: This prunes row instantly without animation or timeout.</i></summary>
        private void DeleteDataRowCore(string exposureId)
        {
            HedgingFromExposureDataSet.HedgingFromExposureFieldsRow row =
                _dataSet.HedgingFromExposureFields.FindByExposureId(exposureId);

            if (row != null)
            {
                // Rows here have gone through AcceptChanges, so Delete marks them Deleted rather
                // than removing them. GetAllRowData and IsRowIncluded skip them for that reason.
                // An unknown id is silently ignored.
                row.Delete();
            }
        }

        public IDisposable AcquireReadLock()
        {
            return new ScopedReadLock(_dataTableRwLock);
        }

        public IDisposable AcquireWriteLock()
        {
            return new ScopedWriteLock(_dataTableRwLock);
        }

        /// <summary>
        /// Convenience overload that reads from the row behind the view entry; the state and null
        /// handling are the same as the DataRow overload.
        /// </summary>
        public T GetRowData<T>(DataRowView rowView, DataColumn column)
        {
            return GetRowData<T>(rowView.Row, column);
        }

        public T GetRowData<T>(DataRow row, DataColumn column)
        {
            using (AcquireReadLock())
            {
                DataRowState state = row.RowState;
                bool inViewList = !((state & DataRowState.Deleted) == DataRowState.Deleted || (state & DataRowState.Detached) == DataRowState.Detached);
                if (inViewList)
                {
                    object value;
                    // A second read acquisition on the same thread, nested inside the outer one;
                    // ReaderWriterLock allows a thread to re-enter its read lock.
                    using (AcquireReadLock())
                    {
                        value = row[column];
                    }

                    // Deleted or detached rows, null and DBNull all fall through to default(T):
                    // null for reference and nullable types, zero or false for value types.
                    if (value != null && value != DBNull.Value)
                    {
                        // Nullable enums need this path because the table stores them as int, and
                        // a boxed int cannot be unboxed directly to a nullable enum. For example,
                        // a stored 2 read as a nullable priority enum becomes the enum member
                        // whose value is 2. Any other T is unboxed or cast directly, so T must
                        // match the column's stored type.
                        if (typeof(T).Name == "Nullable`1")
                        {
                            Type type = typeof(T).GetGenericArguments()[0];
                            if (type.IsEnum)
                            {
                                T enumValue = (T)Enum.ToObject(type, (int)value);
                                return enumValue;
                            }
                        }
                        return (T)value;
                    }
                }
                return default(T);
            }
        }

        /// <summary>
        /// This is an iterator, so the read lock is taken on the first MoveNext and held across
        /// every yield. It is released only when enumeration ends or the enumerator is disposed, so
        /// a caller should finish or dispose promptly.
        /// </summary>
        public IEnumerable<ExposureHedgeDataRowUpdate> GetAllRowData()
        {
            using (AcquireReadLock())
            {
                foreach (
                    HedgingFromExposureDataSet.HedgingFromExposureFieldsRow row in
                        _dataSet.HedgingFromExposureFields.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    // Looks the row up again by its key and builds a detached copy; GetRowData
                    // re-enters the read lock already held here.
                    ExposureHedgeDataRowUpdate data = GetRowData(row.ExposureId);
                    yield return data;
                }
            }
        }

        public ExposureHedgeDataRowUpdate GetRowData(string exposureId)
        {
            using (AcquireReadLock())
            {
                // The result is a snapshot. Columns that are null in the row stay unset on the
                // copy, and later changes to the table do not affect it.
                ExposureHedgeDataRowUpdate data = new ExposureHedgeDataRowUpdate(exposureId);
                HedgingFromExposureDataSet.HedgingFromExposureFieldsRow row =
                    _dataSet.HedgingFromExposureFields.FindByExposureId(exposureId);

                if (row == null)
                {
                    // An unknown ExposureId yields null rather than an empty update; DoDelete
                    // relies on this to decide whether to defer a delete.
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
                // Priority is stored as an int column and cast back to the enum here, matching how
                // AddOrUpdateRowCore writes it.
                if (!row.IsUpdatePriorityNull()) data.UpdatePriority = (ExposureHedgeUpdatePriority)row.UpdatePriority;
                if (!row.IsUpdateTypeNull()) data.UpdateType = row.UpdateType;
                if (!row.IsExposureBarNull()) data.ExposureBar = row.ExposureBar;

                return data;
            }
        }

        public void AddOrUpdateRow(ExposureHedgeDataRowUpdate update)
        {
            // Only queues the work onto the control thread; the write lock is taken inside
            // AddOrUpdateRowCore, so this method itself never touches the table.
            _view.InvokeOnControlThread((MethodInvoker)(() =>
            {
                AddOrUpdateRowCore(update);
            }));
        }

        private string GetExposureIdFromTradebookOrderId(string tradebookOrderId)
        {
            // Resolves in two steps, tradebook id to OrderRef and then OrderRef to exposure id, by
            // a linear scan that returns the first exposure mapped to that OrderRef.
            HedgingFromExposureDataSet.TradebookOrderId2OrderRefRow tradebookOrderIdRow = _dataSet.TradebookOrderId2OrderRef.FindByTradebookOrderId(tradebookOrderId);
            foreach (HedgingFromExposureDataSet.ExposureId2OrderRefRow exposureOrderIdRow in _dataSet.ExposureId2OrderRef)
            {
                if (tradebookOrderIdRow.OrderRef == exposureOrderIdRow.OrderRef)
                {
                    return exposureOrderIdRow.ExposureId;
                }
            }
            return null;
        }

        /// <summary>
        /// Linear scan of the exposure mapping table. When several exposures share the OrderRef,
        /// the first one in table order wins; when none match, the result is null.
        /// </summary>
        private string GetExposureIdFromOrderRef(string orderRef)
        {
            foreach (HedgingFromExposureDataSet.ExposureId2OrderRefRow exposureOrderIdRow in _dataSet.ExposureId2OrderRef)
            {
                if (exposureOrderIdRow.OrderRef == orderRef)
                {
                    return exposureOrderIdRow.ExposureId;
                }
            }
            return null;
        }

        /// <summary>
        /// A mapping is recorded only when both ids are present and no mapping for that key exists
        /// yet. The first OrderRef seen for an id therefore sticks, and later updates carrying a
        /// different OrderRef do not replace it.
        /// </summary>
        private void UpdateIDRefs(ExposureHedgeDataRowUpdate update)
        {
            if (update.TradebookOrderId != null && update.OrderRef != null)
            {
                HedgingFromExposureDataSet.TradebookOrderId2OrderRefRow tradebookOrderIdRow = _dataSet.TradebookOrderId2OrderRef.FindByTradebookOrderId(update.TradebookOrderId);
                if (tradebookOrderIdRow == null)
                {
                    _dataSet.TradebookOrderId2OrderRef.AddTradebookOrderId2OrderRefRow(update.TradebookOrderId, update.OrderRef);
                }
            }

            if (update.ExposureId != null && update.OrderRef != null)
            {
                HedgingFromExposureDataSet.ExposureId2OrderRefRow exposureOrderIdRow = _dataSet.ExposureId2OrderRef.FindByExposureId(update.ExposureId);
                if (exposureOrderIdRow == null)
                {
                    _dataSet.ExposureId2OrderRef.AddExposureId2OrderRefRow(update.ExposureId, update.OrderRef);
                }
            }
        }

        /// <summary>
        /// Each field is handled the same way: a non-null update value overwrites the column. A
        /// null value clears the column only when the update asks for DeleteNullValues; otherwise
        /// the stored value is kept. For example, an update with only Status and that flag unset
        /// changes Status alone. ExposureId, AssetClass and UpdatePriority are not set here;
        /// AddOrUpdateRowCore handles those.
        /// </summary>
        private void MergeUpdateWithDatatable(ExposureHedgeDataRowUpdate update,
                                              HedgingFromExposureDataSet.HedgingFromExposureFieldsRow target)
        {
            if (update.Account != null) target.Account = update.Account; else if (update.DeleteNullValues) target.SetAccountNull();
            if (update.AvgPrice != null) target.AvgPrice = (double)update.AvgPrice; else if (update.DeleteNullValues) target.SetAvgPriceNull();
            if (update.Channel != null) target.Channel = update.Channel; else if (update.DeleteNullValues) target.SetChannelNull();
            if (update.Client != null) target.Client = update.Client; else if (update.DeleteNullValues) target.SetClientNull();
            if (update.Currency != null) target.Currency = update.Currency; else if (update.DeleteNullValues) target.SetCurrencyNull();
            if (update.ExecutionReportId != null) target.ExecutionReportId = update.ExecutionReportId; else if (update.DeleteNullValues) target.SetExecutionReportIdNull();
            if (update.ExecutionType != null) target.ExecutionType = update.ExecutionType; else if (update.DeleteNullValues) target.SetExecutionTypeNull();
            if (update.IndexNum != null) target.IndexNum = (int)update.IndexNum; else if (update.DeleteNullValues) target.SetIndexNumNull();
            if (update.LastTrade != null) target.LastTrade = (bool)update.LastTrade; else if (update.DeleteNullValues) target.SetLastTradeNull();
            if (update.LastUpdate != null) target.LastUpdate = (DateTime)update.LastUpdate; else if (update.DeleteNullValues) target.SetLastUpdateNull();
            if (update.Locked != null) target.Locked = (bool)update.Locked; else if (update.DeleteNullValues) target.SetLockedNull();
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
            if (update.SendingTime != null) target.SendingTime = (DateTime)update.SendingTime; else if (update.DeleteNullValues) target.SetSendingTimeNull();
            if (update.Side != null) target.Side = (int)update.Side; else if (update.DeleteNullValues) target.SetSideNull();
            if (update.Size != null) target.Size = (decimal)update.Size; else if (update.DeleteNullValues) target.SetSizeNull();
            if (update.SizeFilled != null) target.SizeFilled = (double)update.SizeFilled; else if (update.DeleteNullValues) target.SetSizeFilledNull();
            if (update.SizeLeft != null) target.SizeLeft = (double)update.SizeLeft; else if (update.DeleteNullValues) target.SetSizeLeftNull();
            if (update.Status != null) target.Status = update.Status; else if (update.DeleteNullValues) target.SetStatusNull();
            if (update.StopPrice != null) target.StopPrice = (double)update.StopPrice; else if (update.DeleteNullValues) target.SetStopPriceNull();
            if (update.Symbol != null) target.Symbol = update.Symbol; else if (update.DeleteNullValues) target.SetSymbolNull();
            if (update.TargetCompId != null) target.TargetCompId = update.TargetCompId; else if (update.DeleteNullValues) target.SetTargetCompIdNull();
            if (update.TimeInForce != null) target.TimeInForce = update.TimeInForce; else if (update.DeleteNullValues) target.SetTimeInForceNull();
            if (update.UpdateType != null) target.UpdateType = (int)update.UpdateType; else if (update.DeleteNullValues) target.SetUpdateTypeNull();
            if (update.Reason != null) target.Reason = update.Reason; else if (update.DeleteNullValues) target.SetReasonNull();
            if (update.ExposureBar != null) target.ExposureBar = update.ExposureBar; else if (update.DeleteNullValues) target.SetExposureBarNull();
            if (update.RejectReason != null) target.RejectReason = update.RejectReason; else if (update.DeleteNullValues) target.SetRejectReasonNull();
        }

        /// <summary>
        /// Runs on the control thread via AddOrUpdateRow. All table writes happen under the write
        /// lock, while the deferred-delete replay runs after the lock is released.
        /// </summary>
        private void AddOrUpdateRowCore(ExposureHedgeDataRowUpdate r)
        {
            try
            {
                Logger.Debug("AddOrUpdateRowCore : {0}", r);
                bool isNewRow = false;
                string exposureId;
                AdvisedHedgeOrderUpdateBroadcastEventArgs failedUpdateArgs;

                using (AcquireWriteLock())
                {
                    exposureId = r.ExposureId;
                    // An update without ExposureId cannot be keyed, so it is logged and dropped.
                    // Leaving the using block still releases the lock.
                    if (exposureId == null)
                    {
                        Logger.Error("Order ID not specified");
                        return;
                    }

                    HedgingFromExposureDataSet.HedgingFromExposureFieldsRow target = _dataSet.HedgingFromExposureFields.FindByExposureId(exposureId);
                    if (target == null)
                    {
                        // A new row stays detached until the table add below. Its key and
                        // AssetClass are written only at creation, so later updates cannot change
                        // either.
                        target = _dataSet.HedgingFromExposureFields.NewHedgingFromExposureFieldsRow();
                        isNewRow = true;
                    }

                    target.BeginEdit();

                    // The stored priority only ever yields to an update of equal or higher
                    // priority, or to Unknown. When a lower one arrives, no field changes, but
                    // the row is still ended and accepted below. For a row being created, that
                    // means it is never added to the table.
                    ExposureHedgeUpdatePriority oldPriority = (ExposureHedgeUpdatePriority)target.UpdatePriority;
                    ExposureHedgeUpdatePriority newPriority = r.UpdatePriority;
                    // ignore UpdatePriority given as ExposureHedgeUpdatePriority.Unknown
                    // ignore older update
                    if (newPriority == ExposureHedgeUpdatePriority.Unknown || newPriority >= oldPriority)
                    {
                        target.UpdatePriority = (int)newPriority;

                        if (isNewRow)
                        {
                            target.ExposureId = exposureId;
                            target.AssetClass = r.AssetClass;
                        }

                        MergeUpdateWithDatatable(r, target);
                        if (isNewRow) _dataSet.HedgingFromExposureFields.AddHedgingFromExposureFieldsRow(target);
                    }

                    target.EndEdit();
                    // Accepting commits the edit so the row is Unchanged again; this keeps row
                    // states simple for the views and makes a later Delete mark the row rather
                    // than drop it.
                    target.AcceptChanges();
                }

                // Looked up after the row has been written, so a delete that arrived before this
                // row existed can now be applied to it; the entry is removed so it replays only
                // once.
                lock (_attemptedDeleteListPadlock)
                {
                    if (_attemptedDeleteMessages.TryGetValue(exposureId, out failedUpdateArgs))
                    {
                        _attemptedDeleteMessages.Remove(exposureId);
                    }
                }

                // Log failed delete for ui status if cross-mapping is not yet available
                if (failedUpdateArgs != null) DoDelete(failedUpdateArgs);
            }
            catch (Exception ex)
            {
                Logger.Error("Update model row", ex);
                // Logs and rethrows, so failures still reach the control-thread caller of the
                // marshalled delegate.
                throw;
            }
        } 

       internal void DoDelete(AdvisedHedgeOrderUpdateBroadcastEventArgs e)
       {
           // A null result means the row does not exist yet. The notice is then parked, replacing
           // any earlier one for the same id, until AddOrUpdateRowCore sees an update for that id.
           ExposureHedgeDataRowUpdate target = GetRowData(e.ExposureId);
           if (target == null)
           {
               lock (_attemptedDeleteListPadlock)
               {
                   // Log failed delete for ui status if cross-mapping is not yet available
                   if (_attemptedDeleteMessages.ContainsKey(e.ExposureId)) { _attemptedDeleteMessages.Remove(e.ExposureId); }
                   _attemptedDeleteMessages.Add(e.ExposureId, e);
               }
           }
           else
           {
               // With DeleteNullValues set, every field not assigned below is cleared on the row,
               // for example Price, Currency or Client. Only identity, side, size and the exposure
               // bar survive, so the row keeps its place and shows the new status. Priority
               // ExposureHedgeGateway means that, if the row holds a higher-ranked priority, the
               // whole update is ignored.
               ExposureHedgeDataRowUpdate m = new ExposureHedgeDataRowUpdate(e.ExposureId, UpdateFlags.DeleteNullValues);
               m.UpdatePriority = ExposureHedgeUpdatePriority.ExposureHedgeGateway;
               m.LockedBy = e.LockedOrRejectedBy;
               m.Account = target.Account;
               m.OrderRef = target.OrderRef;
               m.Symbol = target.Symbol;
               m.Side = target.Side;
               m.Size = target.Size;
               // With no status on the notice, the row is marked REJECTED, which moves it from the
               // pending pane to the bottom pane.
               m.Status = e.OrderStatus ?? "REJECTED";
               m.LastUpdate = e.SendingTime;
               m.Reason = e.Reason;
               m.ExposureBar = target.ExposureBar;
               AddOrUpdateRow(m);
           }
       }

       /// <summary>
       /// Rebuilds both base status filters from scratch, so each call replaces the previous extra
       /// filter rather than adding to it; a null or empty filter restores the plain status split.
       /// </summary>
       public void ApplyEquityClassFilter(string filter)
        {
            string topFilter = string.Format("{0} = '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");
            string bottomFilter = string.Format("{0} <> '{1}'", _dataSet.HedgingFromExposureFields.StatusColumn.ColumnName, "PENDING");

            if (!String.IsNullOrEmpty(filter))
            {
                // The caller's text is a raw DataView expression wrapped in parentheses. For
                // example, an asset condition C makes the top filter read "status = 'PENDING' AND
                // (C)". An invalid expression throws when RowFilter is set below, and sort orders
                // are left as they are.
                topFilter = String.Format("{0} AND ({1})", topFilter, filter);
                bottomFilter = String.Format("{0} AND ({1})", bottomFilter, filter);
            }

            _topDataView.RowFilter = topFilter;
            _bottomDataView.RowFilter = bottomFilter;
        }

        private static readonly Logger Logger = new Logger(typeof(ExposureHedgeModelDex));

        /// <summary>
        /// Exposes the asset class column's name so callers can refer to it in a filter expression
        /// given to ApplyEquityClassFilter.
        /// </summary>
        public string AssetColumnName { get { return _dataSet.HedgingFromExposureFields.AssetClassColumn.ColumnName; } }
    }
}
