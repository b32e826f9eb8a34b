/*
 * Adapts a portfolio definition into a summary row. Each property reads straight from the wrapped
 * definition, and the definition's change notifications are raised again under this row's property
 * names. The constructor subscribes to the definition and Dispose unsubscribes, so every instance,
 * clones included, must be disposed to detach.
 */
using System;
using System.ComponentModel;
using L2.Business;
using L2.Business.Positions.Binding;
using L2.Business.Positions.Decorators;
using L2.Business.Positions.XMLBinding;

namespace L2.CommonControls.ShareHoldingSummary
{
    class ShareHoldingSummaryModel : IPositionAdapter, INotifyPropertyChanged, IDisposable
    {
        private PortfolioDefinition _portfolioDefinition;

        public ShareHoldingSummaryModel(PortfolioDefinition def)
        {
            BaseElement = def;
            BaseElement.PropertyChanged += HandleBaseElementPropertyChanged;
        }

        public string PrimaryKey => BaseElement.PrimaryKey;
        public string Account => _portfolioDefinition.Account;
        public decimal Quantity => _portfolioDefinition.OpenSizeDecimal;
        public string Currency => _portfolioDefinition.OrderCurrency.Prefix;
        public decimal PurchaseCost => _portfolioDefinition.BookCostDecimal;
        public decimal ProfitLoss => _portfolioDefinition.ProfitLoss;
        public decimal ProfitLossPerc => _portfolioDefinition.ProfitLossPerc;
        public decimal MarketValue => _portfolioDefinition.Consideration;
        public decimal AveragePrice => _portfolioDefinition.PriceDecimal;
        public InstrumentDefinitionClass InstrumentDefinition => _portfolioDefinition.Instrument;

        public PosKeeperEntry BaseElement
        {
            get
            {
                return _portfolioDefinition;
            }
            set
            {
                // The cast throws InvalidCastException for any entry that is not a
                // PortfolioDefinition. Reassigning does not move the change subscription made in
                // the constructor.
                _portfolioDefinition = (PortfolioDefinition)value;
            }
        }

        /// <summary>
        /// Builds a second adapter over the same definition with its own subscription, so both
        /// adapters raise changes and each one needs disposing.
        /// </summary>
        public ShareHoldingSummaryModel Clone()
        {
            return new ShareHoldingSummaryModel(_portfolioDefinition);
        }

        protected void HandleBaseElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Translates source names into this model's names: Consideration becomes MarketValue,
            // and both OpenSize and OpenSizeDecimal become Quantity. Unlisted names such as
            // ProfitLossPerc pass through unchanged, which lines up only where the names coincide.
            switch (e.PropertyName)
            {
                case "PriceDecimal":
                    OnPropertyChanged("AveragePrice");
                    break;
                case "Consideration":
                    OnPropertyChanged("MarketValue");
                    break;
                case "ProfitLoss":
                    OnPropertyChanged("ProfitLoss");
                    break;
                case "BookCostDecimal":
                    OnPropertyChanged("PurchaseCost");
                    break;
                case "OrderCurrency":
                    OnPropertyChanged("Currency");
                    break;
                case "OpenSize":
                case "OpenSizeDecimal":
                    OnPropertyChanged("Quantity");
                    break;
                default:
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Annotations.NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Unsubscribes from whatever BaseElement currently holds, which must be the element
            // subscribed in the constructor.
            BaseElement.PropertyChanged -= HandleBaseElementPropertyChanged;
        }
    }
}
