/*
 * Event data carrying one warning string, fixed at construction and exposed read-only; null or
 * empty text is stored as given.
 */
using System;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    public class MetaTraderAccountWarningEventArgs : EventArgs
    {
        private readonly string _warning;

        public MetaTraderAccountWarningEventArgs(string warning)
        {
            _warning = warning;
        }

        public string Warning
        {
            get { return _warning; }
        }
    }
}
