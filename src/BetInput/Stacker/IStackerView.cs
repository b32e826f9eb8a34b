/*
 * Disposable window contract for the stacker, which takes orders one at a time and can be shown or
 * brought to the front.
 */
using L2.Business;
using System;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Stacker
{
    public interface IStackerView : IDisposable, IWin32Window
    {
        void AddOrder(L2Order_BetInput order);
        void BringToFront();
        void Show();
    }
}
