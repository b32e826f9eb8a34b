using System;
using L2.Business.AccountManagement.Coordination;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    /// <summary>
    /// Raised when a lookup succeeds, carrying the client or account identifier that was found.
    /// </summary>
    public class IdentifierLookupSuccessEventArgs : EventArgs
    {
        private readonly IAbstractIdentifier _identifier;

        public IdentifierLookupSuccessEventArgs(IAbstractIdentifier identifier)
        {
            _identifier = identifier;
        }

        public IAbstractIdentifier Identifier
        {
            get { return _identifier; }
        }
    }
}
