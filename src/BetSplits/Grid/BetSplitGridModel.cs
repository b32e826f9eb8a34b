using System.Collections.Generic;
using System.Linq;
using L2.Business;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// The model for the BetSplitGridController
    /// </summary>
    internal class BetSplitGridModel
    {
        /// <summary>
        /// Matched case-insensitively under the current culture, so "g" also counts as a guaranteed
        /// stop.
        /// </summary>
        private const string GuaranteedStopSymbol = "G";

        /// <summary>
        /// A dictionary of the current bet splits (key is the 1 based id of the split)
        /// </summary>
        private readonly Dictionary<int, SplitDetails> _splits = new Dictionary<int, SplitDetails>();

        /// <summary>
        /// The controller for this model
        /// </summary>
        private BetSplitGridController _controller;

        /// <summary>
        /// The controller for this model
        /// </summary>
        public BetSplitGridController Controller { get { return _controller; } set { _controller = value; } }

        /// <summary>
        /// Returns the current splits dictionary
        /// </summary>
        public Dictionary<int, SplitDetails> CurrentSplits { get { return _splits; } }

        /// <summary>
        /// The position on which we're working
        /// </summary>
        private PositionDefinition _position;

        /// <summary>
        /// Gets or sets the current position definition
        /// </summary>
        public PositionDefinition Position 
        { 
            get { return _position; } 
            set
            {
                _position = value;
                // A null value throws here, because the total check reads Quantity at once. Only
                // the size total is rechecked here; stop rules are checked in SplitChanged for the
                // edited row.
                _controller.UpdateValidity(IsSplitTotalValid());
            }
        }

        /// <summary>
        /// Indicates whether the current position has a stop price
        /// </summary>
        public bool HasStopPrice
        {
            get
            {
                if (_position == null) 
                    return false;
                double price;
                // Reads the same position through the controller. A blank, unparseable, zero or
                // negative price means no stop; the limit below follows the same rule.
                double.TryParse(_controller.Position.StopPrice, out price);
                return price > 0.0;
            }
        }

        /// <summary>
        /// Indicates whether the current position has a limit price
        /// </summary>
        public bool HasLimitPrice
        {
            get { if (_position == null) return false;
                double limit;
                double.TryParse(_controller.Position.LimitPrice, out limit);
                return limit > 0.0;
            }
        }

        /// <summary>
        /// Gets or sets the string value of the Stop price for the new row from
        /// the controller when populating the grid.
        /// </summary>
        public string StopPriceForDisplay { get { return _stopPriceDisplay; } set { _stopPriceDisplay = value; } }

        /// <summary>
        /// Gets or sets the string value of the Limit price for the new row from
        /// the controller when populating the grid.
        /// </summary>
        public string LimitPriceForDisplay { get { return _limitPriceDisplay; } set { _limitPriceDisplay = value; } }

        /// <summary>
        /// Stop price for the splits grid
        /// </summary>
        private string _stopPriceDisplay;

        /// <summary>
        /// Limit price for the splits grid
        /// </summary>
        private string _limitPriceDisplay;

        /// <summary>
        /// Informs the model that a split has changed
        /// </summary>
        /// <param name="index"></param>
        /// <param name="size"></param>
        public void SplitChanged(int index, string size, string stop, string stopType, string limit)
        {
            var sizeValue = 0.0;
            var stopValue = 0.0;
            var limitValue = 0.0;
            // TryParse leaves 0 on failure, so blank or non-numeric size, stop or limit text
            // counts as zero.
            double.TryParse(size, out sizeValue);
            double.TryParse(stop, out stopValue);
            double.TryParse(limit, out limitValue);

            // A zero size deletes the split. A negative size matches neither branch, so any
            // existing entry for that index stays as it was.
            if (sizeValue == 0 && _splits.ContainsKey(index))
            {
                _splits.Remove(index);
            }
            else if (sizeValue > 0)
            {
                var sd = new SplitDetails(index, sizeValue, stopValue, stopType, limitValue);

                if (_splits.ContainsKey(index))
                {
                    _splits[index] = sd;
                }
                else
                {
                    _splits.Add(index, sd);
                }
            }
            // Only the stop of the row just edited is checked; stops on other rows are not
            // rechecked.
            var stopValid = IsSplitStopValid(stop, stopType);
            // Evaluated on its own line so the remaining-size update inside it still runs when the
            // stop is invalid; placing it after && would skip that update.
            var splitsValid = IsSplitTotalValid();
            _controller.UpdateValidity(stopValid && splitsValid);
        }

        /// <summary>
        /// Returns whether the stop value entered in the grid is valid
        /// </summary>
        /// <param name="stop"></param>
        /// <param name="stopType"></param>
        /// <returns></returns>
        private bool IsSplitStopValid(string stop, string stopType)
        {
            var isClear = true;
            double stopVal = 0;
            if (double.TryParse(stop, out stopVal))
            {
                if (stopVal > 0)
                {
                    isClear = false;
                }
            }
            // Examples: stop "1.5" with a blank type is invalid; type "G" with a blank or zero
            // stop is invalid; a non-positive stop with any other type passes.
            if (string.IsNullOrEmpty(stopType) && !isClear)
            {
                return false; // If stop value set, stop type required
            }
            if (!string.IsNullOrEmpty(stopType)
                && string.Compare(stopType, GuaranteedStopSymbol, System.StringComparison.CurrentCultureIgnoreCase) == 0
                && isClear)
            {
                return false; // If no value set, stop type must be blank/unguaranteed
            }
            return true;
        }

        /// <summary>
        /// Returns whether true if the total of the entered splits equals the total
        /// size of the position
        /// </summary>
        private bool IsSplitTotalValid()
        {
            var total = GetSplitTotal();
            double qty;
            if (double.TryParse(_position.Quantity, out qty))
            {
                // Example: quantity 10 with splits of 4 and 7 reports -1. An unparseable quantity
                // skips this update and fails validation.
                _controller.UpdateSplitRemaining(qty - total);
                return IsValid(total, qty);
            }
            return false;
        }

        /// <summary>
        /// Returns whether the current split values are valid based on the current
        /// position size and the split total.
        /// </summary>
        /// <param name="total"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        private bool IsValid(double total, double qty)
        {
            // The rounded total must equal the quantity and at least two splits are needed.
            // Quantity 10 split into 4 and 6 is valid; a single split of 10 is not.
            return qty == total && qty > 0 && _splits.Count > 1;
        }

        /// <summary>
        /// Returns the total of the current splits
        /// </summary>
        /// <returns></returns>
        private double GetSplitTotal()
        {
            var total = 0.0;
            foreach (var s in _splits.Values)
            {
                total += s.Size;
            }
            // Rounded, so that sizes such as 0.1, 9.7 and 0.2 add up to exactly 10.
            return System.Math.Round(total, 10);
        }

        /// <summary>
        /// Returns the size remaining for the next split after adding existing splits
        /// </summary>
        public double GetSizeRemaining()
        {
            var total = GetSplitTotal();
            double qty;
            if (double.TryParse(_position.Quantity, out qty))
            {
                return qty - total;
            }
            // An unparseable quantity reports 0 remaining, whatever the splits add up to.
            return 0;
        }
    }
}
