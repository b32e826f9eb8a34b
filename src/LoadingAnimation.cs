/*
 * Picture box whose image is set once, from the loading resource, when it is constructed.
 */
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.Properties;


namespace L2.CommonControls
{
	/// <summary>
	/// Picture box that always shows the loading animation.
	/// </summary>
    public class LoadingAnimation : PictureBox
    {
        public LoadingAnimation()
            : base()
        {
            base.Image = (Image)Resources.loading;         
        }

        public new Image Image
        {
            get
            {
                return base.Image;
            }
            // Discards the assigned value, so setting Image through this property leaves the
            // animation in place.
            set
            {
            }
        }

    }
}
