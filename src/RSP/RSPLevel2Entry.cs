/*
 * Holds one order's level-2 prices, volumes, update time and suspension state for an instrument,
 * keyed by the order id it was built with. A constructor or UpdateBidEntries/UpdateAskEntries call
 * copies fields from a PriceDepthItem through private setters. A setter raises OnPropertyChanged
 * with a column name only when the value really changes. Values start as sentinels (NaN prices,
 * Decimal.MinValue volumes, suspended true), so the first real value always raises its event.
 * Formatted prices are produced on each read by the instrument's own formatter.
 */
using System;
using L2.GeneralFunctionLibrary.Extension;
using L2.Business.Pricing.Level2;
using L2.GeneralFunctionLibrary.Delegates;
using L2.Business;

namespace L2.CommonControls.RSP
{
    public class RSPLevel2Entry
    {
        private InstrumentDefinitionClass _instrument;

        public event SingleParamDelegate<string> OnPropertyChanged;
        public InstrumentDefinitionClass Instrument { get { return _instrument; } }

        public Double BidPx
        {
            get { return _bidPx; }
            private set
            {
                // While the field is still NaN the assignment always happens, so the first real
                // price raises "BidPx".
                if (double.IsNaN(_bidPx) || _bidPx != value)
                {
                    _bidPx = value;
                    FirePropertyChanged("BidPx");
                }
            }
        }
        public String FormattedBidPx { get { return _instrument.FormatPriceAsString(_bidPx); } }

        public Double AskPx
        {
            get { return _askPx; }
            private set
            {
                if (double.IsNaN(_askPx) || _askPx != value)
                {
                    _askPx = value;
                    FirePropertyChanged("AskPx");
                }
            }
        }
        public String FormattedAskPx { get { return _instrument.FormatPriceAsString(_askPx); } }

        public Decimal BidVol
        {
            get { return _bidVol; }
            private set
            {
                // Decimal.MinValue marks a volume that was never set; for example a first volume
                // of 500 replaces it and raises "BidVol".
                if (_bidVol.IsMinValue() || _bidVol != value)
                {
                    _bidVol = value;
                    FirePropertyChanged("BidVol");
                }
            }
        }

        public Decimal AskVol
        {
            get { return _askVol; }
            private set
            {
                if (_askVol.IsMinValue() || _askVol != value)
                {
                    _askVol = value;
                    FirePropertyChanged("AskVol");
                }
            }
        }

        public String UpdateTime
        {
            get { return _updateTime; }
            private set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    FirePropertyChanged("UpdateTime");
                }
            }
        }
        
        public Boolean Suspended
        {
            get { return _suspended; }
            // Starts true, so an entry built from a non-suspended item flips it to false and fires
            // every column name at once.
            private set
            {
                if (_suspended != value)
                {
                    _suspended = value;
                    // These names are raised instead of a "Suspended" name, so listeners refresh
                    // every displayed column when the suspension state flips.
                    FirePropertyChanged("BidPx");
                    FirePropertyChanged("AskPx");
                    FirePropertyChanged("BidVol");
                    FirePropertyChanged("AskVol");
                    FirePropertyChanged("UpdateTime");
                    FirePropertyChanged("OrderID");
                }
            }
        }

        public String OrderID
        {
            get { return _orderID; }
            // Raises no event; in this code only the constructor sets it, so it stays equal to the
            // dictionary key the manager files the entry under.
            private set { _orderID = value; }
        }

        public DirectionChange BidDirectionChange
        {
            get { return _bidDirectionChange; }
            private set
            {
                if (_bidDirectionChange != value)
                {
                    _bidDirectionChange = value;
                    // The price column's name is raised, so a listener on that column also
                    // refreshes when only the tick direction changes.
                    FirePropertyChanged("BidPx");
                }
            }
        }

        public DirectionChange AskDirectionChange
        {
            get { return _askDirectionChange; }
            private set
            {
                if (_askDirectionChange != value)
                {
                    _askDirectionChange = value;
                    FirePropertyChanged("AskPx");
                }
            }
        }
          
        private Double _bidPx = Double.NaN;
        private Double _askPx = Double.NaN;
        private Decimal _bidVol = Decimal.MinValue;
        private Decimal _askVol = Decimal.MinValue;
        private String _updateTime = String.Empty;
        /// <summary>
        /// Initial state is suspended until the first update says otherwise.
        /// </summary>
        private Boolean _suspended = true;
        private String _orderID = string.Empty;
        private DirectionChange _bidDirectionChange = DirectionChange.NoChange;
        private DirectionChange _askDirectionChange = DirectionChange.NoChange;
 
        public RSPLevel2Entry(InstrumentDefinitionClass instrument, PriceDepthItem update, Side side)
        {
            // Set before the instrument and the price fields, so the key is available however the
            // side branch goes.
            OrderID = update.OrderId; 
            _instrument = instrument;

            // Only one side is filled here; the other side's price and volume keep their NaN and
            // MinValue sentinels until an update for that side arrives.
            if (side == Side.Sell)
            {
                UpdateAskEntries(update);
            }
            else
            {
                UpdateBidEntries(update);
            }
        }

        public void UpdateBidEntries(PriceDepthItem update)
        { 
            // Each field goes through its setter, so unchanged values raise nothing. UpdateTime
            // and Suspended are shared by both sides, so the latest update from either side wins.
            BidPx = update.Price;
            BidVol = update.Volume;
            BidDirectionChange = update.DirectionChange;
            UpdateTime = update.LastUpdateDate;
            // Set last, so if suspension changes, the refresh of every column fires after the new
            // prices and volumes are already in place.
            Suspended = update.IsSuspended;
        }
        public void UpdateAskEntries(PriceDepthItem update)
        { 
            AskPx = update.Price;
            AskVol = update.Volume;
            AskDirectionChange = update.DirectionChange;
            UpdateTime = update.LastUpdateDate;
            Suspended = update.IsSuspended; 
        }

        private void FirePropertyChanged(string p)
        {
            // Copies the delegate first so a handler removed between the null test and the call
            // cannot cause a null invocation.
            var evt = OnPropertyChanged;
            if (evt != null)
            {
                evt(p);
            }
        }
    }
    
}
