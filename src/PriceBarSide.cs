using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using L2.GeneralFunctionLibrary.Logger;
using L2.CommonControls.GraphicsHelper;
using L2.CommonControls.MiniInstrument.Panels.Types;

namespace L2.CommonControls
{
	/// <summary>
	/// Summary description for PriceBarSide.
	/// </summary>

	public class PriceBarSide : System.Windows.Forms.UserControl
	{
		private float _descent;
		private float _ascent;
		private float _leadingascent;
		private bool _isMetalInstrumnet;

		private L2.CommonControls.MiniInstrument.Panels.Types.FXTriangle fxTriangle;

		private  bool _bShowVolume = false;

		public bool ShowVolume
		{
			get { return _bShowVolume; }
			set { _bShowVolume = value;}
		}


		public enum Alignment
		{
			Left,
			BottomLeft,
			Center,
			Right,
			BottomRight,
			TopLeft,
			TopRight,
		}

        private bool _hihglight_enabled = true;

        private bool _draw_one_click_border = false;
        
        private uint _one_click_border_thickness = 2;
        
        private uint _one_click_border_margin = 2;
        
        private int m_titleSpaceAboveCenterLine;			// space between central line and titles (Buy, Sell)
		private Color m_bottomGradientColour;
		private Color m_topGradientColour;

		private Color m_textColour;
		private Color m_textColorHighlighted;
		private Color m_textColorFXSmallText;
		private Color m_textColorFXSmallTextHighlighted;
		private Color m_textColorInactive = Color.Gray;
		private Color m_bgColorInactive = Color.FromArgb(50,50,50);
		private Font m_smallFXFont;
		private Font m_qtyFXFont;
		private Font m_amountLabelFont;
		private bool m_inactive = false;
		private bool m_fxMode = false;
		private bool m_titleVisible = true;
		private int m_horizontalOffset = 0;
		private string m_qtyValue = "";
		private Alignment m_qtyPos = Alignment.BottomLeft;
        private Alignment m_amountAlignment = Alignment.Center;
        private int m_amountAlignPadding = 0; 

		private string m_amountText = ""; //used when we are not in FX mode, contains the whole input string no matter how much is entered

		private int m_fxDenominator = 0; //how many times the big font ends in a zero as per the ctor below
		private int m_bigCharsOffset = 0;//the index that delimits the parts of the string to be rendered in the big font
		private int m_indexOfFirstLargeChar = 4;//points to the index of the first digit in the price string drawn in large font
		private int m_originalLengthOfVal = 0;//points to the index where the input value ended, in other words it is the length before the price string was padded

		private int m_amountSpaceBeneathCenterLine=0; //number of pixels beneath central line

		private bool m_highLight;			// if true, highlight
		private bool m_highLightPermanent;	// if true, always highlight

		private int m_middle;				/// the y position of the bottom position of the buy/sell flip over panel.
		private int m_topOfAmountLabel;		// top position of label with the number
        private int m_leftOfAmountLabel;		// Left position of label with the number

		private SizeF m_amountStringSize;// dimensions to draw the amount string
		private Rectangle m_drawArea1;		// Rectangle describes area to draw for Head panel
		private GraphicsPath m_drawArea1_GraphPath;
		private Brush m_linearBrush = null;

		private Brush m_brushText = null;
		private Brush m_brushTextHighlighted = null;
		private Brush m_brushTextInactive = null;

        int _cornerDiameter = 1;

		//relates to FX mode only 
		private Label labelTitle;
		private System.ComponentModel.IContainer components = null;

