/*
 * Holds the instrument search state and raises PropertyChanged after each property set, passing
 * the property name so a listener can tell which view element to refresh.
 */
using System.ComponentModel;
using L2.Business;
using L2.Business.Pricing.Common;

namespace L2.CommonControls.TradeInput.InstrumentSearch
{
    internal class TradeInputInstrumentSearchModel : INotifyPropertyChanged
    {
        private InstrumentDefinitionClass _instrumentDefinition;
        private MarketStatus _marketStatus;
        private string _marketStatusTooltip;

        public InstrumentDefinitionClass InstrumentDefinition
        {
            get
            {
                return _instrumentDefinition;
            }
            set
            {
                _instrumentDefinition = value;
                OnPropertyChanged("InstrumentDefinition");
            }
        }

        public MarketStatus MarketStatus
        {
            get
            {
                return _marketStatus;
            }
            set
            {
                _marketStatus = value;
                OnPropertyChanged("MarketStatus");
            }
        }

        public string MarketStatusTooltip
        {
            get
            {
                return _marketStatusTooltip;
            }
            set
            {
                _marketStatusTooltip = value;
                OnPropertyChanged("MarketStatusTooltip");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters call this without comparing old and new values, so assigning an equal value
        /// still notifies; with no subscribers the event is null and nothing is raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
