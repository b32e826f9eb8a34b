/*
 * Content hosted in a popup text box, offering suggested text and an Accept event.
 */
using System;
using System.Windows.Forms;

namespace L2.CommonControls.Popup
{
    public interface IPopupTextBoxContent
    {
        PopupTextBox PopupTextBox { get; set; }
        string SuggestedText { get; }
        event EventHandler Accept;
    }
}
