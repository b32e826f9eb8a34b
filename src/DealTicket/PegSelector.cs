/*
 * Provides the spin box for the peg difference of an order whose type implements
 * IOrderType_PegDifference. The up and down buttons step by the tick size the instrument's tick
 * matrix gives at the price in a partner PriceSelector, then clamp to Maximum or Minimum. Decimal
 * places also follow the partner's price. Without a partner, a button press only moves a zero
 * value to the default and clamps. A written value goes to the order type's PegDifference, with
 * zero stored as NaN when ZeroIsError is set.
 */
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DealTicket
{
    public class PegSelector : OrderAttributePriceSelector
    {
        /// <summary>
        /// Price control whose value, or its default while the value is zero, picks the tick size
        /// and decimal places.
        /// </summary>
        private PriceSelector _partnerControl;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if (L2OrderFix == null)
                    return false;
                // Enabled only for peg-difference order types, and never while DisableOverride is
                // set.
                return (L2OrderFix.Type is IOrderType_PegDifference) && !DisableOverride;
            }
        }
        
        public PriceSelector PartnerControl
        {
            get { return _partnerControl; }
            set { _partnerControl = value; }
        }

        public override void UpButton()
        {
            // With no order or no tick matrix, the base stepping is used.
            if (L2OrderFix == null || L2OrderFix.Instrument.TickMatrix == null)
            {
                base.UpButton();
            }
            else
            {
                decimal newSpin = decimal.Zero;
                decimal tick = decimal.Zero;
                // Starts from Value, or from DefaultValue when Value is zero and a non-zero
                // default exists. For example, Value 0 and default 5 start the step at 5.
                newSpin = (DefaultValue == 0 || Value != 0) ? Value.ToDecimal() : DefaultValue.ToDecimal();

                if (PartnerControl != null)
                {
                    decimal partnerValue = (PartnerControl.DefaultValue == 0 || PartnerControl.Value != 0) ? PartnerControl.Value.ToDecimal() : PartnerControl.DefaultValue.ToDecimal();
                    // The tick size comes from the partner's price, not the peg value. If the
                    // matrix gives 0.5 at that price, a peg of 3 becomes 3.5.
                    tick = L2OrderFix.Instrument.TickMatrix.GetTickSize(partnerValue);
                    newSpin += tick;
                }
                // Clamped so repeated presses stop at Maximum.
                if (newSpin > Maximum)
                {
                    newSpin = Maximum;
                }

                Value = (double)newSpin;
                UpdateDecimalPlaces();
            }
        }

        public override void DownButton()
        {
            if (L2OrderFix == null || L2OrderFix.Instrument == null || L2OrderFix.Instrument.TickMatrix == null)
            {
                base.DownButton();
            }
            else
            {
                decimal newSpin = decimal.Zero;
                decimal tick = decimal.Zero;
                // Same starting rule as UpButton, stepping down by the tick at the partner's
                // price.
                newSpin = (DefaultValue == 0 || Value != 0) ? Value.ToDecimal() : DefaultValue.ToDecimal();
                if (PartnerControl != null)
                {
                    decimal partnerValue = (PartnerControl.DefaultValue == 0 || PartnerControl.Value != 0) ? PartnerControl.Value.ToDecimal() : PartnerControl.DefaultValue.ToDecimal();
                    tick = L2OrderFix.Instrument.TickMatrix.GetTickSize(partnerValue);
                    newSpin -= tick;
                }
                // Clamped so repeated presses stop at Minimum.
                if (newSpin < Minimum)
                {
                    newSpin = Minimum;
                }

                Value = (double)newSpin;
                UpdateDecimalPlaces();
            }
        }

        protected override void UpdateDecimalPlaces()
        {
            // Does nothing without both an order and a partner. Off the UI thread it re-queues
            // itself through BeginInvoke and returns.
            if (L2OrderFix != null && PartnerControl != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(UpdateDecimalPlaces));
                }

                else
                    DecimalPlaces = L2OrderFix.Instrument.DecimalPlaces(PartnerControl.Value == 0 ? PartnerControl.DefaultValue : PartnerControl.Value);
            }
        }

        public override double OrderAttributePrice
        {
            get
            {
                // Zero is returned whenever the order type carries no peg difference.
                if (DesignMode || L2OrderFix == null || L2OrderFix.Type == null || !(L2OrderFix.Type is IOrderType_PegDifference))
                    return 0;
                return (L2OrderFix.Type as IOrderType_PegDifference).PegDifference;
            }
            set
            {
                if (L2OrderFix == null || !(L2OrderFix.Type is IOrderType_PegDifference))
                    return;

                // Exactly zero is stored as NaN when ZeroIsError is set; every other value is
                // stored unchanged.
                if (value == 0 && ZeroIsError)
                {
                    (L2OrderFix.Type as IOrderType_PegDifference).PegDifference = double.NaN;
                }
                else
                {
                    (L2OrderFix.Type as IOrderType_PegDifference).PegDifference = value;
                }
            }
        }
    }
}
