/*
 * Keeps a direction-selector view's side images in step with a shared event aggregator's trade
 * direction. The aggregator holds the direction that counts: the public Direction property reads
 * and writes it, its DirectionChanged event copies the value into a private model, and the model's
 * Direction change notification drives the view's UpdateSideImages. A deal-ticket reset clears the
 * aggregator's direction to NotSet. Dispose detaches from both aggregator events, and model
 * notifications are ignored after that.
 */
using System;
using System.Windows.Forms;
using L2.Business.Algos.EventAggregator;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoDirectionSelector
{
    public class AlgorithmicDirectionSelectorController : IDisposable
    {
        private readonly IAlgorithmicDirectionSelectorView _directionSelectorView;
        private readonly AlgorithmicDirectionSelectorModel _directionSelectorModel;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        private bool _isDisposed;

        public AlgorithmicDirectionSelectorController(IAlgorithmicDirectionSelectorView directionSelectorView, IAlgorithmicEventAggregator algorithmicEventAggregator)
        {
            _directionSelectorView = directionSelectorView;
            _directionSelectorModel = new AlgorithmicDirectionSelectorModel();
            _directionSelectorModel.PropertyChanged += DirectionSelectorModelOnPropertyChanged;
            _algorithmicEventAggregator = algorithmicEventAggregator;
            _algorithmicEventAggregator.DealTicketReset += AlgorithmicEventAggregatorOnDealTicketReset;
            _algorithmicEventAggregator.DirectionChanged += AlgorithmicEventAggregatorOnDirectionChanged;
            // Runs after the model handler is attached, so any change notification from this first
            // copy reaches the view.
            _directionSelectorModel.Direction = algorithmicEventAggregator.Direction;
        }
        private void AlgorithmicEventAggregatorOnDealTicketReset(object sender, EventArgs eventArgs)
        {
            // Writes to the aggregator rather than the model; the model picks up NotSet through
            // the DirectionChanged handler if the aggregator raises that event.
            _algorithmicEventAggregator.Direction = TradeDirection.NotSet;
        }

        private void AlgorithmicEventAggregatorOnDirectionChanged(object sender, EventArgs eventArgs)
        {
            _directionSelectorModel.Direction = _algorithmicEventAggregator.Direction;
        }

        private void DirectionSelectorModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Dispose leaves the model subscription in place, so this flag is what stops view
            // updates after disposal.
            if (_isDisposed) return;
            if (args.PropertyName == "Direction")
            {
                _directionSelectorView.UpdateSideImages(_directionSelectorModel.Direction);
            }
        }

        /// <summary>
        /// Setting this does not touch the model directly; the view updates only once the
        /// aggregator reports the change.
        /// </summary>
        public TradeDirection Direction
        {
            get { return _algorithmicEventAggregator.Direction; }
            set
            {
                _algorithmicEventAggregator.Direction = value;
            }
        }

        public void UpdateVisualState(TradeDirection direction)
        {
            _directionSelectorView.UpdateVisualState(direction);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);            
        }
        
        private void Dispose(bool disposing)
        {
            if (_isDisposed) return;
            if (disposing)
            {
                _algorithmicEventAggregator.DirectionChanged -= AlgorithmicEventAggregatorOnDirectionChanged;
                _algorithmicEventAggregator.DealTicketReset -= AlgorithmicEventAggregatorOnDealTicketReset;
            }
            _isDisposed = true;
        }

        #endregion IDisposable Members
    }
}
