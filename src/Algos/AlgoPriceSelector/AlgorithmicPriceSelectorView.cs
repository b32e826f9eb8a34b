/*
 * A NumericUpDown whose arrow buttons step the price through a controller instead of by the fixed
 * increment. The controller comes from the constructor that takes an aggregator, or from setting
 * the EventAggregator property after the parameterless constructor. The controller calls back
 * through the interface methods, and these marshal to the control's thread before setting Value or
 * DecimalPlaces.
 */
using System;
using System.Windows.Forms;
using L2.Business.Algos.EventAggregator;

namespace L2.CommonControls.Algos.AlgoPriceSelector
{
    internal class AlgorithmicPriceSelectorView : NumericUpDownNoWheel, IAlgorithmicPriceSelectorView
    {
        private AlgorithmicPriceSelectorController _controller;
        private IAlgorithmicEventAggregator _eventAggregator=null;

        public AlgorithmicPriceSelectorView()
            : base(false)
        {

        }

        public AlgorithmicPriceSelectorView(IAlgorithmicEventAggregator algorithmicEventAggregator)
            : base(false)
        {
            _controller = new AlgorithmicPriceSelectorController(this, algorithmicEventAggregator);
        }

        private AlgorithmicPriceSelectorController Controller
        {
            get
            {
                // Outside design mode, using the controller before an aggregator has been supplied
                // throws, naming the property to set.
                if (!DesignMode && _controller == null) throw new ArgumentNullException("AlgorithmicPriceSelectorController: Set EventAggregator property to initialise Controller");
                return _controller;
            }
        }

        public IAlgorithmicEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
            set
            {
                _eventAggregator = value;
                if (_eventAggregator != null)
                {
                    // Replacing the aggregator disposes the old controller so it stops listening
                    // to the previous aggregator; assigning null keeps the current controller.
                    if(_controller !=null)
                    {
                        _controller.Dispose();
                    }
                    _controller = new AlgorithmicPriceSelectorController(this, _eventAggregator);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_controller != null) _controller.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void UpButton()
        {
            // When the controller cannot step because no instrument is available, the standard
            // NumericUpDown increment is used instead.
            bool incremented = Controller.Increment(Value);
            if (!incremented) base.UpButton();
            Controller.UpdateDecimalPlaces(Value);
        }

        public override void DownButton()
        {
            bool decremented = Controller.Decrement(Value);
            // As with the up button, a false result falls back to the base decrement before
            // decimal places are refreshed.
            if (!decremented) base.DownButton();
            Controller.UpdateDecimalPlaces(Value);
        }

        void IAlgorithmicPriceSelectorView.UpdatePrice(decimal price)
        {
            UpdatePriceInternal(price);
        }

        private void UpdatePriceInternal(decimal price)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread re-runs this method, which then takes the else
                // branch.
                Invoke(new MethodInvoker(() => UpdatePriceInternal(price)));
            }
            else
            {
                // Setting Value outside Minimum and Maximum makes NumericUpDown throw
                // ArgumentOutOfRangeException.
                Value = price;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Runs on every value change, including typed entries, so the shown decimal places
            // follow the value before listeners are notified.
            Controller.UpdateDecimalPlaces(Value);
            base.OnValueChanged(e);
        }

        void IAlgorithmicPriceSelectorView.UpdatePriceDecimalPlaces(int decimalPlaces)
        {
            UpdatePriceDecimalPlacesInternal(decimalPlaces);
        }

        private void UpdatePriceDecimalPlacesInternal(int decimalPlaces)
        {
            if (InvokeRequired)
            {
                // Uses the same re-entrant Invoke pattern as UpdatePriceInternal.
                Invoke(new MethodInvoker(() => UpdatePriceDecimalPlacesInternal(decimalPlaces)));
            }
            else
            {
                DecimalPlaces = decimalPlaces;
            }
        }
    }
}
