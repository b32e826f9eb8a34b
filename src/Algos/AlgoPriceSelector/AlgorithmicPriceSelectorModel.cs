/*
 * Holds direction, instrument, bid and ask for the price selector and raises PropertyChanged with
 * the matching property name after each assignment. The ladder's model derives from this class and
 * adds no members of its own, so any property added or changed here changes the ladder's model
 * too.
 */
using System.ComponentModel;

using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoPriceSelector
{
    /// <summary>
    /// The price selector's copy of the aggregator's direction, instrument, bid and ask; raises
    /// PropertyChanged on every set.
    /// </summary>
    internal class AlgorithmicPriceSelectorModel : INotifyPropertyChanged
    {
        private TradeDirection _direction;
        private InstrumentDefinitionClass _instrument;
        private decimal _bid;
        private decimal _ask;

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                OnPropertyChanged("Direction");
            }
        }

        /// <summary>
        /// A null instrument is stored and announced like any other value.
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                OnPropertyChanged("Instrument");
            }
        }

        public decimal Bid
        {
            get { return _bid; }
            set
            {
                _bid = value;
                OnPropertyChanged("Bid");
            }
        }

        public decimal Ask
        {
            get { return _ask; }
            set
            {
                _ask = value;
                OnPropertyChanged("Ask");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the value is stored silently; otherwise handlers run on the
            // setting thread before the setter returns.
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
