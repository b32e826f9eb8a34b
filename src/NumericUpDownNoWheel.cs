using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>A numeric box that ignores the mouse wheel unless it is told to use it.</summary>
    public class NumericUpDownNoWheel : NumericUpDown
    {
        private readonly bool _useWheel;

        public NumericUpDownNoWheel(bool useWheel)
        {
            _useWheel = useWheel;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_useWheel)
            {
                base.OnMouseWheel(e);
                return;
            }
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null) handled.Handled = true;
        }
    }
}
