/*
 * A 24×24 toggle button that draws a picture centred over one of two background sets, grey or
 * orange. Setting Image also builds a greyscale copy of it through a colour matrix. Painting shows
 * the colour picture while toggled on and the grey copy while off. Each click flips Toggle before
 * the base click handling runs, which swaps the three background bitmaps and forces a repaint.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.RemoteConfigSystem;
using System;
using L2.CommonControls;
using System.Runtime.Remoting.Messaging;

namespace L2.CommonControls
{
    public sealed class ActionButton : GraphicsButton
    {
        private Bitmap _image;
        private Bitmap _greyImage;
        private readonly ImageAttributes _greyImageAttr;
        private bool _toggle;

        public ActionButton()
        {
            Size = new Size(24, 24);
            Depressed = Resources.Grey_Pressed;
            Highlit = Resources.Grey_Lit;
            Normal = Resources.Grey_Normal;

            // Every output channel gets the same weighted sum of the input red, green and blue, so
            // the result is grey; a pure red pixel of 255 becomes about 77 in each channel.
            ColorMatrix colourMatrix = new ColorMatrix(
                new[]
                {
                    new[] {.3f, .3f, .3f, 0, 0}, new[] {.59f, .59f, .59f, 0, 0}, new[] {.11f, .11f, .11f, 0, 0},
                    new float[] {0, 0, 0, 1, 0, 0}, new float[] {0, 0, 0, 0, 1, 0}, new float[] {0, 0, 0, 0, 0, 1}
                });
            _greyImageAttr = new ImageAttributes();
            _greyImageAttr.SetColorMatrix(colourMatrix);
        }


        public Bitmap Image
        {
            get { return _image; }
            set
            {
                _image = value;
                if (_image == null)
                    return;

                // The previous grey copy is disposed before it is replaced, so repeated
                // assignments don't leave old bitmaps undisposed.
                if (_greyImage != null)
                    _greyImage.Dispose();
                _greyImage = new Bitmap(_image.Width, _image.Height);
                using (Graphics gfx = Graphics.FromImage(_greyImage))
                {
                    gfx.DrawImage(_image, new Rectangle(0, 0, _image.Width, _image.Height), 0,
                        0, _image.Width, _image.Height, GraphicsUnit.Pixel, _greyImageAttr);
                }
            }
        }

        public bool Toggle
        {
            get { return _toggle; }
            set
            {
                _toggle = value;
                Depressed = !_toggle ? Resources.Grey_Pressed : Resources.Orange_Pressed;
                Highlit = !_toggle ? Resources.Grey_Lit : Resources.Orange_Lit;
                Normal = !_toggle ? Resources.Grey_Normal : Resources.Orange_Normal;
                Invalidate();
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            // Flipping the state before calling the base means handlers attached to Click already
            // see the new Toggle value.
            Toggle = !_toggle;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // If Image was never set, both fields are null and only the background is drawn.
            Image image = _toggle ? _image : _greyImage;
            if (image != null)
            {
                RectangleF rect = new RectangleF();
                // Centres the picture; for example, a 16×16 image on the 24×24 button lands at (4,
                // 4).
                rect.Location = new PointF((Width - image.Width) / 2f, (Height - image.Height) / 2f);
                rect.Size = new SizeF(image.Width, image.Height);
                e.Graphics.DrawImage(image, rect);
            }
        }
    }
}
