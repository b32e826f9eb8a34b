/*
 * Reset button whose background image switches between gray and white artwork as the mouse enters
 * and leaves, with black treated as transparent in the image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace L2.CommonControls.DealTicket
{
    public class ResetButton : RoundedButton
    {
        public ResetButton()
        {
            this.BackgroundImage = Properties.Resources.Reset_Gray;
            TransparencyColourOfBackgroundImage = Color.Black;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.BackgroundImage = Properties.Resources.Reset_White_Wide;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving sets the wide gray image, not the one the constructor sets.
            this.BackgroundImage = Properties.Resources.Reset_Gray_Wide;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ResetButton
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Name = "ResetButton";
            this.ResumeLayout(false);

        }
    }
}
