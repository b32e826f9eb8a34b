/*
 * Wraps a BaseOrder as order plugin parameters. It supplies the two static hooks PluginFactory
 * registers: MyType gives the lookup key and CreateInstance builds the instance.
 */
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.OrderManager.Orders;
using L2.Business.OrderManager;
using L2.Business.Hedging;
using BaseOrder = L2.Business.BaseOrder;

namespace L2.CommonControls.PluginParams
{
    public class BaseOrderPluginParameters : IOrderPluginParameters
    {
        protected BaseOrderPluginParameters(BaseOrder bo,string AdditionalParams)
            : base(bo, AdditionalParams)
        { }
        public static string MyType()
        {
            return typeof(BaseOrder).AssemblyQualifiedName;
        }

        /// <summary>
        /// The as cast turns an argument that is not a BaseOrder into null, so the result then has
        /// a null Order.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            return new BaseOrderPluginParameters(o as BaseOrder, AdditionalParameters);
        }
    }
}
