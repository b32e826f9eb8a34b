/*
 * Relays market state from an event aggregator through a private model to a ladder view. The
 * constructor subscribes to the model's PropertyChanged, then to the aggregator's four change
 * events, creates a pricing service from the same aggregator, and finally copies the aggregator's
 * current values into the model. Each aggregator handler copies one value into the model. The
 * model's PropertyChanged handler then picks the matching view update by property name. Dispose
 * detaches the aggregator handlers, disposes the pricing service and sets a flag that stops any
 * later model notification from reaching the view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.PricingService;

namespace L2.CommonControls.Algos.AlgoLadder
{
    /// <summary>
    /// Owns only the model and the pricing service it creates; the view and the aggregator come
    /// from the caller and are not disposed here.
    /// </summary>
    public class AlgorithmicLadderController : IDisposable
    {
        #region Fields
        private readonly IAlgorithmicLadderView _algorithmicLadderView;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        /// <summary>
        /// Created from the same aggregator and referenced again only by Dispose, which releases
        /// it.
        /// </summary>
        private readonly AlgorithmicPricingService _algorithmicPricingService;
        private readonly AlgorithmicLadderModel _algorithmicLadderModel;
        /// <summary>
        /// Set once by Dispose; it makes repeated Dispose calls do nothing and blocks model
        /// notifications that arrive afterwards.
        /// </summary>
        private bool _isDisposed;
        #endregion

        #region Constructors
        public AlgorithmicLadderController(IAlgorithmicLadderView algorithmicLadderView, IAlgorithmicEventAggregator algorithmicEventAggregator)
        {
            _algorithmicLadderView = algorithmicLadderView;

            // Setup Model.
            _algorithmicLadderModel = new AlgorithmicLadderModel();
            // Subscribed before the initial values are copied at the end of the constructor, so
            // those first assignments can already reach the view.
            _algorithmicLadderModel.PropertyChanged += AlgorithmicLadderModelOnPropertyChanged;
            
            // Setup Event Aggregator.
            _algorithmicEventAggregator = algorithmicEventAggregator;
            _algorithmicEventAggregator.DirectionChanged += AlgorithmicEventAggregatorOnDirectionChanged;
            _algorithmicEventAggregator.InstrumentChanged += AlgorithmicEventAggregatorOnInstrumentChanged;
            _algorithmicEventAggregator.BidChanged += AlgorithmicEventAggregatorOnBidChanged;
            _algorithmicEventAggregator.AskChanged += AlgorithmicEventAggregatorOnAskChanged;

            // Setup Pricing Service.
            _algorithmicPricingService = new AlgorithmicPricingService(_algorithmicEventAggregator);

            // Grab initial default values.
            _algorithmicLadderModel.Direction = _algorithmicEventAggregator.Direction;
            // Each assignment goes through the model, so the view is seeded by the same path that
            // later live updates take.
            _algorithmicLadderModel.Instrument = _algorithmicEventAggregator.Instrument;
            _algorithmicLadderModel.Bid = _algorithmicEventAggregator.Bid;
            _algorithmicLadderModel.Ask = _algorithmicEventAggregator.Ask;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Propogate Direction information down to the relivent view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void AlgorithmicEventAggregatorOnDirectionChanged(object sender, EventArgs eventArgs)
        {
            // The value is read back from the aggregator, because the plain EventArgs carry no
            // data.
            _algorithmicLadderModel.Direction = _algorithmicEventAggregator.Direction;
        }

        /// <summary>
        /// Propogate Instrument information down to the relivent view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void AlgorithmicEventAggregatorOnInstrumentChanged(object sender, EventArgs eventArgs)
        {
            _algorithmicLadderModel.Instrument = _algorithmicEventAggregator.Instrument;
        }

        /// <summary>
        /// Propogate Bid information also amalgamate the bid price data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlgorithmicEventAggregatorOnBidChanged(object sender, EventArgs e)
        {
            // The view is not touched here; it is updated when the model raises PropertyChanged
            // for "Bid".
            _algorithmicLadderModel.Bid = _algorithmicEventAggregator.Bid;
        }

        /// <summary>
        /// Propogate Ask information also amalgamate the ask price data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlgorithmicEventAggregatorOnAskChanged(object sender, EventArgs e)
        {
            _algorithmicLadderModel.Ask = _algorithmicEventAggregator.Ask;
        }

        /// <summary>
        /// The names are compared as literal strings and must match the model's property names; any
        /// other name is ignored and leaves the view unchanged.
        /// </summary>
        private void AlgorithmicLadderModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // The model is never unsubscribed, so this check keeps a disposed controller from
            // writing to the view.
            if (_isDisposed) return;

            if (args.PropertyName == "Direction")
            {
                _algorithmicLadderView.UpdateLadderDirection(_algorithmicLadderModel.Direction);
            }

            else if (args.PropertyName == "Instrument")
            {
                _algorithmicLadderView.UpdateLadderInstrument(_algorithmicLadderModel.Instrument);
            }

            else if (args.PropertyName == "Bid")
            {
                _algorithmicLadderView.UpdateLadderBid(_algorithmicLadderModel.Bid);
            }

            else if (args.PropertyName == "Ask")
            {
                _algorithmicLadderView.UpdateLadderAsk(_algorithmicLadderModel.Ask);
            }
        }
        #endregion

        #region IDisposable Pattern

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // A second call returns here, so the handlers are not removed twice and the pricing
            // service is not disposed twice.
            if (_isDisposed) return;

            if (disposing)
            {
                // Clear
                _algorithmicEventAggregator.DirectionChanged -= AlgorithmicEventAggregatorOnDirectionChanged;
                _algorithmicEventAggregator.InstrumentChanged -= AlgorithmicEventAggregatorOnInstrumentChanged;
                _algorithmicEventAggregator.BidChanged -= AlgorithmicEventAggregatorOnBidChanged;
                _algorithmicEventAggregator.AskChanged -= AlgorithmicEventAggregatorOnAskChanged;
                // Disposed after the handlers are detached, so no aggregator event can reach this
                // controller once the service is gone.
                _algorithmicPricingService.Dispose();
            }

            // Set whether or not disposing is true, so the PropertyChanged guard applies on both
            // paths.
            _isDisposed = true;
        }
        #endregion
    }
}
