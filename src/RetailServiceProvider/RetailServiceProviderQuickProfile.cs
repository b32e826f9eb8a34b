/*
 * Represents a quick profile as an identifier of type QuickProfile with its own account list,
 * built the same way as the full profile type. Its Equals is a plain overload: the class does not
 * declare IEquatable, so the overload is used only when the argument is statically this type.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using L2.Business.AccountManagement;

    #endregion

    public class RetailServiceProviderQuickProfile : RetailServiceProviderIdentifier
    {
        #region Fields

        private readonly List<AccountIdentifier> _accounts;

        #endregion

        #region Constructors

        public RetailServiceProviderQuickProfile( string identifier, string siteType )
            : base( identifier, RetailServiceProviderIdentifierType.QuickProfile, siteType )
        {
            // Starts empty; callers add accounts through Accounts.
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

        #region Equality Methods

        public bool Equals( RetailServiceProviderQuickProfile other )
        {
            if ( other == null )
            {
                return false;
            }

            // Base identifier equality must hold before accounts are compared.
            if ( !base.Equals( other ) )
            {
                return false;
            }

            // One-way: every account of other must be in this list, but accounts only here do not
            // cause false. For example, this {A, B} against other {A} gives true.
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
            // Displays the identifier text.
            return Identifier;
        }

        #endregion
    }
}
