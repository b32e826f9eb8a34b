/*
 * Wraps an open position definition as a grid row. It exposes the definition's string fields as
 * typed values and re-raises its change notifications under the row's own property names. Numeric
 * text is parsed with invariant culture, and null or empty text is read as zero. Levels are
 * multiplied by the definition's scale factor, and the size is negated unless the direction
 * matches the Buy description. Missing dates and times come back as MaxValue.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

using L2.Business;
using L2.Business.Positions.XMLBinding;
using L2.Business.Positions.Binding;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.MiniPositions.MiniPositionAdapters
{
    /// <summary>
    /// This class adapts the Open PositionDefinition entry to conform to the binding requirements of the
    /// grid in the Position Screen.
    /// </summary>
    [DebuggerDisplay("MiniPositionRowAdapter: {PrimaryKey}")]
    public
        class MiniPositionRowAdapter : IPositionAdapter, INotifyPropertyChanged
    {
        #region Member Variables

        OpenPositionDefinition _baseElement;
        bool _selected;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entry">the entry on which to base this row</param>
        public MiniPositionRowAdapter(OpenPositionDefinition entry)
        {
            _baseElement = entry;
            // The handler is attached here and not detached anywhere in this class, so the
            // definition holds a reference to this adapter for as long as it exists.
            _baseElement.PropertyChanged += new PropertyChangedEventHandler(_baseElement_PropertyChanged);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Maps each watched source property to the adapter property computed from it, for example
        /// StopLoss to Stop and Date to Opened. Changes to any other source property raise nothing
        /// on the adapter.
        /// </summary>
        void _baseElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == DatePropertyName)
                FirePropertyChanged("Opened");
            if (e.PropertyName == DealIDPropertyName)
                FirePropertyChanged("DealID");
            if (e.PropertyName == OrderCurrencyPropertyName)
                FirePropertyChanged("Currency");
            if (e.PropertyName == OpenSizePropertyName)
                FirePropertyChanged("Size");
            if (e.PropertyName == OpenLevelPropertyName)
                FirePropertyChanged("OpeningLevel");
            if (e.PropertyName == StopLossPropertyName)
                FirePropertyChanged("Stop");
            if (e.PropertyName == LimitPropertyName)
                FirePropertyChanged("Limit");            
        }

        #endregion

        #region IPositionAdapter Members - Properties & Methods used for data binding

        /// <summary>
        /// Exposed as the base entry type that the IPositionAdapter members expect.
        /// </summary>
        public PosKeeperEntry BaseElement
        {
            get { return _baseElement; }
        }

        public string PrimaryKey
        {
            get { return _baseElement.PrimaryKey; }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// A simple flag to keep track of whether this PosKeeperEntry (row)
        /// is to be included in Close All Requests. Initially false.
        /// </summary>
        public bool Selected
        {
            // Held only on the adapter and never raises PropertyChanged, so a grid bound to it is
            // not told of programmatic changes.
            get { return _selected; }
            set { _selected = value; }
        }
        public string DealID
        {
            get { return _baseElement.DealID; }
        }

        public string Currency
        {
            get { return CurrencyHelper.ConvertToXCONCurrency(_baseElement.OrderCurrency.IsoCode); }
        }

        public decimal Size
        {
            get
            {
                string size = _baseElement.OpenSize;
                if (String.IsNullOrEmpty(size))
                    return Decimal.Zero;
                
                // Invariant culture means "." is the decimal separator, so "12.5" parses as twelve
                // and a half. Non-numeric text throws FormatException.
                decimal retVal = System.Decimal.Parse(size, System.Globalization.CultureInfo.InvariantCulture);

                // For example, OpenSize "10" gives 10 when Direction equals Buy's description, and
                // -10 for any other direction, including an unrecognised one.
                return (Direction == EnumHelper.GetEnumDescription(GeneralFunctionLibrary.EnumTypes.TradeDirectionSymbol.Buy)) ? retVal : -retVal;
            }
        }

        public decimal OpeningLevel
        {
            get
            {
                string level = _baseElement.OpenLevel;
                if (String.IsNullOrEmpty(level))
                    return Decimal.Zero;

                // For example, OpenLevel "1.2345" with a ScaleFactor of 10000 gives 12345.
                return decimal.Parse(level, CultureInfo.InvariantCulture) * _baseElement.ScaleFactor;
            }
        }

        public decimal Stop
        {
            get
            {
                string stop = _baseElement.StopLoss;
                // An absent stop reads as zero, the same as a stop at level zero.
                if (String.IsNullOrEmpty(stop))
                    return Decimal.Zero;

                return decimal.Parse(stop, CultureInfo.InvariantCulture) *_baseElement.ScaleFactor;
            }
        }

        public decimal Limit
        {
            get
            {
                string limit = _baseElement.Limit;
                if (String.IsNullOrEmpty(limit))
                    return Decimal.Zero;

                return decimal.Parse(limit, CultureInfo.InvariantCulture) * _baseElement.ScaleFactor;
            }
        }
        public string Symbol
        {
            get { return _baseElement.Symbol; }
        }
        public string Direction
        {
            get { return _baseElement.Direction; }
        }
        public bool IsShare
        {
            get { return _baseElement.IsShare; }
        }
        public DateTime Opened
        {
            get
            {
                System.DateTime? d = _baseElement.Date;
                // ToLocalTime treats a value of Unspecified kind as UTC and leaves a Local one
                // unchanged.
                if (d.HasValue)
                    return d.Value.ToLocalTime();
                else
                    return DateTime.MaxValue;
            }
        }
        public TimeSpan Time
        {
            get 
            {
                System.TimeSpan? d = _baseElement.OrderTime;
                if (d.HasValue)
                    return d.Value;
                else
                    return TimeSpan.MaxValue;
            }
        }

        public DateTime OrderTime
        {
            get 
            {
                System.DateTime? orderDate = _baseElement.Date;
                System.TimeSpan? orderTime = _baseElement.OrderTime;
                if ((orderDate.HasValue) && (orderTime.HasValue))
                {
                    // Both parts must be present. The time span is added to the date, and the sum
                    // is converted to local time as a whole.
                    return (((DateTime)orderDate) + ((TimeSpan)orderTime)).ToLocalTime();                    
                }
                else
                {
                    return DateTime.MaxValue;
                }                
            }
        }

        public string LockingOrder
        {
            get 
            {
                return _baseElement.LockingDMAOrder;
            }
        }

        /// <summary>
        /// Reports the definition's lock state.
        /// </summary>
        public bool Triggered
        {
            get { return _baseElement.IsPositionLocked; }
        }

        /// <summary>
        /// These names are matched against PropertyChangedEventArgs.PropertyName from the wrapped
        /// definition, so they must equal its property names exactly.
        /// </summary>
        private static string DatePropertyName = "Date";
        private static string DealIDPropertyName = "DealID";
        private static string OrderCurrencyPropertyName = "OrderCurrency";
        private static string OpenSizePropertyName = "OpenSize";
        private static string OpenLevelPropertyName = "OpenLevel";
        private static string StopLossPropertyName = "StopLoss";
        private static string LimitPropertyName = "Limit";

        #endregion
    }
}
