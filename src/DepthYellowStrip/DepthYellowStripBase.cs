using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.Common;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.DepthYellowStrip
{
    /// <summary>
    /// The yellow strip of an instrument's best bid and offer: yellow while its prices are good,
    /// red while RedStrip says they are not. A strip without controls of its own paints the bid
    /// volume and price on the left and the ask price and volume on the right. A double-click
    /// raises OnDoubleClicked with the price and volume of the side the direction deals on.
    /// </summary>
    public class DepthYellowStripBase : UserControl
    {
        /// <summary>Whether the depth below the strip is shown.</summary>
        public enum State
        {
            Contracted,
            Expanded
        }

        private static readonly Color YellowColour = Color.FromArgb(255, 255, 128);
        private static readonly Color RedColour = Color.FromArgb(220, 40, 40);
        private static readonly Font StatusFont = new Font("Arial", 6.75F);

        private InstrumentDefinitionClass _instrument;
        private double _ask = double.NaN;
        private double _bid = double.NaN;
        private decimal _askVol = decimal.MinValue;
        private decimal _bidVol = decimal.MinValue;
        private MarketStatus _marketStatus = MarketStatus.None;
        private TickDirection _bidTick = TickDirection.Unknown;
        private bool _updatesSuspended;
        private bool _arrowVisible;

        public event SingleParamDelegate<double> OnAskChanged;
        public event SingleParamDelegate<double> OnBidChanged;
        public event SingleParamDelegate<decimal> OnAskVolChanged;
        public event SingleParamDelegate<decimal> OnBidVolChanged;
        public event OnDoubleClickedPriceControl OnDoubleClicked;

        public DepthYellowStripBase()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(407, 33);
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                Reset();
            }
        }

        /// <summary>The order whose size the prices are shown for.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IL2Order L2Order { get; set; }

        /// <summary>The strip shows the market status when it is other than open.</summary>
        [Category("Behavior")]
        public bool UseMarketStatus { get; set; }

        /// <summary>A small arrow between the sides shows which way the bid last moved.</summary>
        [Category("Appearance")]
        public bool ArrowVisible
        {
            get { return _arrowVisible; }
            set { _arrowVisible = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarketStatus MarketStatus
        {
            get { return _marketStatus; }
            set
            {
                if (_marketStatus == value) return;
                _marketStatus = value;
                Repaint();
            }
        }

        /// <summary>While true, price changes are kept but not reported; setting it false reports them all.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UpdatesSuspended
        {
            get { return _updatesSuspended; }
            set
            {
                _updatesSuspended = value;
                if (value) return;
                Raise(OnAskChanged, _ask);
                Raise(OnBidChanged, _bid);
                Raise(OnAskVolChanged, _askVol);
                Raise(OnBidVolChanged, _bidVol);
                Repaint();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Ask
        {
            get { return _ask; }
            set
            {
                if (_ask.Equals(value)) return;
                _ask = value;
                Changed(OnAskChanged, value);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Bid
        {
            get { return _bid; }
            set
            {
                if (_bid.Equals(value)) return;
                _bidTick = double.IsNaN(_bid) || double.IsNaN(value) ? TickDirection.Unknown : value > _bid ? TickDirection.Up : TickDirection.Down;
                _bid = value;
                Changed(OnBidChanged, value);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal AskVol
        {
            get { return _askVol; }
            set
            {
                if (_askVol == value) return;
                _askVol = value;
                Changed(OnAskVolChanged, value);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal BidVol
        {
            get { return _bidVol; }
            set
            {
                if (_bidVol == value) return;
                _bidVol = value;
                Changed(OnBidVolChanged, value);
            }
        }

        public string FormattedAsk
        {
            get { return FormatPrice(_ask); }
        }

        public string FormattedBid
        {
            get { return FormatPrice(_bid); }
        }

        public string FormattedAskVol
        {
            get { return FormatVolume(_askVol); }
        }

        public string FormattedBidVol
        {
            get { return FormatVolume(_bidVol); }
        }

        /// <summary>The strip is red while its prices can't be trusted; here, while it has no instrument.</summary>
        protected virtual bool RedStrip
        {
            get { return _instrument == null; }
        }

        #endregion

        #region Methods

        /// <summary>Forgets the prices, as for a new instrument.</summary>
        protected virtual void Reset()
        {
            Ask = double.NaN;
            Bid = double.NaN;
            AskVol = decimal.MinValue;
            BidVol = decimal.MinValue;
            _bidTick = TickDirection.Unknown;
            MarketStatus = MarketStatus.None;
        }

        /// <summary>Raises OnDoubleClicked: a buy deals at the ask, a sell at the bid.</summary>
        protected void FireDoubleClicked(TradeDirection direction)
        {
            if (OnDoubleClicked == null) return;
            if (direction == TradeDirection.Buy)
                OnDoubleClicked(_ask, _askVol, direction);
            else
                OnDoubleClicked(_bid, _bidVol, direction);
        }

        /// <summary>A double-click on the left half is on the bid side (a sale), on the right half on the ask side (a purchase).</summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            FireDoubleClicked(e.X < Width / 2 ? TradeDirection.Sell : TradeDirection.Buy);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(RedStrip ? RedColour : YellowColour))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int half = Width / 2;
            if (Controls.Count == 0)
            {
                TextRenderer.DrawText(g, FormattedBidVol, Font, new Rectangle(0, 0, half / 2, Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(g, FormattedBid, Font, new Rectangle(half / 2, 0, half / 2, Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(g, FormattedAsk, Font, new Rectangle(half, 0, half / 2, Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(g, FormattedAskVol, Font, new Rectangle(half + half / 2, 0, half / 2, Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            if (_arrowVisible && _bidTick != TickDirection.Unknown)
            {
                int y = Height / 2;
                Point[] arrow = _bidTick == TickDirection.Up
                    ? new[] { new Point(half - 5, y + 3), new Point(half + 5, y + 3), new Point(half, y - 4) }
                    : new[] { new Point(half - 5, y - 3), new Point(half + 5, y - 3), new Point(half, y + 4) };
                g.FillPolygon(_bidTick == TickDirection.Up ? Brushes.Blue : Brushes.Red, arrow);
            }

            if (UseMarketStatus && _marketStatus != MarketStatus.None && _marketStatus != MarketStatus.Open)
                TextRenderer.DrawText(g, _marketStatus.ToString(), StatusFont, new Rectangle(0, Height - 11, Width, 11), ForeColor, TextFormatFlags.HorizontalCenter);
        }

        private void Changed<T>(SingleParamDelegate<T> handler, T value)
        {
            if (_updatesSuspended) return;
            Raise(handler, value);
            Repaint();
        }

        private static void Raise<T>(SingleParamDelegate<T> handler, T value)
        {
            if (handler != null) handler(value);
        }

        /// <summary>Prices arrive on the feed's thread; the strip repaints on its own.</summary>
        private void Repaint()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        private string FormatPrice(double price)
        {
            if (double.IsNaN(price)) return string.Empty;
            return _instrument == null ? price.ToString(CultureInfo.InvariantCulture) : _instrument.FormatPriceAsString(price);
        }

        private static string FormatVolume(decimal volume)
        {
            return volume == decimal.MinValue ? string.Empty : volume.ToString("#,0.##", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
