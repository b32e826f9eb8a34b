/*
 * A price selector that reads and writes the stop price of the bound order's type, when that type
 * carries one. Enabled decides whether the control can be edited, and the price property maps
 * values between the control and the order. An order change resets the value to zero unless the
 * new type is stop or stop-limit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.DealTicket
{
	public class StopSelector : OrderAttributePriceSelector
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    public StopSelector()
    {
      // Required designer support
      InitializeComponent();
    }

    [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public override bool Enabled
    {
      get
      {
        if( L2OrderFix == null )
          return false;

        if( DisableOverride )
          return false;

        // When amending, editing is allowed only for stop and stop-limit types, while a new order
        // is editable once it is bound and not overridden.
        if( L2OrderFix.IsAmend )
        {
          if( L2OrderFix.Type is OrderType_StopLimit || L2OrderFix.Type is OrderType_Stop )
          {
            return true;
          }
          else
          {
            return false;
          }
        }
        else
          return true;

      }
    }

    public override double OrderAttributePrice
    {
      get
      {
        return ( DesignMode || L2OrderFix == null || L2OrderFix.Type == null || !( L2OrderFix.Type is IOrderType_StopPrice ) ) ? 0.0 : 
          (L2OrderFix.Type as IOrderType_StopPrice).StopPrice;
      }
      set
      {
        if( L2OrderFix == null || !( L2OrderFix.Type is IOrderType_StopPrice ) )
          return;

        // With ZeroIsError set, a zero entry is stored as NaN so the order holds no usable stop
        // price; for example 0.0 becomes NaN and 1.25 stays 1.25.
        if( value == 0.0 && ZeroIsError )
        {
          (L2OrderFix.Type as IOrderType_StopPrice).StopPrice = Double.NaN;
        }
        else 
        {
          (L2OrderFix.Type as IOrderType_StopPrice).StopPrice = value;
        }
      }
    }

    protected override void OnOrderChanged()
    {
      base.OnOrderChanged ();
      // This runs after the base has handled the change; an order with no type, or with any type
      // other than stop or stop-limit, clears the shown value to 0.
      if( L2OrderFix.Type == null || 
        L2OrderFix.Type.ID != OrderType.Stop && 
        L2OrderFix.Type.ID != OrderType.Stop_limit )
        Value = 0;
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
