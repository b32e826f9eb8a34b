/*
 * Event data wrapping one IAbstractIdentifier<IAccountDetails> reference, stored at construction
 * and only read afterwards, so every handler of one raised event sees the same identifier object.
 */
using System;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    public class AccountIdentifierLookupSuccessEventArgs : EventArgs
    {
        private readonly IAbstractIdentifier<IAccountDetails> _identifier;

        public AccountIdentifierLookupSuccessEventArgs(IAbstractIdentifier<IAccountDetails> identifier)
        {
            _identifier = identifier;
        }

        public IAbstractIdentifier<IAccountDetails> Identifier
        {
            get { return _identifier; }
        }
    }
}
