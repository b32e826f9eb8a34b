using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using EnumTypes = L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls
{
	/// <summary>
	/// User control that displays a coloured arrow whenever the the Price property changes (tick).
	/// </summary>
	public class PriceDirectionTicker : System.Windows.Forms.UserControl
	{
		// Lowest opacity the arrow fades to
		static float MIN_OPACITY = 0.4f;

		private object _guiObjects = new object();	// used to lock GUI objects

		private double _lastPrice = Double.NaN;
		private double _price = Double.NaN;
		private int _startedAtTick;			/// The time at which the tick graphic is first shown.
		private int _staticPeriod = 300;	// time in milliseconds form `StartedAtTick`	
		private int _fadePeriod = 700;
		private EnumTypes.TickDirection _tickDirection = EnumTypes.TickDirection.Unknown;
		private L2.GeneralFunctionLibrary.GraphicsManager _graphicsManager;
		
		private Bitmap _image = null;		// graphic to display

		/// <summary>
		/// The array is indexed by (int)TickDirection, so the enum values must run from 0 to its
		/// count minus 1.
		/// </summary>
		protected Bitmap[] _tickImages = new Bitmap[Enum.GetValues(typeof(EnumTypes.TickDirection)).Length];	

		private System.Windows.Forms.Timer _timerTicker;
		private System.ComponentModel.IContainer components = null;


		public double Price
		{
			get { return _price;}
			set
			{
				// NaN never equals itself, so repeatedly setting NaN restarts ticking each time,
				// while an equal number is ignored. A NaN on either side sets the direction to
				// Unknown.
				if (_price != value)
				{
					_lastPrice = _price;
					_price = value;

					StartTicking();
				}
			}
		}	

		
		public double LastPrice
		{
			get { return _lastPrice; }
			set { _lastPrice = value;}
		}


		/// <summary>
		/// Whether the price rose or fell
		/// </summary>
		public EnumTypes.TickDirection LastTick
		{
			get
			{
				return _tickDirection;
			}
			private set 
			{
				if (_tickDirection != value)
				{
					_tickDirection = value;
				}

				// The image is reassigned even when the direction is unchanged.
				SetTickImage();
			}
		}

		/// <summary>
		/// In the range [0,1] where 1 means no transparency and 0 means complete transparency
		/// </summary>
		private float Opacity
		{
			get
			{
				float opacity = 1.0f;

				int tickCount = Environment.TickCount;	// faster than DateTime.Now

				// If the TickCount has rolled over we may not see the last of the graphic.
				if (tickCount > _startedAtTick)
				{
					// Work out the point at which the image is to fade
					int staticEnd = _startedAtTick + _staticPeriod;		

					if ((tickCount > staticEnd) && (tickCount < staticEnd + _fadePeriod))	// Time to start fading
					{
						// With a 300 ms static period and 700 ms fade, 650 ms after the tick gives
						// (1000 - 650) / 700 = 0.5. From 720 ms on it is clamped to 0.4.
						opacity = Math.Min((float)(staticEnd + _fadePeriod - tickCount) / _fadePeriod, 1.0f);

						// Don't let the opacity fall below 
						opacity = Math.Max(opacity, MIN_OPACITY);
					}
				}
				else
				{
					opacity = MIN_OPACITY;
				}

				return opacity;
			}
		}

		public PriceDirectionTicker()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

			this.Size = new Size(16,16);

			_tickImages[(int)EnumTypes.TickDirection.Unknown] = null;
			_tickImages[(int)EnumTypes.TickDirection.Down] = Properties.Resources.direction_triangle_down;
			_tickImages[(int)EnumTypes.TickDirection.Stationary] = null;
			_tickImages[(int)EnumTypes.TickDirection.Up] = Properties.Resources.direction_triangle_up;
		}

		private void StartTicking()
		{
			if (_timerTicker.Enabled)
			{
				_timerTicker.Stop();
			}

			// The direction and image are updated before the start time is reset and the repaint
			// requested.
			SetTickDirection();

			//turn on the timer
			_startedAtTick = Environment.TickCount;
			Invalidate();

			// Only start ticking if there is something to tick
			if (InvokeRequired)
			{
				if (IsHandleCreated)
				{
					if (LastTick == EnumTypes.TickDirection.Up || LastTick == EnumTypes.TickDirection.Down)
					{
						BeginInvoke(new MethodInvoker(_timerTicker.Start));
					}
				}
			}
			else
			{
				_timerTicker.Start();
			}
		}	


		private void StopTicking()
		{
			if (_timerTicker.Enabled)
			{
				_timerTicker.Stop();
				// Because Environment.TickCount never exceeds Int32.MaxValue, Opacity then returns
				// MIN_OPACITY and the arrow stays at its faded level.
				_startedAtTick = Int32.MaxValue;		// Set it so that it's not showing
			}
		}

		/// <summary>
		/// Set the tick direction depending on whether the price has risen or fallen
		/// </summary>
		private void SetTickDirection()
        {
			if ((!double.IsNaN(Price)) && (!double.IsNaN(LastPrice)))
            {
                LastTick = Price > LastPrice
                    ? EnumTypes.TickDirection.Up
                    : Price < LastPrice
                        ? EnumTypes.TickDirection.Down
                        : EnumTypes.TickDirection.Stationary;
            }
			// handle the situation where the price code has been changed, so we do not want to show any tick direction
			else if(_tickDirection != EnumTypes.TickDirection.Unknown)
            {
                LastTick = EnumTypes.TickDirection.Unknown;
			}
		}

		private void SetTickImage()
		{
			lock (_guiObjects)
			{
				// Undefined values fall back to the Unknown slot, whose image is null, so only the
				// background is painted.
				if (Enum.IsDefined(typeof(EnumTypes.TickDirection), LastTick))
				{
					_image = _tickImages[(int)LastTick];
				}
				else
				{
					_image = _tickImages[(int)EnumTypes.TickDirection.Unknown];
				}
			}
		}

		/// <summary>
		/// The ticker has ticked, does it need to stop?
		/// </summary>
		private void _timerTicker_Tick(object sender, System.EventArgs e)
		{
			// If it's past the time for the graphic to be visible stop the ticker
			if (Environment.TickCount > _startedAtTick + _staticPeriod + _fadePeriod)
			{
				StopTicking();
			}

			// To refresh the widget
			Invalidate();
		}

		private void PriceDirectionTicker_Paint(object sender, PaintEventArgs e)
		{
			PaintTicker(e.Graphics);
		}

		/// <summary>
		/// Paints the ticker on the `Graphics` object
		/// </summary>
		protected void PaintTicker(Graphics g)
		{
			lock (g)
			{
				ImageAttributes imgAttribsSetOpacity = new ImageAttributes();
				ColorMatrix clrScaleOpacity = new ColorMatrix();
				// Matrix33 scales each pixel's alpha by the opacity.
				clrScaleOpacity.Matrix33 = Opacity;
				imgAttribsSetOpacity.SetColorMatrix(clrScaleOpacity);
			
				_graphicsManager = L2.GeneralFunctionLibrary.GraphicsManager.Instance; ;

				try
				{
					lock (_guiObjects)
					{
						// Draws the image at very opaque or not at all, depending on the opacity
						if (_image != null)
						{
							g.DrawImage
								(
								_image, ClientRectangle, 0, 0
								, _image.Width
								, _image.Height
								, GraphicsUnit.Pixel
								, imgAttribsSetOpacity);
						}
						else
						{
							// Paint background control
							_graphicsManager.DrawRectangle(g, this.BackColor, this.ClientRectangle);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region  Windows Form Designer generated code 

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._timerTicker = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// _timerTicker
			// 
			this._timerTicker.Tick += new System.EventHandler(this._timerTicker_Tick);
			// 
			// PriceDirectionTicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PriceDirectionTicker";
			this.Size = new System.Drawing.Size(17, 18);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PriceDirectionTicker_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
