/*
 * Kinds of retail service provider identifier: hedge account, quick profile, profile or account.
 */
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.RetailServiceProvider
{
    public enum RetailServiceProviderIdentifierType
    {
        HedgeAccount,
        QuickProfile,
        Profile,
        Account
    }
}