        public PriceBarSide()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		//needs to be called after font/colours change
		private void InitialiseRenderParams()
		{
			if (m_amountLabelFont != null)
			{
				// Converts font design units to the font's own unit. With Size 20, cell descent
				// 512 and em height 2048, _descent is 20 * 512 / 2048 = 5.
				_descent = m_amountLabelFont.Size * m_amountLabelFont.FontFamily.GetCellDescent(m_amountLabelFont.Style) / m_amountLabelFont.FontFamily.GetEmHeight(m_amountLabelFont.Style);
				_ascent = m_amountLabelFont.Size * m_amountLabelFont.FontFamily.GetCellAscent(m_amountLabelFont.Style) / m_amountLabelFont.FontFamily.GetEmHeight(m_amountLabelFont.Style);
			}
			if (AmountFontSmallFX != null)
			{
				// The ascent of the small FX font, used to place the small prefix against the
				// large digits.
				_leadingascent = AmountFontSmallFX.Size * AmountFontSmallFX.FontFamily.GetCellAscent(AmountFontSmallFX.Style) / AmountFontSmallFX.FontFamily.GetEmHeight(AmountFontSmallFX.Style);
			}
		}

	
		private void CalcPositionOfAmount(Graphics theGraphics)
		{
			m_amountStringSize = theGraphics.MeasureString(m_amountText, m_amountLabelFont);

            switch(m_amountAlignment)
            {
                case Alignment.Left:
                    m_leftOfAmountLabel = m_amountAlignPadding;
                    break;
                case Alignment.Right:
                    // Width 53, padding 2 and a measured width of 30 give a left edge of 21. Every
                    // value other than Left and Right centres.
                    m_leftOfAmountLabel = (Width - m_amountAlignPadding) - (Convert.ToInt32(m_amountStringSize.Width));
                    break;
                default:
				    m_leftOfAmountLabel = (int)((Width - m_amountStringSize.Width) * 0.5);
                    break;
            }

		}

		public bool TitleVisible
		{
			get	{ return m_titleVisible;  }
			set
			{
				m_titleVisible = value;
				PositionTitleText();
			}
		}

		//Title relates to FX Mode only.
		public string  TitleText
		{
			get	{ return labelTitle.Text;  }
			set
			{
				labelTitle.Text = value;
				PositionTitleText();
			}
		}

		private void PositionTitleText()
		{
			labelTitle.Left = (int)((Width - labelTitle.Width) * 0.5);
			// With m_middle 26, label height 14 and AboveLine 2, the title top is 10.
			labelTitle.Top = (m_middle-(labelTitle.Height))-AboveLine;			// relative to character height (assume caps)
		}
		

		// The string that is displayed as the price amount, in all FX cases, this has already been padded with enough digits
		public string  AmountText
		{
			get 
			{ 
				return m_amountText;  
			}
			set
			{
				string text = value;

				if (FXMode)
				{
					m_originalLengthOfVal = text.Length;

					// Only FX prices are padded, with trailing zeros to 7 chars, and the unpadded
					// length is kept. "1.234" becomes "1.23400" with m_originalLengthOfVal 5.
					// FXMode must be set before AmountText for the padding to apply.
					while(text.Length < 7)
					{
						text += "0";
					}
				}

				m_amountText = text;

				Invalidate();
			}
		}

		// font used for title
		public Font  TitleFont
		{
			get	{ return labelTitle.Font;  }
			set
			{
				labelTitle.Font = value;
				PositionTitleText();
			}
		}

		// font used for the amount ("1.23455")	
		public Font  AmountFont
		{
			get	{ return m_amountLabelFont;  }
			set
			{
				m_amountLabelFont = value;
				InitialiseRenderParams();
				Invalidate();
			}
		}

		// font used for the amount for FX modes
		public Font  AmountFontSmallFX
		{
			get	{ return m_smallFXFont;  }
			set
			{
				m_smallFXFont = value;
				InitialiseRenderParams();
				Invalidate();
			}
		}



		//How far above the line that seperates the amount and the title should the title go
		public int  AboveLine
		{
			get	{ return m_titleSpaceAboveCenterLine;  }
			set
			{
				m_titleSpaceAboveCenterLine = value;
				PositionTitleText();
			}
		}

		// how far beneath the line that seperates the and the title should the amount go
		public int BelowLine
		{
			get 
			{ 
				return m_amountSpaceBeneathCenterLine;  
			}
			set
			{
				m_amountSpaceBeneathCenterLine = value;
				m_topOfAmountLabel = m_middle + BelowLine;
				Invalidate();
			}
		}


		// colour used at bottom of pricebar side
		public Color BottomGradientColour
		{
			get { return m_bottomGradientColour; }
			set 
			{ 
				m_bottomGradientColour = value;
				Invalidate();
			}
		}
		

		// colour used at top of pricebar side
		public Color TopGradientColour
		{
			get { return m_topGradientColour; }
			set 
			{ 
				m_topGradientColour = value;
				Invalidate();
			}
		}


