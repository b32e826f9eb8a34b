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
    }
}
