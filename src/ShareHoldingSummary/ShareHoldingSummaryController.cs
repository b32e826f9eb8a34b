using System;
using System.ComponentModel;
using System.Linq;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.Positions;
using L2.Business.Positions.Binding;

namespace L2.CommonControls.ShareHoldingSummary
{
    /// <summary>
    /// Sums the account's holdings of the chosen instrument for the view: the position keeper binds
    /// the account's portfolio, ShareHoldingSummaryFilter picks the holdings of the instrument, and
    /// the totals go to the view whenever a holding, the account or the instrument changes.
    /// </summary>
    internal class ShareHoldingSummaryController : IDisposable
    {
        #region Fields

        private readonly IShareHoldingSummaryView _view;
        private readonly ShareHoldingSummaryFilter _filter = new ShareHoldingSummaryFilter();
        private readonly AdaptedPositionList<ShareHoldingSummaryModel> _holdings;
        private string _account;
        private decimal _aggregateQuantity;

        #endregion

        public ShareHoldingSummaryController(IShareHoldingSummaryView view)
        {
            _view = view;
            _holdings = new AdaptedPositionList<ShareHoldingSummaryModel>(new ShareholdingSummaryAdapterFactory(), ListChangedTypeMask.All, null);
            _holdings.ListChanged += HoldingsListChanged;
            _holdings.OnAdaptedItemRemoved += holding => holding.Dispose();
            _filter.FilterUpdated += Recalculate;
        }

        /// <summary>
        /// Raised with the new total when the quantity held of the instrument changes.
        /// </summary>
        public event EventHandler<AggregateQuantityChangedEventArgs> AggregateQuantityChanged;

        #region Methods

        public void UpdateInstrument(InstrumentDefinitionClass instrument)
        {
            _filter.Instrument = instrument;
        }

        public void UpdateAccount(string account)
        {
            Bind(account);
        }

        /// <summary>
        /// The holdings of a sub-account are its own, so the summary follows the sub-account.
        /// </summary>
        public void UpdateSubAccount(string subAccount)
        {
            Bind(subAccount);
        }

        public void UpdateProfileMessage(bool isProfile)
        {
            _view.ShowMessageForProfiles(isProfile);
        }

        public void UpdateProfileMessage(IAllocationIdentifier allocationIdentifier)
        {
            UpdateProfileMessage(allocationIdentifier is ProfileDefinition);
        }

        /// <summary>
        /// Drops the account's holdings and empties the view until an account is given again.
        /// </summary>
        public void Reset()
        {
            Unbind();
            _account = null;
            _view.Update(decimal.MaxValue, string.Empty, decimal.MaxValue, decimal.MaxValue, decimal.MaxValue, decimal.MaxValue);
            OnAggregateQuantityChanged(0);
        }

        public void Dispose()
        {
            _filter.FilterUpdated -= Recalculate;
            _holdings.ListChanged -= HoldingsListChanged;
            Unbind();
        }

        private void Bind(string account)
        {
            if (string.IsNullOrEmpty(account) || account == _account) return;

            _account = account;
            // The list reports the whole rebinding once, through the Recalculate below.
            _holdings.RaiseListChangedEvents = false;
            Unbind();
            PositionsController.Instance.BindToPortfolio(_holdings, account);
            _holdings.RaiseListChangedEvents = true;
            Recalculate();
        }

        private void Unbind()
        {
            foreach (ShareHoldingSummaryModel holding in _holdings.ToList())
            {
                holding.Dispose();
            }
            PositionsController.Instance.Unsubscribe(_holdings);
        }

        private void HoldingsListChanged(object sender, ListChangedEventArgs e)
        {
            Recalculate();
        }

        /// <summary>
        /// Sums the holdings that pass the filter; the average price is weighted by quantity.
        /// </summary>
        private void Recalculate()
        {
            var held = _holdings.Where(holding => _filter.Pass(holding.BaseElement)).ToList();
            decimal quantity = held.Sum(holding => holding.Quantity);
            decimal averagePrice = quantity == 0 ? 0 : held.Sum(holding => holding.Quantity * holding.AveragePrice) / quantity;
            string currency = held.Count == 0 ? string.Empty : held[0].Currency;

            _view.Update(quantity, currency, held.Sum(holding => holding.PurchaseCost), held.Sum(holding => holding.ProfitLoss),
                         held.Sum(holding => holding.MarketValue), averagePrice);
            OnAggregateQuantityChanged(quantity);
        }

        private void OnAggregateQuantityChanged(decimal quantity)
        {
            if (quantity == _aggregateQuantity) return;

            _aggregateQuantity = quantity;
            EventHandler<AggregateQuantityChangedEventArgs> handler = AggregateQuantityChanged;
            if (handler != null) handler(this, new AggregateQuantityChangedEventArgs(quantity));
        }

        #endregion
    }
}