		// colour of text
		public Color ColourText
		{
			get { return m_textColour; }
			set 
			{ 
				m_brushText = new SolidBrush(value);

				m_textColour = value;
				Invalidate();
			}
		}


		// colour of text
		public Color ColourTextHighlighted
		{
			get { return m_textColorHighlighted; }
			set 
			{ 
				m_brushTextHighlighted = new SolidBrush(value);
				m_textColorHighlighted = value;
				Invalidate();
			}
		}

		// colour of widget text when inactive
		public Color ColourTextInactive
		{
			set 
			{ 
				m_textColorInactive = value; 
				m_brushTextInactive = new SolidBrush(value);
				Invalidate();
			}
			get
			{
				return m_textColorInactive;
			}
		}

		// colour of widget background when inactive
		public Color ColorBackgroundInactive
		{
			set 
			{ 
				m_bgColorInactive = value; 
				Invalidate();
			}
			get
			{
				return m_bgColorInactive;
			}
		}

		// colour of the small text in FX mode
		public Color ColourFXSmallText
		{
			set 
			{ 
				m_textColorFXSmallText = value; 
				Invalidate();
			}
			get
			{
				return m_textColorFXSmallText;
			}
		}

		public Color ColourFXSmallTextHighLighted
		{
			set 
			{ 
				m_textColorFXSmallTextHighlighted = value; 
				Invalidate();
			}
			get
			{
				return m_textColorFXSmallTextHighlighted;
			}
		}

		/// <summary>
		/// turns FX mode of or on. When FX mode is on the amounts text is split into two parts: a large part and a small part. This requires
		/// that you also set the FXDenominator property. When in FX mode the FXQtyVal property can also be used and can hold the text "1M"
		/// for example.
		/// </summary>
		public bool FXMode
		{
			set
			{
				m_fxMode = value;
				Invalidate();
			}
			get
			{
				return m_fxMode;
			}
		}

		public int HorizontalOffset
		{
			set
			{
				m_horizontalOffset = value;
				Invalidate();
			}
			get
			{
				return m_horizontalOffset;
			}
		}

		public Alignment FXQtyPos
		{
			set
			{
				m_qtyPos = value;
				Invalidate();
			}
			get
			{
				return m_qtyPos;
			}
		}

		public string FXQtyVal
		{
			set
			{
				m_qtyValue = value;
				Invalidate();
			}
			get
			{
				return m_qtyValue;
			}
		}

		public Font FXQtyFont
		{
			set
			{
				m_qtyFXFont = value;
				Invalidate();
			}
			get
			{
				return m_qtyFXFont;
			}
		}

		public bool HighlightPermanently
		{
			get { return m_highLightPermanent; }
			set
			{
				m_highLightPermanent = value;
				Invalidate();
			}
		}

		public bool HighlightEnabled
		{
			get { return _hihglight_enabled; }
			set
			{
				_hihglight_enabled = value;
				Invalidate();
			}
		}

		public bool Inactive
		{
			set
			{
				m_inactive = value;
				// m_linearBrush takes its colour when built, which happens here, in Load and in
				// Resize. Colour changes appear only after one of these runs.
				SetUpLinearBrushAndDrawArea();
				Invalidate();
			}
			get
			{
				return m_inactive;
			}
		}

        public Alignment AmountAlignment
        {
            set
            {
                this.m_amountAlignment = value;
                Invalidate();
            }
            get
            {
                return m_amountAlignment;
            }
        }

        public int AmountAlignPadding 
        {
            set
            {
                this.m_amountAlignPadding = value;
                Invalidate();
            }
            get
            {
                return m_amountAlignPadding;
            }
        }

        public bool DrawOneClickBorder
        {
            get { return _draw_one_click_border; }
            set
            {
                _draw_one_click_border = value;
                // Refresh repaints at once, unlike the Invalidate used by the other setters.
                Refresh();
            }
        }

        public uint OneClickBorderThickness
        {
            set
            {
                _one_click_border_thickness = value;
                Invalidate();
            }
            get
            {
                return _one_click_border_thickness;
            }
        }

        public uint OneClickBorderMargin
        {
            set
            {
                _one_click_border_margin = value;
                Invalidate();
            }
            get
            {
                return _one_click_border_margin;
            }
        }

