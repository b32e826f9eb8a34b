/*
 * GraphicsButton preset with the cancel images for its pressed, lit and unlit states. When
 * disabled it falls back to the unlit image.
 */
using System.Windows.Forms;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    public class GridButton : GraphicsButton
    {
        public GridButton()
        {
            Depressed = Resources.CancelButton_Down;
            Highlit = Resources.CancelButtonUp_Lit;
            Normal = Resources.CancelButtonUp_Unlit;
        }
    }
}
