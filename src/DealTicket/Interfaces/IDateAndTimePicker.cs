/*
 * Picker contract with visibility and an event of DateAndTimePicker's nested delegate type.
 */
using L2.CommonControls.DealTicket.CommonTickets;

namespace L2.CommonControls.DealTicket.Interfaces
{
   public interface IDateAndTimePicker
   {
      bool Visible { get; set; }
      event DateAndTimePicker.DateOrTimeChangedDel DateOrTimeChanged;
   }
}
