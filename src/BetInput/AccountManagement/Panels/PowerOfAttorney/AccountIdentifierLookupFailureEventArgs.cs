/*
 * Event data holding one identifier string, set once by the constructor and then read-only; a null
 * string is stored as given.
 */
using System;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    public class AccountIdentifierLookupFailureEventArgs : EventArgs
    {
        private readonly string _identifier;

        public AccountIdentifierLookupFailureEventArgs(string identifier)
        {
            _identifier = identifier;
        }

        public string Identifier
        {
            get { return _identifier; }
        }
    }
}
