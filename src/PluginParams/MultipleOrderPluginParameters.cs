/*
 * Wraps a MultipleOrder as order plugin parameters; PluginFactory registers CreateInstance under
 * the MultipleOrder assembly-qualified name that MyType returns.
 */
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary;
using System.Windows.Forms;

namespace L2.CommonControls.PluginParams
{
    public class MultipleOrderPluginParameters:IOrderPluginParameters
    {
        protected MultipleOrderPluginParameters(MultipleOrder bo,string AdditionalParams)
            : base(bo, AdditionalParams)
        { }
        internal static string MyType()
        {
            return typeof(MultipleOrder).AssemblyQualifiedName;
        }

        /// <summary>
        /// An argument that is not a MultipleOrder becomes null through the as cast, leaving Order
        /// null.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            return new MultipleOrderPluginParameters(o as MultipleOrder, AdditionalParameters);
        }
    }
}
