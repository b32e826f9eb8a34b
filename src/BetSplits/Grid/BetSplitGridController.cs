using System.Collections.Generic;
using L2.Business;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// Controller for the BetSplitGrid
    /// </summary>
    public class BetSplitGridController
    {
        /// <summary>
        /// The UI control thats managed by this controller
        /// </summary>
        private IBetSplitGridControl _control;

        /// <summary>
        /// The UI control thats managed by this controller
        /// </summary>
        public IBetSplitGridControl Control { get { return _control; } set { _control = value; } }

        /// <summary>
        /// The model for this controller
        /// </summary>
        private readonly BetSplitGridModel _model = new BetSplitGridModel();

        /// <summary>
        /// Instantiates a new BetSplitsGridController
        /// </summary>
        public BetSplitGridController() { _model.Controller = this; }

        /// <summary>
        /// Returns the current splits dictionary
        /// </summary>
        public Dictionary<int, SplitDetails> CurrentSplits { get { return _model.CurrentSplits; } }

        /// <summary>
        /// Gets or sets the current position definition
        /// </summary>
        public PositionDefinition Position { get { return _model.Position; } set { _model.Position = value; } }

        /// <summary>
        /// Informs the model that a split has changed
        /// </summary>
        /// <param name="index"></param>
        /// <param name="size"></param>
        public void SplitChanged(int index, string size, string stop, string stopType, string limit)
        {
            // Values arrive as raw cell text. The model parses them, then pushes the remaining
            // size and validity back through this controller to the control.
            _model.SplitChanged(index, size, stop, stopType, limit);
        }

        /// <summary>
        /// Updates the UI with the makeup of the current splits
        /// </summary>
        /// <param name="whatsLeft"></param>
        internal void UpdateSplitRemaining(double whatsLeft)
        {
            // Control must be set before Position is assigned or any split changes, because the
            // model calls back here during both and a null control throws. A negative value means
            // the splits add up to more than the position size.
            _control.SplitRemainingChanged(whatsLeft);
        }

        /// <summary>
        /// Updates the UI with the validity of the current splits
        /// </summary>
        /// <param name="isValid"></param>
        internal void UpdateValidity(bool isValid) { _control.UpdateValidity(isValid); }

        /// <summary>
        /// Returns the size remaining for the next split after adding existing splits
        /// </summary>
        public double GetSizeRemaining { get { return _model.GetSizeRemaining(); } }

        /// <summary>
        /// Indicates whether the current position has a stop price
        /// </summary>
        public bool HasStopPrice { get { return _model.HasStopPrice; } }

        /// <summary>
        /// Indicates whether the current position has a limit price
        /// </summary>
        public bool HasLimitPrice { get { return _model.HasLimitPrice; } }

        /// <summary>
        /// Gets or sets the string value of the Stop price for the new row when
        /// populating the grid
        /// </summary>
        public string NewRowStopPrice { get { return _model.StopPriceForDisplay; } set { _model.StopPriceForDisplay = value; } }

        /// <summary>
        /// Gets or sets the string value of the Limit price for the new row when
        /// populating the grid
        /// </summary>
        public string NewRowLimitPrice { get { return _model.LimitPriceForDisplay; } set { _model.LimitPriceForDisplay = value; } }
    }
}