		/// <summary>
		/// sets the index of the first digit in the price string to be drawn in large font. The larger subsequent digits are automatically
		/// computed.
		/// </summary>
		public int IndexOfFirstLargeChar
		{
			set { m_indexOfFirstLargeChar = value; }
			get { return m_indexOfFirstLargeChar; }
		}

        
        public bool IsMetalFxInstrument
        {
            set {_isMetalInstrumnet = value; }
		    get { return _isMetalInstrumnet; }
        }

		/// <summary>
		/// sets the value of the denominator, only used when in FX mode
		/// </summary>
		public int FXDenominator
		{
			set
			{
				// Only a change recomputes the offset. The default 0 already matches offset 0.
				if (m_fxDenominator != value)
				{
					m_fxDenominator = value;
					FXDenominatorToOffset();
					Invalidate();
				}
			}

			get
			{
				return m_fxDenominator;
			}
		}

		public FXTriangle FxTriangle
		{
			set { fxTriangle = value; }
		}

		//should only get called after all properties are set
		private void PriceBarSide_Resize(object sender, System.EventArgs e)
		{
			// Half the height, raised by 30% of the amount font height when neither title nor
			// volume is shown. Height 52 with font Height 20 gives 26 - 6 = 20. In that case
			// AmountFont must already be set.
			m_middle = (int)(Height * 0.5);

			//not used when in FXMode
			if ((!m_titleVisible) && (!ShowVolume))
				m_middle -= (int)(m_amountLabelFont.Height * 0.3);

			m_topOfAmountLabel = m_middle + BelowLine;
			SetUpLinearBrushAndDrawArea();
			// Must follow the m_middle update, because the title top is derived from it.
			PositionTitleText();
		}

		private void PriceBarSide_MouseEnter(object sender, System.EventArgs e)
		{
			// In FX mode hovering highlights only when the one-click border is on. Leaving always
			// clears the highlight.
			if(FXMode && !DrawOneClickBorder) return;
			m_highLight = true;
			Invalidate();
		}

		private void PriceBarSide_MouseLeave(object sender, System.EventArgs e)
		{
			m_highLight = false;
			Invalidate();
		}

		private void PriceBarSide_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			CalcPositionOfAmount(g);

			// Highlighting needs hover or permanent highlight, plus HighlightEnabled, and Inactive
			// overrides both.
			bool active = (m_highLight || m_highLightPermanent) && _hihglight_enabled && !m_inactive;

			g.FillPath(m_linearBrush, m_drawArea1_GraphPath);

			Brush textBrush = null;

			if (active)
			{
				textBrush = m_brushTextHighlighted;
			}
			else
			{
				if (m_inactive)
				{
					textBrush = m_brushTextInactive;
				}
				else
				{
					textBrush = m_brushText;

                    // The one-click border is drawn only in the plain state, never while
                    // highlighted or inactive.
                    if (_draw_one_click_border) draw_one_click_border(g);
				}
			}

			if (!m_fxMode)
			{
				PriceBarSide_PaintBasic(g, textBrush);
			}
			else
			{
				PriceBarSide_PaintFX(g, textBrush);
			}

			//Top text. CDS or VOL.
			if (m_titleVisible)
			{
				SizeF size = g.MeasureString(labelTitle.Text, labelTitle.Font);
				float xPos = ((float)Width - size.Width) * 0.5f;
				if (m_fxMode)
					xPos += HorizontalOffset;

				// labelTitle stays invisible and only supplies text, font and Top; the title is
				// drawn here, centred on its measured width.
				g.DrawString(labelTitle.Text, labelTitle.Font, textBrush, xPos, labelTitle.Top);
			}
		}

