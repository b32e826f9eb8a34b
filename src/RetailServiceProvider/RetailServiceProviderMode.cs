/*
 * Selects between contract-for-difference and cash equity modes.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    public enum RetailServiceProviderMode
    {
        ContractForDifference,
        CashEquity
    }
}
