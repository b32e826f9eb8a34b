// Stand-in for the instrument definitions of L2.Business (the instrument service can't be had):
// an instrument's tick matrix, decimal places and OTC scale factor, computed from its data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace L2.Business
{
    /// <summary>Tick sizes by price band: each band starts at FromPrice and steps by its tick size.</summary>
    public class TickMatrix
    {
        private readonly SortedList<decimal, decimal> _bands = new SortedList<decimal, decimal>();

        public void AddBand(decimal fromPrice, decimal tickSize)
        {
            _bands[fromPrice] = tickSize;
        }

        public decimal GetTickSize(decimal price)
        {
            decimal tickSize = 0;
            foreach (KeyValuePair<decimal, decimal> band in _bands)
            {
                if (band.Key > price) break;
                tickSize = band.Value;
            }
            return tickSize;
        }

        /// <summary>The next valid price above the price.</summary>
        public decimal Increment(decimal price)
        {
            decimal tickSize = GetTickSize(price);
            if (tickSize <= 0) return price;
            return (Math.Floor(price / tickSize) + 1) * tickSize;
        }

        /// <summary>The next valid price below the price.</summary>
        public decimal Decrement(decimal price)
        {
            decimal tickSize = GetTickSize(price);
            if (tickSize <= 0) return price;
            decimal below = (Math.Ceiling(price / tickSize) - 1) * tickSize;
            decimal lowerTick = GetTickSize(below);
            return lowerTick > 0 && lowerTick < tickSize ? price - lowerTick : below;
        }
    }

    public class InstrumentDefinitionClass
    {
        public TickMatrix TickMatrix { get; set; }

        /// <summary>The decimal places of the tick size at that price.</summary>
        public int DecimalPlaces(double price)
        {
            if (TickMatrix == null) return 0;
            decimal tickSize = TickMatrix.GetTickSize(Convert.ToDecimal(price));
            return BitConverter.GetBytes(decimal.GetBits(tickSize / 1.000000000000000000000000000000000m)[3])[2];
        }
    }

    public class InstrumentDefinitionOTC : InstrumentDefinitionClass
    {
        public decimal ScaleFactor { get; set; }
    }
}