		private void PriceBarSide_PaintFX(Graphics graphics, Brush textBrush)
		{
			int indexOfDot = m_amountText.IndexOf('.');

			// In FX mode a price with no dot draws nothing here, not even the quantity.
			if (indexOfDot >= 0 && !string.IsNullOrEmpty(m_amountText))
			{

				try
				{
					float xOffsetOfString = 0, stringOffsetX = 0;
					//first chunk of the string, also renders FX mode volume
					if (FXQtyVal.Length > 0)
					{
						SizeF volTextSize = graphics.MeasureString(FXQtyVal, FXQtyFont);

						float yPosOfVolumeText = Height - volTextSize.Height - 3;
						float xPosOfVolumeText = 1;

						/*determine how to draw the volume string (FXQtyVal)*/
						if (FXQtyPos == Alignment.TopLeft || FXQtyPos == Alignment.TopRight)
							yPosOfVolumeText = 4;
						else
						{
							if (FXQtyPos == Alignment.BottomLeft || FXQtyPos == Alignment.BottomRight)
								yPosOfVolumeText = Height - volTextSize.Height - 3;
							else
							{
								// Center leaves the quantity at its bottom-edge default y and at x
								// 1.
								if (FXQtyPos == Alignment.Left || FXQtyPos == Alignment.Right)
									yPosOfVolumeText = (Height - volTextSize.Height) / 2.0f;
							}
						}

						if (FXQtyPos == Alignment.BottomRight || FXQtyPos == Alignment.TopRight || FXQtyPos == Alignment.Right)
							xPosOfVolumeText = Width - volTextSize.Width - 2;
						else
						{
							if (FXQtyPos == Alignment.BottomLeft || FXQtyPos == Alignment.TopLeft || FXQtyPos == Alignment.Left)
								xPosOfVolumeText = 4;
						}
					  	// With the quantity at BottomLeft the price moves 10 px right. Any shown
					  	// quantity moves it 10 px left via stringOffsetX.
					  	if (FXQtyPos == Alignment.BottomLeft) xOffsetOfString = 10f;
						stringOffsetX = 20F;	// Static at the moment till we need something dynamic per Instrument size

						graphics.DrawString(FXQtyVal, FXQtyFont, textBrush, xPosOfVolumeText, yPosOfVolumeText);
					}
				
					//first chunk of the string, draws the large part of the price
					++indexOfDot; //+1 so that the index now points to the start of the fractional part
					// The three Substring calls below read up to index indexOfDot +
					// m_bigCharsOffset + 2, so the price is right-padded with zeros to that
					// length. For example, "1.2345" with FXDenominator 100000 has indexOfDot 2 and
					// offset 3, so it needs 8 chars and becomes "1.234500". The padded text is
					// stored back, so AmountText then returns it.
					if (m_amountText.Length < (indexOfDot + m_bigCharsOffset + 3))
					{
						m_amountText= m_amountText.PadRight(indexOfDot + m_bigCharsOffset + 3 ,'0');
					}

                    string firstPart;
                    string secondPart;
                    string lastChar;
                    
                    // For a non-metal price, the digits before the pair and the one digit after it
                    // are small and the pair is large. "1.234500" with offset 3 splits into
                    // "1.234", "50" and "0". For a metal price the offset is ignored: the integer
                    // part and dot are small, the first two fractional digits are large, and every
                    // remaining digit is small.
                    if (!IsMetalFxInstrument)
                    {
						firstPart = m_amountText.Substring(0, indexOfDot + m_bigCharsOffset);     //this part will be in small font 
                        secondPart = m_amountText.Substring(indexOfDot + m_bigCharsOffset, 2);    //this part will be in large font 
                        lastChar = m_amountText.Substring(indexOfDot + m_bigCharsOffset + 2, 1);  //this will also be in small font 
                    }
                    else
                    {
                      	firstPart = m_amountText.Substring(0, indexOfDot);	           
                        secondPart = m_amountText.Substring(indexOfDot, 2);
                        lastChar = m_amountText.Substring(indexOfDot + 2, m_amountText.Length - (indexOfDot + 2)); 
                    }

					int topPositionOfLabel = m_middle + BelowLine;

					SizeF firstPartSize = graphics.MeasureString(firstPart, AmountFontSmallFX);
					SizeF secondPartSize = graphics.MeasureString(secondPart, m_amountLabelFont);
					SizeF lastCharSize = graphics.MeasureString(lastChar, AmountFontSmallFX);

					float overallLengthofString = firstPartSize.Width + secondPartSize.Width;

					// Only the prefix and the large pair are centred; the trailing digit's width
					// is left out. With Width 100, prefix 30 and pair 40, a quantity at BottomLeft
					// gives (100 - 70 - 20) / 2 + 10 = 15. With no quantity it gives (100 - 70) /
					// 2 = 15.
					float xOffset = (Width - overallLengthofString - stringOffsetX)/2.0f + xOffsetOfString;

					//draw the string
					float x1Pos = xOffset;
					float x2Pos = firstPartSize.Width + x1Pos;
					// Because x2Pos minus firstPartSize.Width equals x1Pos, the small prefix sits
					// 6 px right of x1Pos. The trailing digit starts 5 px inside the large pair's
					// measured width, so the three parts are drawn closer together than their
					// measured sizes.
					float x1PosSmallFont = x2Pos - firstPartSize.Width + 6;
					float x3Pos = x2Pos + secondPartSize.Width - 5;

					// The small FX text follows hover only. It ignores HighlightPermanently,
					// HighlightEnabled and Inactive, while the pair and trailing digit use
					// textBrush.
					Color overallColour = (m_highLight) ? ColourFXSmallTextHighLighted : ColourFXSmallText;

                    using (Brush foreColorBrush = new SolidBrush(overallColour))
                    {
                        graphics.DrawString(secondPart, m_amountLabelFont, textBrush
                            , x2Pos + HorizontalOffset, topPositionOfLabel);

                        // Shifts the small leading text down from the large text's top using both
                        // fonts' cell metrics. Those metrics stay zero until AmountFont and
                        // AmountFontSmallFX are assigned.
                        graphics.DrawString(
                            firstPart, AmountFontSmallFX, foreColorBrush,
                            x1PosSmallFont + HorizontalOffset, topPositionOfLabel +
                                                               (secondPartSize.Height - firstPartSize.Height -
                                                                _descent - _ascent + _leadingascent));
                        // Lines up the bottom of the last small digit with the large pair, less
                        // the large font's descent.
                        graphics.DrawString(
                            lastChar, AmountFontSmallFX, textBrush,
                            x3Pos + HorizontalOffset, topPositionOfLabel +
                                                      (secondPartSize.Height - lastCharSize.Height - _descent));
                    }
				}
				catch (ArgumentOutOfRangeException)
				{
					Logger.Log(LogLevel.Error, string.Format("Invalid FX price/format! Value:{0}, Denominator:{1}", m_amountText, FXDenominator));
				}
			}
		}

