/*
 * Volume selector that reads and writes the bound order's ParentQuantity instead of its Quantity.
 * Whether it is enabled depends only on a bound order and DisableOverride, and quantity-change
 * notifications from the order are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary;
using L2.Business;

namespace L2.CommonControls.DealTicket
{
    public class TargetSizeSelector : OrderAttributeVolumeSelector, IOrderBoundControl
    {
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public TargetSizeSelector()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Hidden from the designer and not serialized; with only a getter, the value is computed
        /// on each read.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if (L2OrderFix == null) return false;
                return !DisableOverride;
            }
        }

        /// <summary>
        /// Empty override, so quantity changes on the order cause no reaction in this control.
        /// </summary>
        protected override void m_l2OrderFix_QuantityChanged(decimal quantity)
        {
        }


        public override decimal OrderAttributeVolume
        {
            get
            {
                try
                {
                    // An absent order or a non-positive ParentQuantity reads as 0, e.g. -3 gives 0
                    // and 250 gives 250.
                    if (L2OrderFix == null || L2OrderFix.ParentQuantity <= 0) return 0;
                    return L2OrderFix.ParentQuantity;
                }
                catch (Exception e)
                {
                    Logger.LogCritical("OrderAttributeVolume: couldn't convert " + L2OrderFix.Quantity.ToString() + " to int. " + e.Message);
                    return 0;
                }
            }
            set
            {
                // With no bound order the assigned volume is dropped without error.
                if (L2OrderFix == null) return;
                L2OrderFix.ParentQuantity = value;
            }
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        }
    }
}
