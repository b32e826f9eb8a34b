using System;

namespace L2.CommonControls.DealTicket.ExpiryDateAndTime
{
    /// <summary>
    /// The date the user chose on an ExpiryDateAndTimeSelector.
    /// </summary>
    public class TradeDateChangedEventArgs : EventArgs
    {
        public TradeDateChangedEventArgs(DateTime tradeDate)
        {
            TradeDate = tradeDate;
        }

        public DateTime TradeDate { get; private set; }
    }
}
