using L2.GeneralFunctionLibrary;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    /// <summary>
    /// Arrow that shows whether the last value moved up or down, drawn fully opaque right after a
    /// change and then faded by the timer down to a floor opacity.
    /// </summary>
    public class DirectionTriangle : UserControl
    {
        public static Bitmap BITMAP_UP = Resources.direction_triangle_up;
        public static Bitmap BITMAP_DOWN = Resources.direction_triangle_down;

        private Bitmap _bitmap = null;
        protected int _time = 0;
        /// <summary>
        /// Must always equal TimeHighlighted + TimeFadeOut; both setters recompute it, so set those
        /// properties rather than this field.
        /// </summary>
        protected uint _total_time = 500 + 300;
        private uint _time_highlighted = 300;
        private uint _time_fade_out = 500;
        private decimal _previous_value = 0;
        private bool _previous_value_set = false;
        private decimal _current_value;

        private static float MIN_OPACITY = 0.4f;
        private GraphicsManager _graphicsManager;
        private System.Windows.Forms.Timer _timer;
        private System.ComponentModel.IContainer components = null;

        public uint TimeHighlighted
        {
            get { return _time_highlighted; }
            set { _time_highlighted = value; _total_time = _time_highlighted + _time_fade_out; }
        }
        public uint TimeFadeOut
        {
            get { return _time_fade_out; }
            set { _time_fade_out = value; _total_time = _time_highlighted + _time_fade_out; }
        }

        public decimal NextValue
        { // a necessary call to set the next value, then it will call the appropriate refresh
            // Setting the same value again does nothing, so a repeated price neither restarts the
            // fade nor swaps the arrow.
            set { if (_current_value != value) { _current_value = value; refresh_gui(); } }
        }
        /// <summary>
        /// Sets only the comparison base and does not repaint; the next NextValue is compared
        /// against this value.
        /// </summary>
        public decimal PreviousValueReset
        {
            set { _previous_value = value; }
        }


        public DirectionTriangle()
        {
            InitializeComponent();
            DoubleBuffered = true;
            _graphicsManager = GraphicsManager.Instance;

            _timer.Start();    // this needs to be started because the timer class is used to compare times for graphic refresh,
                               // not just for graphic refresh here, so it needs to be started eitherway.
        }

        private void refresh_gui()
        {
            // The first value ever set has nothing to compare with, so it is only recorded as the
            // previous value and no arrow is drawn.
            if (!_previous_value_set)
            { // should at least be called the second time value set
                _previous_value_set = true;
                _previous_value = _current_value;
                return;
            }
            // Math.Sign on a decimal returns only -1, 0 or 1, so the default branch is never
            // reached.
            switch ((int)Math.Sign(_current_value - _previous_value))
            {
                case 0: break;              // equal, do nothing
                case -1: display_down(); break;
                case 1: display_up(); break;
                default: break;
            }
            // Runs for an unchanged direction too, so every accepted value restarts the full
            // highlight and fade time even when the arrow stays the same.
            _previous_value = _current_value;
            // Example: 300 highlighted + 500 fade gives 800, and opacity stays at 1 until _time
            // drops below 500.
            _time = (int)_total_time;
            Invalidate();
        }

        private void display_up()
        {
            _bitmap = BITMAP_UP;
        }
        private void display_down()
        {
            _bitmap = BITMAP_DOWN;
        }

        public event EventHandler ImageChanging;
        private void fire_ImageChanging()
        {
            if (ImageChanging != null) ImageChanging(this, null);
        }

        #region timer
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (_time > 0)
            {
                // _time may go below zero on the last tick; painting clamps the opacity, so the
                // overshoot is harmless.
                _time -= _timer.Interval;
                fire_ImageChanging(); // this tells the containing control to call the refresh method to get the 
                                        // color setting for this control
                Invalidate();       // invalidate here so that it will repaint at a second for fade down,
                                    // else it will ignore that setting
            }
        }
        #endregion

        #region on paint various
        private void DirectionTriangle_Paint(object sender, PaintEventArgs e)
        {
            paint_to_graphics(e.Graphics);
        }

        protected void paint_to_graphics(Graphics g)
        {
            if (_bitmap != null)
            {
                lock (g)
                {
                    ImageAttributes imageAttributes = new ImageAttributes();
                    ColorMatrix cm = new ColorMatrix();

                    // Only the fade-out span sets the scale: with a 500 ms fade, _time 250 gives
                    // 0.5, and anything at or above 500 is clamped to 1.
                    float opacity = ((float)_time) / _time_fade_out;
                    if (opacity > 1) opacity = 1;
                    // Keeps the arrow visible at 40 percent once the fade ends instead of letting
                    // it vanish.
                    if (opacity < MIN_OPACITY)
                    {
                        opacity = MIN_OPACITY;      // trying to stop it dissapearing at the ned due to the way
                                                    // the earlier algorithm worked.
                    }
                    // Matrix33 scales the alpha channel, so only transparency changes and the
                    // colours are left as they are.
                    cm.Matrix33 = opacity;
                    imageAttributes.SetColorMatrix(cm);

                    try
                    {
                        lock (_bitmap)
                        {
                            g.DrawImage(_bitmap, ClientRectangle,
                             0, 0, _bitmap.Width, _bitmap.Height, GraphicsUnit.Pixel, imageAttributes);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Before any direction has been shown, the control paints only its background
                // colour.
                _graphicsManager.RenderBackground(g, new SolidBrush(BackColor), ClientRectangle);
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // _timer
            // 
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // DirectionTriangle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.MaximumSize = new System.Drawing.Size(16, 16);
            this.MinimumSize = new System.Drawing.Size(16, 16);
            this.Name = "DirectionTriangle";
            this.Size = new System.Drawing.Size(16, 16);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DirectionTriangle_Paint);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
