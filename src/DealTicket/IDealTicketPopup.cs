/*
 * Disposable popup contract with a form's location, size and visibility, shown with an owner
 * window, plus an info toggle and the instrument it shows.
 */
using L2.Business;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket
{
    public interface IDealTicketPopup : IDisposable
    {
        void ShowInfo(bool show);
        bool Visible { get; set; }
        void Show(IWin32Window owner);
        Point Location { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        void SetInstrumentDefinition(InstrumentDefinitionClass instrument);
    }
}
