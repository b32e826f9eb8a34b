using System.ComponentModel;
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Amount box whose spin buttons tell the owner (OnButtonClick) after each step, and which way
    /// it went (IsUpDirection), so the owner can check the amount and set the next step.
    /// </summary>
    public class ConsiderationPriceSelector : PriceSelector
    {
        public event MethodInvoker OnButtonClick;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUpDirection { get; private set; }

        public override void UpButton()
        {
            IsUpDirection = true;
            base.UpButton();
            RaiseButtonClick();
        }

        public override void DownButton()
        {
            IsUpDirection = false;
            base.DownButton();
            RaiseButtonClick();
        }

        private void RaiseButtonClick()
        {
            MethodInvoker handler = OnButtonClick;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
