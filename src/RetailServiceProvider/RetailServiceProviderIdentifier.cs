namespace L2.CommonControls.RetailServiceProvider
{
    #region Imports

    using System;

    #endregion

    /// <summary>
    /// Where a retail trade is booked: an account, a hedge account, a profile or a quick profile,
    /// known by its identifier, its kind and its site type.
    /// </summary>
    public class RetailServiceProviderIdentifier : IEquatable<RetailServiceProviderIdentifier>
    {
        #region Fields

        private readonly string _identifier;
        private readonly RetailServiceProviderIdentifierType _identifierType;
        private readonly string _siteType;

        #endregion

        #region Constructors

        public RetailServiceProviderIdentifier( string identifier, RetailServiceProviderIdentifierType identifierType, string siteType )
        {
            _identifier = identifier;
            _identifierType = identifierType;
            _siteType = siteType;
        }

        #endregion

        #region Properties

        public string Identifier
        {
            get
            {
                return _identifier;
            }
        }

        #endregion

        #region IEquatable<RetailServiceProviderIdentifier> Implementation

        /// <summary>
        /// The same identifier, kind and site type.
        /// </summary>
        public bool Equals( RetailServiceProviderIdentifier other )
        {
            return other != null && _identifier == other._identifier && _identifierType == other._identifierType && _siteType == other._siteType;
        }

        #endregion
    }
}
