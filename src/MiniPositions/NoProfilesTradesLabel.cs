using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.MiniPositions
{
    /// <summary>
    /// The notice the positions section shows in place of positions it can't show (for a profile).
    /// </summary>
    public class NoProfilesTradesLabel : Label
    {
        public NoProfilesTradesLabel()
        {
            AutoSize = false;
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;
            Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Visible = false;
        }

        /// <summary>Sets the notice and the size it fills.</summary>
        public void Initialise(string text, Size size)
        {
            Text = text;
            Size = size;
        }
    }
}
