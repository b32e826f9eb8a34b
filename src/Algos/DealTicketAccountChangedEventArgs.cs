/*
 * Event data holding one account string, set at construction and exposed read-only.
 */
using System;

namespace L2.CommonControls.Algos
{
    public class DealTicketAccountChangedEventArgs : EventArgs
    {
        private readonly string _account;

        public DealTicketAccountChangedEventArgs(string account)
        {
            _account = account;
        }

        public string Account
        {
            get { return _account; }
        }
    }
}
