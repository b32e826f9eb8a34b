/*
 * Hedging types: the source of an exposure hedge update, test hooks for the controller, and a
 * model over a hedging data table. The model offers top and bottom views, read and write locks,
 * and typed row access. Flag enums cover filtering and update options.
 */
using System;

namespace L2.CommonControls.Hedging
{
    public enum ExposureHedgeUpdatePriority
    {
        Unknown,
        ExposureHedgeGateway,
        Tradebook
    }

    public interface IExposureHedgeControllerTestAccess
    {
        void ProcessTradeBookOrder(System.Data.DataRowView ordersRow);
        void OnPendingNewOrder(object sender, L2.Business.Hedging.PendingNewExposureHedgeOrderEventArgs e);
        void OnAdvisedHedgeTradeSnapshotResponse(object sender, L2.Business.Hedging.AdvisedHedgeTradeSnapshotResponseEventArgs e);
    }

    public interface IExposureHedgeModel
    {
        bool IsRowIncluded(System.Data.DataRowView rowView);
        HedgingFromExposureDataSet.HedgingFromExposureFieldsDataTable DataTable { get; }
        System.Data.DataView TopView { get; }
        System.Data.DataView BottomView { get; }

        void Dispose();
        void DeleteDataRow(string exposureId);

        /// <summary>
        /// Locks are returned as IDisposable, so a holder releases one by disposing it, for example
        /// with a using block.
        /// </summary>
        IDisposable AcquireReadLock();
        IDisposable AcquireWriteLock();

        T GetRowData<T>(System.Data.DataRowView rowView, System.Data.DataColumn column);
        T GetRowData<T>(System.Data.DataRow row, System.Data.DataColumn column);
        ExposureHedgeDataRowUpdate GetRowData(string exposureId);
        void AddOrUpdateRow(ExposureHedgeDataRowUpdate rowRepr);
    }

    /// <summary>
    /// Flag values start at 2, leaving 1 unassigned; combine them with bitwise OR, so Equity | Fx
    /// is 6.
    /// </summary>
    [Flags]
    public enum FilterMode
    {
        None = 0,
        Equity = 2,
        Fx = 4,
        Future = 8,
    }

    [Flags]
    public enum UpdateFlags
    {
        None = 0,
        DeleteNullValues = 1
    }
}
