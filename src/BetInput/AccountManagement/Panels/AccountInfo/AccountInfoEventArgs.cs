/*
 * Holds read-only data for two kinds of event. One kind names an identifier whose lookup failed,
 * and the other carries the main and power-of-attorney account details. Each value is set once in
 * the constructor into a readonly field and is only read back through a get-only property.
 */
using System;
using L2.Business.AccountManagement;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    public class IdentifierLookupFailureEventArgs : EventArgs
    {
        private readonly string _identifier;

        /// <summary>
        /// The identifier is stored as given, with no check for null or empty text.
        /// </summary>
        public IdentifierLookupFailureEventArgs(string identifier)
        {
            _identifier = identifier;
        }

        public string Identifier
        {
            get { return _identifier; }
        }
    }

    public class RefreshStartedEventArgs
    {
        private readonly IAccountDetails _mainAccountDetails;
        private readonly IAccountDetails _powerOfAttorneyAccountDetails;

        /// <summary>
        /// Neither argument is checked, so either may be null and is returned unchanged by its
        /// property.
        /// </summary>
        public RefreshStartedEventArgs(IAccountDetails mainAccountDetails,
                                       IAccountDetails powerOfAttorneyAccountDetails)
        {
            _mainAccountDetails = mainAccountDetails;
            _powerOfAttorneyAccountDetails = powerOfAttorneyAccountDetails;
        }

        public IAccountDetails MainAccountDetails
        {
            get { return _mainAccountDetails; }
        }

        public IAccountDetails PowerOfAttorneyAccountDetails
        {
            get { return _powerOfAttorneyAccountDetails; }
        }
    }
}
