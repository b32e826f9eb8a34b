using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket
{
	public class LimitSelector : OrderAttributePriceSelector
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    public LimitSelector()
    {
      // Required designer support
      InitializeComponent();
    }

    [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public override bool Enabled
    {
      get
      {
        // With no order attached the price input stays disabled.
        if( L2OrderFix == null )
          return false;

        // Only order types that carry a limit price can be edited, and DisableOverride always
        // wins.
        return ( L2OrderFix.Type is IOrderType_LimitPrice && !DisableOverride );
      }
    }

    public override double OrderAttributePrice
    {
      get
      {
        // Reads 0.0 when there is no limit price to show, including in the designer.
        return ( DesignMode || L2OrderFix == null || L2OrderFix.Type == null || !(L2OrderFix.Type is IOrderType_LimitPrice) ) ? 0.0 :
          (L2OrderFix.Type as IOrderType_LimitPrice).LimitPrice;
      }
      set
      {
        if( DesignMode || L2OrderFix == null || !( L2OrderFix.Type is IOrderType_LimitPrice ) )
          return;

        // With ZeroIsError set, a zero price is stored as NaN so it can be treated as invalid
        // rather than as a real price of 0.
        if( value == 0.0 && ZeroIsError )
        {
          (L2OrderFix.Type as IOrderType_LimitPrice).LimitPrice = Double.NaN;
        }
        else 
        {
          (L2OrderFix.Type as IOrderType_LimitPrice).LimitPrice = value;
        }
      }
    }

    protected override void OnValueChanged(EventArgs e)
    {
      // Range is checked before listeners hear of the change, so they see the updated validity.
      CheckRange();
      base.OnValueChanged (e);
    }

    public override void Refresh()
    {
      base.Refresh();

      //Forces update of price attribute and form (and validity) property. 
      OrderAttributePrice = Value;
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
		#endregion
	}
}
