/*
 * Check box abstraction with checked and visible state and a checked-changed event.
 */
using System;

namespace L2.CommonControls.DealTicket.Interfaces
{
   public interface IL2CheckBox
   {
      event EventHandler CheckedChanged;
      bool Checked { get; set; }
      bool Visible { get; set; }
   }
}
