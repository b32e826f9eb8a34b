/*
 * Base for order-backed plugin parameters: it stores the order given at construction and exposes
 * it read-only, passing the additional parameters string on to PluginParameters.
 */
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.OrderManager.Orders;
using L2.Business.OrderManager;

namespace L2.CommonControls.PluginParams
{
    public class IOrderPluginParameters : PluginParameters
    {
        private IOrder _order = null;
        
        protected IOrderPluginParameters(IOrder order,string AdditionalParameters)
            : base(AdditionalParameters)
        {
            _order = order;
        }

        public IOrder Order { get { return _order; } }

    }
}
