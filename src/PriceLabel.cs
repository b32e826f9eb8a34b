using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls
{
    /// <summary>
    /// Shows a price, coloured by its move from StartPrice: up in the rise colour, down in the fall
    /// colour, unchanged in the fore colour. OnColourChanged reports each change of colour.
    /// </summary>
    public class PriceLabel : Label
    {
        private double _price = double.NaN;
        private double _startPrice = double.NaN;
        private Color _neutralColour;

        public PriceLabel()
        {
            _neutralColour = ForeColor;
        }

        public event SingleParamDelegate<Color> OnColourChanged;

        /// <summary>A plus sign before a positive price (for net changes).</summary>
        [Category("Appearance")]
        public bool ShowPlus { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double StartPrice
        {
            get { return _startPrice; }
            set { _startPrice = value; Refresh(_price); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Price
        {
            get { return _price; }
            set { _price = value; Refresh(value); }
        }

        private void Refresh(double price)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => Refresh(price)));
                return;
            }

            Text = double.IsNaN(price) ? string.Empty
                : (ShowPlus && price > 0 ? "+" : string.Empty) + price.ToString("#,0.00##", CultureInfo.InvariantCulture);

            Color colour = double.IsNaN(price) || double.IsNaN(_startPrice) || price == _startPrice ? _neutralColour
                : price > _startPrice ? L2TickColours.Up : L2TickColours.Down;
            if (colour != base.ForeColor)
            {
                base.ForeColor = colour;
                if (OnColourChanged != null) OnColourChanged(colour);
            }
        }

        /// <summary>The colour of an unchanged price.</summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { _neutralColour = value; base.ForeColor = value; Refresh(_price); }
        }
    }
}