		/// <summary>
		/// Maps the denominator to the number of fractional digits shown small before the large
		/// pair, so 1000 gives 1, 10000 gives 2, 100000 gives 3 and 1000000 gives 4. Any other
		/// value gives 0, so the large pair starts right after the dot.
		/// </summary>
		private void FXDenominatorToOffset()
		{
			switch(FXDenominator)
			{
				case 1000:
					m_bigCharsOffset = 1;
					break;

				case 10000:
					m_bigCharsOffset = 2;
					break;

				case 100000:
					m_bigCharsOffset = 3;
					break;

				case 1000000:
					m_bigCharsOffset = 4;
					break;
				default: 
					m_bigCharsOffset = 0;
					break;
			}
		}

		private void PriceBarSide_PaintBasic(Graphics graphics, Brush textBrush)
		{
			//Amount text.
			graphics.DrawString(m_amountText, m_amountLabelFont, textBrush, m_leftOfAmountLabel, m_topOfAmountLabel);

			//volume text
			if ((FXQtyVal.Length > 0) && ShowVolume)
			{
				SizeF volTextSize = graphics.MeasureString(FXQtyVal, FXQtyFont);

				float yPosOfVolumeText = Height - volTextSize.Height - 3;
				float xPosOfVolumeText = 1;
				/*determine how to draw the volume string (FXQtyVal)*/
				if ((FXQtyPos == Alignment.TopLeft) || (FXQtyPos == Alignment.TopRight))
					yPosOfVolumeText = 4;
				else if ((FXQtyPos == Alignment.BottomLeft) || (FXQtyPos == Alignment.BottomRight))
					yPosOfVolumeText = Height - volTextSize.Height - 3;
				else if ((FXQtyPos == Alignment.Left) ||(FXQtyPos == Alignment.Right))
					yPosOfVolumeText = (Height - volTextSize.Height) / 2.0f;

				if ((FXQtyPos == Alignment.BottomRight) || (FXQtyPos == Alignment.TopRight) || (FXQtyPos == Alignment.Right))
					xPosOfVolumeText = Width - volTextSize.Width - 2;
				else if ((FXQtyPos == Alignment.BottomLeft) || (FXQtyPos == Alignment.TopLeft) || (FXQtyPos == Alignment.Left))
					xPosOfVolumeText = 4;

				graphics.DrawString(FXQtyVal, FXQtyFont, textBrush, xPosOfVolumeText, yPosOfVolumeText);
			}			
		}



