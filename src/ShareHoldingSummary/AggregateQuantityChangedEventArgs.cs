using System;

namespace L2.CommonControls.ShareHoldingSummary
{
    /// <summary>
    /// The total quantity held of the instrument in the account has changed.
    /// </summary>
    public class AggregateQuantityChangedEventArgs : EventArgs
    {
        public AggregateQuantityChangedEventArgs(decimal aggregateQuantity)
        {
            AggregateQuantity = aggregateQuantity;
        }

        /// <summary>
        /// The new total quantity held.
        /// </summary>
        public decimal AggregateQuantity { get; private set; }
    }
}
