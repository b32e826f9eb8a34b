/*
 * Ties an order's knockout level to an attribute price selector that is active only for knockout
 * instruments. Enabled gates the control, OrderAttributePrice reads and writes the level on the
 * order, and IsValid uses both.
 */
using System.ComponentModel;
using L2.Business;
using L2.CommonControls.DealTicket;

namespace L2.CommonControls.BetInput
{
    public class KnockoutSelector : OrderAttributePriceSelector
    {
        #region Override Attribute-Specific functions

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                return L2OrderFix != null && L2OrderFix.Instrument != null && !DisableOverride &&
                       L2OrderFix.Instrument.IsKnockout;
            }
        }

        public override double OrderAttributePrice
        {
            get
            {
                // Zero means no level: design mode, a missing order or order type, or an order not
                // of the bet-input type all yield 0.
                if (DesignMode || L2OrderFix == null || L2OrderFix.Type == null)
                    return 0;

                var l2OrderFix = L2OrderFix as L2Order_BetInput;
                if (l2OrderFix != null)
                    return l2OrderFix.KnockoutLevel;

                return 0;
            }
            set
            {
                // Writes to other order types are dropped silently.
                if (DesignMode || L2OrderFix == null)
                    return;

                var l2Order = L2OrderFix as L2Order_BetInput;
                if (l2Order != null)
                    l2Order.KnockoutLevel = value;
            }
        }

        public override bool IsValid
        {
            get
            {
                // A hidden or disabled selector never blocks the order.
                if(!Visible || !Enabled)
                    return true;

                // A getter fallback of 0 fails here, so a shown knockout selector with level 0 is
                // invalid.
                return !double.IsNaN(OrderAttributePrice) && OrderAttributePrice != 0;
            }
        }

        #endregion
    }
}
