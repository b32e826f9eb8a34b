using System;
using System.ComponentModel;
using L2.Business;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// The step, in points, by which a trailing stop follows the market; it only takes a value
    /// while the OTC order's stop is a trailing one.
    /// </summary>
    public class TrailingStepSelector : OrderAttributePriceSelector
    {
        public TrailingStepSelector()
        {
            ZeroIsError = true;
            Minimum = 0;
            DoNotScaleOTC = true;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                var order = L2OrderFix as L2Order_OTC;
                return order != null && order.TrailingStop && !DisableOverride;
            }
        }

        public override double OrderAttributePrice
        {
            get
            {
                var order = L2OrderFix as L2Order_OTC;
                return order == null || double.IsNaN(order.TrailingStep) ? 0.0 : order.TrailingStep;
            }
            set
            {
                var order = L2OrderFix as L2Order_OTC;
                if (order == null || !order.TrailingStop) return;
                order.TrailingStep = Math.Abs(value) < double.Epsilon && ZeroIsError ? double.NaN : value;
            }
        }
    }
}
