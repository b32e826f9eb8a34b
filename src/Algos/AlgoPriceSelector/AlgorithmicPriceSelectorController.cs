/*
 * A controller that mirrors the event aggregator's direction, instrument, bid and ask into a
 * private model, and steps prices through the instrument's tick matrix. Results are pushed to the
 * view with UpdatePrice. The constructor subscribes to the four change events and then copies the
 * current values, so the model is filled before any event arrives. Increment and Decrement step a
 * positive price directly. Otherwise they start from the bid for Sell or Cross and from the ask
 * for Buy. Dispose unsubscribes and disposes the pricing service this controller created.
 */
using System;
using L2.Business;
using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.PricingService;
using L2.GeneralFunctionLibrary;
using TradeDirection = L2.GeneralFunctionLibrary.EnumTypes.TradeDirection;

namespace L2.CommonControls.Algos.AlgoPriceSelector
{
    public class AlgorithmicPriceSelectorController : IDisposable
    {
        /// <summary>
        /// Results flow only outward to the view; the controller never reads a value back from it.
        /// </summary>
        private readonly IAlgorithmicPriceSelectorView _algorithmicPriceSelectorView;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        /// <summary>
        /// Owned by this controller: it is created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly AlgorithmicPricingService _algorithmicPricingService;
        private readonly AlgorithmicPriceSelectorModel _algorithmicPriceSelectorModel;
        /// <summary>
        /// Guards Dispose so a second call does nothing.
        /// </summary>
        private bool _isDisposed;

        public AlgorithmicPriceSelectorController(IAlgorithmicPriceSelectorView algorithmicPriceSelectorView, IAlgorithmicEventAggregator algorithmicEventAggregator)
        {
            _algorithmicPriceSelectorView = algorithmicPriceSelectorView;
            _algorithmicPriceSelectorModel = new AlgorithmicPriceSelectorModel();

            _algorithmicEventAggregator = algorithmicEventAggregator;
            // Handlers are attached before the initial values are copied. An event raised in
            // between then only writes the same value twice rather than being missed.
            _algorithmicEventAggregator.DirectionChanged += AlgorithmicEventAggregatorOnDirectionChanged;
            _algorithmicEventAggregator.InstrumentChanged += AlgorithmicEventAggregatorOnInstrumentChanged;
            _algorithmicEventAggregator.BidChanged += AlgorithmicEventAggregatorOnBidChanged;
            _algorithmicEventAggregator.AskChanged += AlgorithmicEventAggregatorOnAskChanged;
            _algorithmicPricingService = new AlgorithmicPricingService(_algorithmicEventAggregator);
            // Seeds the model with the aggregator's current values, since the change events report
            // only later changes.
            _algorithmicPriceSelectorModel.Direction = _algorithmicEventAggregator.Direction;
            _algorithmicPriceSelectorModel.Instrument = _algorithmicEventAggregator.Instrument;
            _algorithmicPriceSelectorModel.Bid = _algorithmicEventAggregator.Bid;
            _algorithmicPriceSelectorModel.Ask = _algorithmicEventAggregator.Ask;
        }

        private void AlgorithmicEventAggregatorOnDirectionChanged(object sender, EventArgs eventArgs)
        {
            _algorithmicPriceSelectorModel.Direction = _algorithmicEventAggregator.Direction;
        }

        private void AlgorithmicEventAggregatorOnInstrumentChanged(object sender, EventArgs eventArgs)
        {
            _algorithmicPriceSelectorModel.Instrument = _algorithmicEventAggregator.Instrument;
        }

        private void AlgorithmicEventAggregatorOnBidChanged(object sender, EventArgs eventArgs)
        {
            _algorithmicPriceSelectorModel.Bid = _algorithmicEventAggregator.Bid;
        }

        private void AlgorithmicEventAggregatorOnAskChanged(object sender, EventArgs eventArgs)
        {
            _algorithmicPriceSelectorModel.Ask = _algorithmicEventAggregator.Ask;
        }

