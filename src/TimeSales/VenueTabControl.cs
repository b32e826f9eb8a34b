using System;
using System.ComponentModel;
using L2.Business;

namespace L2.CommonControls.TimeSales
{
    /// <summary>
    /// A tab per venue of the instrument: the instruments of its smart order routing group, from
    /// the instrument service. Choosing a tab raises SelectedVenueChanged with that venue's
    /// instrument.
    /// </summary>
    public class VenueTabControl : TabControls.TabControl
    {
        public class SelectedInstrumentChangedEventArgs : EventArgs
        {
            public SelectedInstrumentChangedEventArgs(InstrumentDefinitionClass newInstrument)
            {
                NewInstrument = newInstrument;
            }

            public InstrumentDefinitionClass NewInstrument { get; private set; }
        }

        private InstrumentDefinitionClass _instrument;
        private bool _loading;

        public VenueTabControl()
        {
            SelectionChanged += OnSelectionChanged;
        }

        public event EventHandler<SelectedInstrumentChangedEventArgs> SelectedVenueChanged;

        /// <summary>The tab of the instrument set is selected when the tabs are made.</summary>
        public bool SelectAppliedInstrument { get; set; }

        /// <summary>Setting it makes a tab for each venue of the instrument.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                InstrumentDefinitionClass previous = _instrument;
                _instrument = value;
                _loading = true;
                try
                {
                    // Another venue of the same stock keeps the tabs and only selects its own.
                    if (value != null && previous != null && value.SOR_Value == previous.SOR_Value)
                    {
                        if (SelectAppliedInstrument) SelectVenue(value);
                        return;
                    }

                    RemoveAll();
                    if (value == null) return;
                    foreach (InstrumentDefinitionClass venue in InstrumentDefinitionService.Instance.GetSORVenues(value.SOR_Value))
                    {
                        string name = venue.Exchange != null && !string.IsNullOrEmpty(venue.Exchange.Name) ? venue.Exchange.Name : venue.Symbol;
                        Tabs.Add(name, SelectAppliedInstrument && venue == value, venue, Tabs.Count);
                    }
                }
                finally
                {
                    _loading = false;
                }
            }
        }

        private void SelectVenue(InstrumentDefinitionClass venue)
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                if (Tabs[i].Tag == venue) SelectedTabIndex = i;
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_loading || e.NewIndex < 0 || e.NewIndex >= Tabs.Count) return;

            var venue = Tabs[e.NewIndex].Tag as InstrumentDefinitionClass;
            if (venue != null && SelectedVenueChanged != null)
                SelectedVenueChanged(this, new SelectedInstrumentChangedEventArgs(venue));
        }
    }
}