		//when sizing changes this rectangle needs to change
		private void SetUpLinearBrushAndDrawArea()
		{
			// Draw rectangle and fill with solid colour
			m_drawArea1 = new Rectangle(0, 0, Width , Height );
			// CornerDiameter is read only here and in the border, so a new diameter shows after
			// the next rebuild.
			m_drawArea1_GraphPath = RectangleHelper.GetRoundPath((RectangleF)m_drawArea1, CornerDiameter);

			// fill area
			if(m_inactive)
			{
				m_linearBrush = new SolidBrush(m_bgColorInactive);
			}
			else
			{
				m_linearBrush = new SolidBrush(m_bottomGradientColour);
			}
		}

		//conveniance method to draw a straight line, given 2 points and a Graphics object
		private void DrawLine(Point p1, Point p2, Graphics g)
		{
			Brush borderDrawBrush = new SolidBrush(m_bottomGradientColour);
			Pen borderPen = new Pen(borderDrawBrush, _one_click_border_thickness);

			g.DrawLine(borderPen, p1, p2);

			borderDrawBrush.Dispose();
			borderPen.Dispose();
		}

        //draw the border around the price points
        private void draw_one_click_border(Graphics g)
        {
			GraphicsPath gp = new GraphicsPath();
			if ((fxTriangle != null) && fxTriangle.Visible)
			{
				// Half the triangle's width less 7 px. A 30 px wide triangle gives 8.
				int triangleMiddle = (fxTriangle.Width / 2) - 7; //FXTriangle width offset 7

				Rectangle area = m_drawArea1;

				// The triangle cutout goes on the side opposite the quantity.
				if ((FXQtyPos == Alignment.BottomLeft) || (FXQtyPos == Alignment.Left) || (FXQtyPos == Alignment.TopLeft))
				{
					gp = RectangleHelper.GetRoundPath((RectangleF)area, CornerDiameter, fxTriangle.Height, triangleMiddle, RectangleHelper.CutoutSide.Right);
				}
				else
				{
					gp = RectangleHelper.GetRoundPath((RectangleF)area, CornerDiameter, fxTriangle.Height, triangleMiddle, RectangleHelper.CutoutSide.Left);
				}
			}
			else
			{
				gp = m_drawArea1_GraphPath;
			}

			using (Pen border = new Pen(m_topGradientColour, _one_click_border_thickness))
			{
                // Inset keeps the whole border thickness inside the control's rectangle.
                border.Alignment = PenAlignment.Inset;
                g.DrawPath(border, gp);
			}
        }

        /// <summary>
        /// Gets/Sets the curve size of the corners.
        /// </summary>
        [Category("Appearance")] 
        [Description("Gets/Sets the curve size of the corners.")]
        public int CornerDiameter
        {
            get
            {
                return _cornerDiameter;
            }
            set
            {
                _cornerDiameter = value;
            }
        }

		//should only get called after all properties are set
		private void PriceBarSide_Load(object sender, System.EventArgs e)
		{
			m_middle = (int)(Height * 0.5);

			//not used when in FXMode
			if ((!m_titleVisible) && (!ShowVolume))
				m_middle -= (int)(m_amountLabelFont.Height * 0.3);

			SetUpLinearBrushAndDrawArea();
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
			this.labelTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Location = new System.Drawing.Point(3, 2);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(26, 14);
			this.labelTitle.TabIndex = 2;
			this.labelTitle.Text = "Buy";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTitle.Visible = false;
			// 
			// PriceBarSide
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = global::L2.CommonControls.Properties.Resources.price_bar_side;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.labelTitle);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PriceBarSide";
			this.Size = new System.Drawing.Size(53, 52);
			this.Load += new System.EventHandler(this.PriceBarSide_Load);
			this.MouseLeave += new System.EventHandler(this.PriceBarSide_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PriceBarSide_Paint);
			this.Resize += new System.EventHandler(this.PriceBarSide_Resize);
			this.MouseEnter += new System.EventHandler(this.PriceBarSide_MouseEnter);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