        /// <summary>
        /// Returns false only when there is no instrument or tick matrix, so the caller can fall
        /// back to its own stepping. Otherwise it returns true even when nothing is pushed, for
        /// example when price is zero or negative and the direction is none of Sell, Buy or Cross.
        /// </summary>
        public bool Increment(decimal price)
        {
            var instrument = _algorithmicPriceSelectorModel.Instrument;
            if (instrument == null || instrument.TickMatrix == null)
                //instrument needs to be available
                return false;

            // A price of zero or below is treated as nothing entered, so the starting point comes
            // from the market side for the current direction.
            if (price > decimal.Zero)
            {
                var newPrice = instrument.TickMatrix.Increment(price);
                _algorithmicPriceSelectorView.UpdatePrice(newPrice);
            }
            else
            {
                //no price entered so we want to autoincrement based on the section the price is in
                if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Sell)
                {
                    // Sell and Cross start from the bid; Buy starts from the ask.
                    decimal price1 = _algorithmicPriceSelectorModel.Bid;
                    decimal newPrice = instrument.TickMatrix.Increment(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
                else if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Buy)
                {
                    decimal price1 = _algorithmicPriceSelectorModel.Ask;
                    decimal newPrice = instrument.TickMatrix.Increment(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
                else if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Cross)
                {
                    decimal price1 = _algorithmicPriceSelectorModel.Bid;
                    decimal newPrice = instrument.TickMatrix.Increment(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors Increment, calling the tick matrix's Decrement with the same choice of starting
        /// price and the same return rules.
        /// </summary>
        public bool Decrement(decimal price)
        {
            var instrument = _algorithmicPriceSelectorModel.Instrument;
            if (instrument == null || instrument.TickMatrix == null)
                //instrument needs to be available
                return false;

            // A positive price is stepped down from itself; zero or below falls through to the bid
            // or ask below.
            if (price > decimal.Zero)
            {
                var newPrice = instrument.TickMatrix.Decrement(price);
                _algorithmicPriceSelectorView.UpdatePrice(newPrice);
            }
            else
            {
                //no price entered so we want to autodecrement based on the section the price is in
                if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Sell)
                {
                    decimal price1 = _algorithmicPriceSelectorModel.Bid;
                    decimal newPrice = instrument.TickMatrix.Decrement(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
                else if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Buy)
                {
                    decimal price1 = _algorithmicPriceSelectorModel.Ask;
                    decimal newPrice = instrument.TickMatrix.Decrement(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
                else if (_algorithmicPriceSelectorModel.Direction == TradeDirection.Cross)
                {
                    decimal price1 = _algorithmicPriceSelectorModel.Bid;
                    decimal newPrice = instrument.TickMatrix.Decrement(price1);
                    _algorithmicPriceSelectorView.UpdatePrice(newPrice);
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the view's displayed decimal places to the count MathsHelper reports for the price,
        /// so a stepped value shows all of its digits.
        /// </summary>
        public void UpdateDecimalPlaces(decimal price)
        {
            int decimalPlaces = MathsHelper.NumberDecimalPlaces(price);
            _algorithmicPriceSelectorView.UpdatePriceDecimalPlaces(decimalPlaces);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// No finalizer exists, so disposing is always true here and both the unsubscribing and the
        /// service disposal run on the first call.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_isDisposed) return;
            if (disposing)
            {
                _algorithmicEventAggregator.DirectionChanged -= AlgorithmicEventAggregatorOnDirectionChanged;
                _algorithmicEventAggregator.InstrumentChanged -= AlgorithmicEventAggregatorOnInstrumentChanged;
                _algorithmicEventAggregator.BidChanged -= AlgorithmicEventAggregatorOnBidChanged;
                _algorithmicEventAggregator.AskChanged -= AlgorithmicEventAggregatorOnAskChanged;
                // Unsubscribing first keeps the aggregator from calling back into this controller
                // after it is torn down.
                _algorithmicPricingService.Dispose();
            }
            _isDisposed = true;
        }
    }
}
