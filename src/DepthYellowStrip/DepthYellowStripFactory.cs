using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1.Tier;
using L2.CommonControls.Grids;
using L2.CommonControls.RSP.Misc;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.DepthYellowStrip
{
    /// <summary>
    /// The yellow strip a window places: it shows the strip that fits the instrument (a quote
    /// book's market makers, an order book, an OTC quote with its spread, the price for the
    /// order's size with its ladder below, or the level-one prices) and passes on its
    /// double-clicks through OnDoubleClicked.
    /// </summary>
    public class DepthYellowStripFactory : UserControl, IDragDropAmend
    {
        /// <summary>The level-one strip, painted by the base.</summary>
        private class Level1Strip : DepthYellowStripL1
        {
        }

        /// <summary>The order-book strip, painted by the base.</summary>
        private class OrderBookStrip : DepthYellowStripL2
        {
        }

        private readonly IPriceInSizeService _priceInSizeService = new PriceInSizeService();
        private DepthYellowStripBase _strip;
        private PriceAndSizeDepthPanel _depthPanel;
        private IL2Order _l2Order;
        private bool _arrowVisible;
        private InstrumentDefinitionClass _instrument;
        private DragDropAmendControl _amendControl;

        public event OnDoubleClickedPriceControl OnDoubleClicked;

        public DepthYellowStripFactory()
        {
            Size = new System.Drawing.Size(407, 33);
        }

        /// <summary>The strip shown for the current instrument, or null.</summary>
        [Browsable(false)]
        public DepthYellowStripBase Strip
        {
            get { return _strip; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                if (value == null) return;
                _instrument = value;
                DepthYellowStripBase strip = CreateStrip(value);
                if (_strip == null || _strip.GetType() != strip.GetType())
                {
                    Replace(strip);
                }
                else
                {
                    strip.Dispose();
                }
                // The strips show prices only once their window exists, so a strip without one
                // gets the instrument when it is created.
                if (_strip.IsHandleCreated) _strip.Instrument = value;
            }
        }

        /// <summary>The order the prices are shown for (its size picks the price-in-size tier).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IL2Order L2Order
        {
            get { return _l2Order; }
            set
            {
                _l2Order = value;
                if (_strip != null) _strip.L2Order = value;
            }
        }

        /// <summary>
        /// The drag-and-drop amend popup of the depth grid beside the strip, which the grid hands
        /// on; the strips take no drops, so it is only kept here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DragDropAmendControl AmendControl
        {
            get { return _amendControl; }
            set { _amendControl = value; }
        }

        [Category("Appearance")]
        public bool ArrowVisible
        {
            get { return _arrowVisible; }
            set
            {
                _arrowVisible = value;
                if (_strip != null) _strip.ArrowVisible = value;
            }
        }

        private DepthYellowStripBase CreateStrip(InstrumentDefinitionClass instrument)
        {
            switch (NewRSPLogic.GetRSPType(instrument))
            {
                case InstrumetRSPType.Quote:
                    return new QuoteBasedDepthYellowStrip();
                case InstrumetRSPType.Sets:
                    return new OrderBookStrip();
            }

            if (_priceInSizeService.PriceInSizeEnabled(instrument.Currency, instrument.Symbol))
            {
                if (_depthPanel == null) _depthPanel = new PriceAndSizeDepthPanel { Dock = DockStyle.Fill, Visible = false };
                return new PriceAndSizeStrip(_depthPanel, _priceInSizeService);
            }

            return instrument is InstrumentDefinitionOTC ? new InternationalDepthYellowStrip(_priceInSizeService) : (DepthYellowStripBase)new Level1Strip();
        }

        private void Replace(DepthYellowStripBase strip)
        {
            SuspendLayout();
            if (_strip != null)
            {
                Controls.Remove(_strip);
                _strip.OnDoubleClicked -= StripDoubleClicked;
                _strip.Dispose();
            }

            if (_depthPanel != null)
            {
                _depthPanel.OnDoubleClickedControl -= DepthPanelDoubleClicked;
                Controls.Remove(_depthPanel);
                if (!(strip is PriceAndSizeStrip))
                {
                    _depthPanel.Dispose();
                    _depthPanel = null;
                }
            }

            _strip = strip;
            _strip.Dock = DockStyle.Top;
            _strip.Height = Height < 100 ? Height : 33;
            _strip.Font = Font;
            _strip.ArrowVisible = _arrowVisible;
            _strip.L2Order = _l2Order;
            _strip.OnDoubleClicked += StripDoubleClicked;
            _strip.HandleCreated += (sender, e) => ((DepthYellowStripBase)sender).Instrument = _instrument;
            if (_depthPanel != null)
            {
                _depthPanel.OnDoubleClickedControl += DepthPanelDoubleClicked;
                Controls.Add(_depthPanel);
            }
            Controls.Add(_strip);
            ResumeLayout(true);
        }

        private void StripDoubleClicked(double price, decimal volume, GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            if (OnDoubleClicked != null) OnDoubleClicked(price, volume, direction);
        }

        /// <summary>A ladder tier gives a price only; its volume is not known here.</summary>
        private void DepthPanelDoubleClicked(double price, GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            if (OnDoubleClicked != null) OnDoubleClicked(price, decimal.MinValue, direction);
        }
    }
}
