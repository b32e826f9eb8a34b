/*
 * View contract for a contention section: visibility, error label text and colour, a resubscribe
 * event, and a Windows Forms timer that can be started or stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.ContentionControls.Interfaces
{
    public interface IContentionSectionView
    {
        event Action NeedToResubscribe;
        void SetVisibility(bool isVisible);
        void SetErrorLabelColor(Color color);
        void SetErrorLabelText(string text);
        bool IsVisible();
        Timer Timer { get; }
        void SetStartOrStopTimer(bool start);
    }
}
