using System.Windows.Forms;

namespace L2.CommonControls.DealTicket.ExpiryDateAndTime
{
    /// <summary>
    /// The date half of a date and time entry: a plain date picker.
    /// </summary>
    public class SimpleDateSelector : DateTimePicker
    {
    }
}
