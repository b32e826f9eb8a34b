using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Tests
{
    /// <summary>Finds the controls of a window the way a user sees them: by name, and acts on them as the user does.</summary>
    internal static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Lets the windows handle their messages for a moment.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Pumps until the condition holds, or for at most 250 pumps; tells whether it holds.</summary>
        public static bool Until(Func<bool> done)
        {
            for (int i = 0; i < 250 && !done(); i++) Pump();
            return done();
        }

        /// <summary>Picks the side and the order type and types the size (and the limit, if given) on the ticket, as the user does.</summary>
        public static void FillIn(Control window, TradeDirection side, string orderType, decimal size, double? limit = null)
        {
            Find<OrderSideSelector>(window, "orderSideSelector").Side = side;
            var types = Find<OrderTypeSelector>(window, "orderTypeSelector");
            types.SelectedItem = types.Items.Cast<DisplayItem<string, string>>().Single(i => i.Display == orderType);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(types, new object[] { EventArgs.Empty });
            Find<OrderVolumeSelector>(window, "orderVolumeSelector").Value = size;
            if (limit != null) Find<PriceSelector_WithLimit>(window, "orderLimitSelector").Value = limit.Value;
            Pump();
        }
    }
}
