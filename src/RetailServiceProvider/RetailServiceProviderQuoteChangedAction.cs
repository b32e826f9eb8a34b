/*
 * Kinds of quote change: added, removed, replaced or cleared.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    public enum RetailServiceProviderQuoteChangedAction
    {
        Added,
        Removed,
        Replaced,
        Cleared
    }
}
