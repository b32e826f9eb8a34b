/*
 * Label abstraction whose only member is a settable visibility.
 */
namespace L2.CommonControls.DealTicket.Interfaces
{
   public interface IL2Label
   {
      bool Visible { get; set; }
   }
}
