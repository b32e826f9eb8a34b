/*
 * Binds the ticket's volume box to the bound order's Quantity. Reading returns 0 when no order is
 * bound, when the quantity satisfies IsMinValue, or when the read throws; writing is dropped when
 * no order is bound.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket
{
	/// <summary>
	/// Volume selector used on the order ticket.
	/// </summary>
    public class OrderVolumeSelector : OrderAttributeVolumeSelector
	{
        private System.ComponentModel.IContainer components = null;

		public OrderVolumeSelector()
		{
            InitializeComponent();
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
	    public override bool Enabled
	    {
	        get
	        {
                // Enabled only while an order is bound and DisableOverride is off; this override
                // has no setter.
                if (L2OrderFix == null)
                    return false;
                return !DisableOverride;
	        }
	    }


	    public override decimal OrderAttributeVolume
	    {
	        get
	        {
	            try
	            {
	                if (L2OrderFix == null || L2OrderFix.Quantity.IsMinValue())
	                    return 0;
	                return L2OrderFix.Quantity;
	            }
	            catch (Exception ex)
	            {
	                // Re-reads Quantity for the log message, using decimal.MinValue when no order
	                // is bound, and still reports 0.
	                decimal quantity = L2OrderFix != null ? L2OrderFix.Quantity : decimal.MinValue;
	                Logger.LogCritical("OrderAttributeVolume: couldn't convert " + quantity + " to int. " + ex.Message);
	                return 0;
	            }
	        }
	        set 
            {
                // Without an order the value is discarded, not kept for a later binding.
                if(L2OrderFix == null)
                    return;

                L2OrderFix.Quantity = value;
            }
	    }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
		}
        #endregion
    }
}
