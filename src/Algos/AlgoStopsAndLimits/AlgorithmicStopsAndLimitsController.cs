/*
 * Clears the stop and limit distance inputs on a stops-and-limits view whenever the deal ticket is
 * reset or the instrument changes, and offers the view a fixed list of stop types. A
 * DealTicketReset from the shared aggregator resets both distances directly. An InstrumentChanged
 * copies the aggregator's instrument into a private model, and the model's "Instrument" property
 * change triggers the same two resets. The view can also ask for resets through the public Check
 * and Configure methods. Dispose detaches the aggregator handlers once.
 */
using System;

using System.ComponentModel;

using L2.Business.Algos.EventAggregator;

namespace L2.CommonControls.Algos.AlgoStopsAndLimits
{
    public class AlgorithmicStopsAndLimitsController : IDisposable
    {
        private readonly IAlgorithmicStopsAndLimitsView _algorithmicStopsAndLimitsView;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        private readonly AlgorithmicStopsAndLimitsModel _algorithmicStopsAndLimitsModel;
        /// <summary>
        /// The stop types offered to the view; only Non-Guaranteed is ever added, in the
        /// constructor.
        /// </summary>
        private readonly BindingList<StopTypeModel> _stopTypes;
        /// <summary>
        /// Set by Dispose(bool) and read by the model's change handler, which Dispose does not
        /// detach.
        /// </summary>
        private bool _isDisposed;

        public AlgorithmicStopsAndLimitsController(IAlgorithmicStopsAndLimitsView algorithmicStopsAndLimitsView, IAlgorithmicEventAggregator algorithmicEventAggregator)
        {
            this._algorithmicStopsAndLimitsView = algorithmicStopsAndLimitsView;
            this._algorithmicStopsAndLimitsModel = new AlgorithmicStopsAndLimitsModel();
            this._algorithmicStopsAndLimitsModel.PropertyChanged += AlgorithmicStopsAndLimitsModelOnPropertyChanged;
            this._algorithmicEventAggregator = algorithmicEventAggregator;
            this._algorithmicEventAggregator.DealTicketReset += AlgorithmicEventAggregatorOnDealTicketReset;
            this._algorithmicEventAggregator.InstrumentChanged += AlgorithmicEventAggregatorOnInstrumentChanged;
            this._stopTypes = new BindingList<StopTypeModel>();
            this._stopTypes.Add(new StopTypeModel("Non-Guaranteed", AlgorithmicStopType.NonGuaranteed));
        }

        /// <summary>
        /// Returns the same list instance each time, so a control bound to it sees any later
        /// additions.
        /// </summary>
        public BindingList<StopTypeModel> StopTypes
        {
            get { return _stopTypes; }
        }

        private void AlgorithmicEventAggregatorOnDealTicketReset(object sender, EventArgs eventArgs)
        {
            _algorithmicStopsAndLimitsView.ResetStopDistance();
            _algorithmicStopsAndLimitsView.ResetLimitDistance();
        }

        private void AlgorithmicEventAggregatorOnInstrumentChanged(object sender, EventArgs eventArgs)
        {
            // The resets for a new instrument happen in the model's change handler, not here.
            this._algorithmicStopsAndLimitsModel.Instrument = this._algorithmicEventAggregator.Instrument;
        }

        private void AlgorithmicStopsAndLimitsModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // After disposal the model can still raise PropertyChanged into this handler, so the
            // flag stops any further calls on the view.
            if (_isDisposed) return;

            if (args.PropertyName == "Instrument")
            {
                _algorithmicStopsAndLimitsView.ResetStopDistance();
                _algorithmicStopsAndLimitsView.ResetLimitDistance();
            }
        }

        /// <summary>
        /// Only null or empty text resets the stop distance, so "" resets it and "5" leaves it
        /// unchanged.
        /// </summary>
        public void CheckStopDistanceReset(string stopDistanceText)
        {
            if (string.IsNullOrEmpty(stopDistanceText))
            {
                _algorithmicStopsAndLimitsView.ResetStopDistance();
            }
        }

        /// <summary>
        /// Works like CheckStopDistanceReset, but for the limit distance.
        /// </summary>
        public void CheckLimitDistanceReset(string limitDistanceText)
        {
            if (string.IsNullOrEmpty(limitDistanceText))
            {
                _algorithmicStopsAndLimitsView.ResetLimitDistance();
            }
        }

        /// <summary>
        /// Configuring a selector always starts it from its reset state.
        /// </summary>
        public void ConfigureStopDistanceSelector()
        {
            _algorithmicStopsAndLimitsView.ResetStopDistance();
        }

        public void ConfigureLimitDistanceSelector()
        {
            _algorithmicStopsAndLimitsView.ResetLimitDistance();
        }

        /// <summary>
        /// Asks the view to refresh its stop type choices, for example from StopTypes.
        /// </summary>
        public void ConfigureStopTypeSelector()
        {
            _algorithmicStopsAndLimitsView.UpdateStopTypes();
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Runs only once; later calls return at once. Both InstrumentChanged and DealTicketReset are
        /// detached here, so neither reaches this controller after disposal.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_isDisposed) return;

            if (disposing)
            {
                _algorithmicEventAggregator.InstrumentChanged -= AlgorithmicEventAggregatorOnInstrumentChanged;
                _algorithmicEventAggregator.DealTicketReset -= AlgorithmicEventAggregatorOnDealTicketReset;
            }

            // The flag is set even when disposing is false, so later calls still return at once.
            _isDisposed = true;
        }
    }
}
