/*
 * Immutable event data carrying a total charge and its currency code, both fixed when the
 * arguments are constructed and exposed only through read-only getters.
 */
using System;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public class TotalChargeChangedEventArgs : EventArgs
    {
        private readonly string _currencyCode;

        private readonly decimal _totalCharge;

        public TotalChargeChangedEventArgs(string currencyCode, decimal totalCharge)
        {
            _currencyCode = currencyCode;
            _totalCharge = totalCharge;
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        public decimal TotalCharge
        {
            get { return _totalCharge; }
        }
    }
}
