// Stand-in for the parts of L2.GeneralFunctionLibrary and L2.Business that the deal-ticket hosts
// name: the IDealTicket settings interface, the test-domain check SUTReflector and the client
// exposure a hedge order is made from (ExposureHedgeDefinition).
using System;
using System.Linq;

namespace L2.GeneralFunctionLibrary.Interfaces
{
    /// <summary>The settings a dealing window passes on to its ticket.</summary>
    public interface IDealTicket
    {
        bool GlobalDisableConfirms { set; }
        bool GlobalConsiderationOrders { set; }
        string DefaultAccount { set; }
    }
}

namespace L2.GeneralFunctionLibrary.Test
{
    /// <summary>Tells whether the code runs inside a unit-test host.</summary>
    public static class SUTReflector
    {
        public static bool IsTestAppDomain
        {
            get { return AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name.StartsWith("xunit", StringComparison.OrdinalIgnoreCase)); }
        }
    }
}

namespace L2.Business.Hedging
{
    /// <summary>A client exposure that an order hedges.</summary>
    public class ExposureHedgeDefinition
    {
        public ExposureHedgeDefinition()
        {
        }

        public ExposureHedgeDefinition(string symbol, L2.GeneralFunctionLibrary.EnumTypes.TradeDirection direction, decimal size, double price, string account,
                                       string exposureId, string currency, string orderType, string timeInForce)
        {
            Symbol = symbol;
            Direction = direction;
            Size = size;
            Price = price;
            Account = account;
            ExposureId = exposureId;
            Currency = currency;
            OrderType = orderType;
            TimeInForce = timeInForce;
        }

        public string Symbol { get; set; }
        public L2.GeneralFunctionLibrary.EnumTypes.TradeDirection Direction { get; set; }
        public decimal Size { get; set; }
        public double Price { get; set; }
        public string Account { get; set; }
        public string ExposureId { get; set; }
        public string Currency { get; set; }
        public string OrderType { get; set; }
        public string TimeInForce { get; set; }
        public L2.Business.InstrumentDefinitionClass InstrumentDefinition { get; set; }

        public static string MyType()
        {
            return typeof(ExposureHedgeDefinition).AssemblyQualifiedName;
        }
    }

    /// <summary>An exposure hedged by an FX deal.</summary>
    public class FxExposureHedgeDefinition : ExposureHedgeDefinition
    {
        public FxExposureHedgeDefinition(string symbol, L2.GeneralFunctionLibrary.EnumTypes.TradeDirection direction, decimal size, double price, string account,
                                         string exposureId, string currency, string orderType, string timeInForce)
            : base(symbol, direction, size, price, account, exposureId, currency, orderType, timeInForce)
        {
        }
    }
}
