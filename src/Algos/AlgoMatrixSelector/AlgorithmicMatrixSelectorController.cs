using System;
using System.Collections.Generic;

using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.Info;

namespace L2.CommonControls.Algos.AlgoMatrixSelector
{
    /// <summary>
    /// Gives the matrix view the aggregator's quantity keys and puts a clicked key's quantity into
    /// the aggregator's size; clicking the same quantity again (or the one the size already
    /// holds) adds it, so 100 clicked three times gives 300.
    /// </summary>
    public class AlgorithmicMatrixSelectorController : IDisposable
    {
        private readonly IAlgorithmicMatrixSelectorView _algorithmicMatrixSelectorView;
        private readonly IAlgorithmicEventAggregator _algorithmicEventAggregator;
        private decimal _lastQtyClicked;

        public AlgorithmicMatrixSelectorController(IAlgorithmicMatrixSelectorView algorithmicMatrixSelectorView, IAlgorithmicEventAggregator algorithmicEventAggregator)
        {
            _algorithmicMatrixSelectorView = algorithmicMatrixSelectorView;
            _algorithmicEventAggregator = algorithmicEventAggregator;
        }

        /// <summary>The nine quantity keys, row by row.</summary>
        public IList<AlgorithmicMatrixQuantity> Matrix
        {
            get { return _algorithmicEventAggregator.QuantityMatrix; }
        }

        public void ConfigureButtons()
        {
            _algorithmicMatrixSelectorView.UpdateButtons();
        }

        public void UpdateVolume(int index)
        {
            decimal quantity = Matrix[index].Quantity;
            if (_lastQtyClicked == quantity || _algorithmicEventAggregator.Size == quantity)
                _algorithmicEventAggregator.Size += quantity;
            else
                _algorithmicEventAggregator.Size = quantity;
            _lastQtyClicked = quantity;
        }

        public void ResetLastQtyClicked()
        {
            _lastQtyClicked = 0;
        }

        public void Dispose()
        {
        }
    }
}
