/*
 * Read-only view of a trade built on an accepted quote: direction, volume, price, instrument,
 * identifier and a currency prefix. Consideration, charges and total are nullable decimals, so
 * each may have no value. Property change notifications let bound displays follow updates.
 */
using L2.Business;
using L2.Business.RetailServiceProvider;
using L2.GeneralFunctionLibrary.EnumTypes;
using System.ComponentModel;

namespace L2.CommonControls.RetailServiceProvider
{
    public interface IRetailServiceProviderTrade : INotifyPropertyChanged
    {
        IRetailServiceProviderAcceptedQuote Quote { get; }
        TradeDirection TradedDirection { get; }
        long TradedVolume { get; }
        decimal TradedPrice { get; }
        InstrumentDefinitionClass Instrument { get; }
        RetailServiceProviderIdentifier Identifier { get; }
        decimal? Consideration { get; }
        decimal? Charges { get; }
        decimal? Total { get; }
        string CurrencyPrefix { get; }
    }
}
