/*
 * Ties a volume selector to an order whose type is a client trade report, so the order's quantity
 * and the report's Size stay in step. Assigning L2OrderFix stores the order and its type, loads
 * Value from the report size when the control is enabled, and then subscribes to the order's
 * quantity changes. Reading the volume returns Size, and writing it sets both Quantity and Size.
 */
using System;
using L2.Business.OrderManager;
using System.ComponentModel;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Volume selector bound to the size of a client trade report.
    /// </summary>
    public class TROrderVolumeSelector : CommonControls.DealTicket.OrderAttributeVolumeSelector
    {
        private OrderType_ClientTradeReport _l2OrderType;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Business.L2Order_Fix L2OrderFix
        {
            get
            {
                return m_l2OrderFix;
            }
            set
            {
                // A null order, or an order of any other type, is ignored, and the previously
                // bound order stays in place.
                if (value == null || !(value.Type is OrderType_ClientTradeReport))
                {
                    return;
                }

                RemoveInterestInOrder();
                m_l2OrderFix = value;

                // Set before Value is assigned, because OrderAttributeVolume reads Size through
                // this type.
                L2OrderType = (OrderType_ClientTradeReport)value.Type;

                if (Enabled)
                {
                    Value = OrderAttributeVolume;
                }

                CheckRange();
                RefreshEnabled();

                m_l2OrderFix.QuantityChanged += m_l2OrderFix_QuantityChanged;
            }
        }

        public OrderType_ClientTradeReport L2OrderType
        {
            get { return _l2OrderType; }
            private set { _l2OrderType = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if (L2OrderFix == null)
                {
                    return false;
                }
                return !DisableOverride;
            }
        }

        public override decimal OrderAttributeVolume
        {
            get
            {
                if (L2OrderFix == null)
                {
                    return 0.0m;
                }
                return ((OrderType_TradeReport)L2OrderType).Size;
            }
            set
            {
                if (L2OrderFix == null)
                {
                    return;
                }
                // Size is an int, so the cast truncates toward zero (12.7 becomes 12). A value
                // outside the int range throws, and the catch leaves Size at 0 while Quantity
                // still gets the full decimal.
                int intValue = 0;
                try
                {
                    intValue = (int)value;
                }
                catch { }
                L2OrderFix.Quantity = value;
                ((OrderType_TradeReport)L2OrderType).Size = intValue;
            }
        }
    }
}
