/*
 * Represents a profile as an identifier of type Profile that carries its own list of account
 * identifiers. Equality first defers to the base identifier comparison, then requires each account
 * of the other profile to appear in this one. ToString yields the identifier text for display.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using L2.Business.AccountManagement;

    #endregion

    public class RetailServiceProviderProfile : RetailServiceProviderIdentifier, IEquatable<RetailServiceProviderProfile>
    {
        #region Fields

        private readonly List<AccountIdentifier> _accounts;

        #endregion

        #region Constructors

        public RetailServiceProviderProfile( string identifier, string siteType )
            : base( identifier, RetailServiceProviderIdentifierType.Profile, siteType )
        {
            // Starts empty; callers fill it through Accounts.
            _accounts = new List<AccountIdentifier>();
        }

        #endregion

        #region Properties

        public List<AccountIdentifier> Accounts
        {
            get
            {
                return _accounts;
            }
        }

        #endregion

        #region IEquatable<RetailServiceProviderProfile> Implementation

        public bool Equals( RetailServiceProviderProfile other )
        {
            if ( other == null )
            {
                return false;
            }

            // The identifier-level comparison is left to the base class; accounts are checked only
            // once that passes.
            if ( !base.Equals( other ) )
            {
                return false;
            }

            // The check runs one way only. If this profile has {A, B} and other has {A}, the
            // result is true; reversed, it is false. Contains uses AccountIdentifier's own
            // equality.
            foreach ( var account in other.Accounts )
            {
                if ( !_accounts.Contains( account ) )
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            // Shows just the identifier, so lists display the profile name.
            return Identifier;
        }

        #endregion
    }
}
