/*
 * Text-box view contract that is also an IComponent. It offers text and visibility with change
 * events, a desired size, and write-only colours that callers cannot read back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls
{
    public interface IClientNotesTextBoxView : IComponent
    {
        Size DesiredSize { get; }
        string Text { get; set; }
        bool Visible { get; set; }
        event EventHandler TextChanged;
        event EventHandler VisibleChanged;
        event KeyEventHandler KeyDown;
        Color ForeColor { set; }
        Color BackColor { set; }
    }
}
