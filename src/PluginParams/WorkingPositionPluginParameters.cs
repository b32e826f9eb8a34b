/*
 * Order plugin parameters registered under the assembly-qualified name of WorkingOrderDefinition;
 * the argument is kept as an IOrder.
 */
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary;
using System.Windows.Forms;

namespace L2.CommonControls.PluginParams
{
    public class WorkingPositionPluginParameters : IOrderPluginParameters
    {
        protected WorkingPositionPluginParameters(IOrder bo, string AdditionalParams)
            : base(bo, AdditionalParams)
        { 
        }
        internal static string MyType()
        {
            return typeof(WorkingOrderDefinition).AssemblyQualifiedName;
        }

        /// <summary>
        /// The as cast gives null for an argument that does not implement IOrder, leaving Order
        /// null.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            return new WorkingPositionPluginParameters(o as IOrder, AdditionalParameters);
        }
    }
}
