// Stand-in for the quote types of the business library's retail service provider and quote view
// (L2.Business.RetailServiceProvider, L2.Business.QuoteView), which can't be had. The library's
// retail service provider and quote view files are contracts and models only; they name these
// types and read no more than an accepted quote's currency.
namespace L2.Business.RetailServiceProvider
{
    /// <summary>A price quote from a retail service provider.</summary>
    public interface IRetailServiceProviderQuote
    {
    }

    /// <summary>A quote the client accepted; its currency gives the trade's money prefix.</summary>
    public interface IRetailServiceProviderAcceptedQuote : IRetailServiceProviderQuote
    {
        /// <summary>ISO code of the quote's currency.</summary>
        string Currency { get; }
    }

    /// <summary>A running subscription to a provider's quotes.</summary>
    public interface IRetailServiceProviderQuoteSubscription
    {
    }
}

namespace L2.Business.QuoteView
{
    /// <summary>One quote of the quote view.</summary>
    public class Quote
    {
    }
}
