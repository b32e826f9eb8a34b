/*
 * A Windows Forms label that shows a trade's consideration as a currency text followed by the
 * price times the volume divided by a per-currency factor. It caches price and volume from two
 * selector controls and recalculates on each of their ValueChanged events. Assigning Instrument
 * shows or hides the label, copies the instrument's currency and refreshes the text. Nothing is
 * calculated until an instrument with a currency has been assigned.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using System.ComponentModel;

namespace L2.CommonControls.TradeReport
{
    class TRConsiderationLabel : Label
    {
        InstrumentDefinitionClass _instrument;
        int _volume = 0;
        double _price = 0;
        double _consideration = 0;
        Currency _currency = null;
        VolumeSelector _volumeSelector;
        PriceSelector _priceSelector;

        public event MethodInvoker ConsiderationChanged;
        public event MethodInvoker InstrumentChanged;
        public event MethodInvoker CurrencyChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VolumeSelector VolumeSelector
        {
            get => _volumeSelector;
            set
            {
                if (value != _volumeSelector)
                {
                    // Runs before the field is overwritten so it still gets the previous selector
                    // to unsubscribe from. The new selector is read at once, so it must not be
                    // null.
                    NewVolumeSelector(_volumeSelector, value);
                    _volumeSelector = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PriceSelector PriceSelector
        {
            get => _priceSelector;
            set
            {
                if (value != _priceSelector)
                {
                    NewPriceSelector(_priceSelector, value);
                    _priceSelector = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get => _instrument;
            set
            {
                if (value != _instrument)
                {
                    _instrument = value;
                    // Raised after the field is stored so that the handler reads the new
                    // instrument.
                    InstrumentChanged();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Currency Currency
        {
            get { return _currency; }
            private set
            {
                if (value != _currency)
                {
                    _currency = value;
                    CurrencyChanged();
                }
            }
        }

        public int Volume => _volume;

        public double Price => _price;

        public double Value => Consideration;

        double Consideration
        {
            get { return _consideration; }
            set
            {
                if (value != _consideration)
                {
                    _consideration = value;
                    // Only a real change reaches OnConsiderationChanged, which rebuilds Text.
                    ConsiderationChanged();
                }
            }
        }

        public TRConsiderationLabel()
        {
            // Routing CurrencyChanged to the recalculation keeps the consideration in step with
            // the currency's factor.
            InstrumentChanged += OnInstrumentChanged;
            CurrencyChanged += CalculateConsideration;
            ConsiderationChanged += OnConsiderationChanged;
        }

        void NewVolumeSelector(VolumeSelector oldSelector, VolumeSelector newSelector)
        {
            // The selector value is cast to int, so any fraction of the volume is dropped.
            _volume = (int)newSelector.Value;
            CalculateConsideration();
            SwitchInterest(oldSelector, newSelector);
        }

        void NewPriceSelector(PriceSelector oldSelector, PriceSelector newSelector)
        {
            _price = newSelector.Value;
            CalculateConsideration();
            SwitchInterest(oldSelector, newSelector);
        }

        void OnInstrumentChanged()
        {
            CheckVisibility();
            if (Instrument == null) return;
            InstrumentDefinitionFields fields = Instrument;
            if (fields.Currency != Currency)
            {
                Currency = fields.Currency;
            }
            // Forces a text refresh even when the currency and the amount are unchanged, for
            // example when switching to another instrument with the same currency.
            ConsiderationChanged();
        }

        void OnConsiderationChanged()
        {
            // A zero amount shows only the currency text. The "0,0.00" format adds group
            // separators and two decimals, so 1234.5 becomes " 1,234.50".
            string consideration = Consideration == 0 ? "" : $" {Consideration:0,0.00}";
            Text = $"{Currency.ConsiderationCurrency(Currency)}{consideration}";
        }

        void CalculateConsideration()
        {
            // Without a currency there is no factor, so the previous consideration is kept.
            if (Currency == null) return;

            // With price 250, volume 1000 and a factor of 100, the consideration is 250 * 1000 /
            // 100 = 2500.
            Consideration = Price * Volume / Currency.ConsiderationFactor(Currency);
        }

        /// <summary>
        /// Handles ValueChanged from either selector. The sender's type decides which cached value
        /// is refreshed, and any other sender only triggers a recalculation.
        /// </summary>
        void CalculateConsideration(object sender, EventArgs e)
        {
            if (sender is NumericSelector)
            {
                if (sender is PriceSelector)
                {
                    _price = (sender as PriceSelector).Value;
                }
                else if (sender is VolumeSelector)
                {
                    _volume = (int)(sender as VolumeSelector).Value;
                }
            }

            CalculateConsideration();
        }

        void SwitchInterest(NumericSelector oldSelector, NumericSelector newSelector)
        {
            // Detaching the old selector stops its later changes from altering this label.
            if (oldSelector != null) oldSelector.ValueChanged -= CalculateConsideration;
            newSelector.ValueChanged += CalculateConsideration;
        }

        void CheckVisibility()
        {
            Visible = Instrument != null;
        }
    }
}
