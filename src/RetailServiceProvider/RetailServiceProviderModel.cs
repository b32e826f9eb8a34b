/*
 * Holds the editable state for one order form: the chosen profile, instrument, volume, direction,
 * account and trade settings, plus validation flags. Each notifying setter raises
 * PropertyChanging, stores the value, then raises PropertyChanged, so bound views can read both
 * the old and the new value. The validation flags are set from outside. Their setters also
 * announce the two derived results, IsQuoteRequestValid and IsDealTicketValid, which have no
 * backing fields. Accounts and Trades expose fixed list instances whose contents change without
 * any events. Two static helpers format volumes and prices as text.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    #region Imports

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using L2.Business;
    using L2.GeneralFunctionLibrary.EnumTypes;

    #endregion

    /// <summary>
    /// Silences the code-analysis warning about this class depending on many types; it has no
    /// runtime effect.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class RetailServiceProviderModel : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Backing fields for the notifying properties; assign through the properties, because
        /// writing a field directly raises no events.
        /// </summary>
        private ProfileDefinition _quickProfile;
        private InstrumentDefinitionClass _instrument;
        private long _volume;
        private decimal _aggregateVolume;
        /// <summary>
        /// Starts as NotSet so a new ticket has no direction until one is chosen.
        /// </summary>
        private TradeDirection _direction = TradeDirection.NotSet;
        private bool _forceOpen;
        private bool _bedAndIsa;
        private string _defaultAccount;
        private bool _globalConsiderationOrders;
        private bool _globalDisableConfirms;

        /// <summary>
        /// Backing fields for the complex properties below, each written through a setter that
        /// raises both events.
        /// </summary>
        private RetailServiceProviderIdentifier _identifier;
        private RetailServiceProviderTrade _trade;
        private string _accountSiteType;
        private string _accountError;
        private string _poa;

        /// <summary>
        /// Readonly, so the list instance is never replaced and a reference taken from Accounts or
        /// Trades stays current; adding or removing items raises no events.
        /// </summary>
        private readonly List<RetailServiceProviderIdentifier> _accounts = new List<RetailServiceProviderIdentifier>();
        private readonly List<RetailServiceProviderTrade> _trades = new List<RetailServiceProviderTrade>();

        /// <summary>
        /// The flags start false, so both derived results stay false until code sets the relevant
        /// flags true.
        /// </summary>
        private bool _isDirectionValid;
        private bool _isVolumeValid;
        private bool _isAccountValid;
        private bool _isTradeValid;
        private bool _isShortSellingValid;

        #endregion

        #region Constructors

        /// <summary>
        /// Only this assembly can create the model. Every field keeps its default: direction
        /// NotSet, volume zero, flags false and empty lists.
        /// </summary>
        internal RetailServiceProviderModel()
        {
        }

        #endregion

        #region Properties

        public ProfileDefinition QuickProfile
        {
            get
            {
                return _quickProfile;
            }
            set
            {
                // There is no equality check, so assigning the current value still raises both
                // events.
                OnPropertyChanging( "QuickProfile" );
                _quickProfile = value;
                OnPropertyChanged( "QuickProfile" );
            }
        }

        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                OnPropertyChanging( "Instrument" );
                _instrument = value;
                OnPropertyChanged( "Instrument" );
            }
        }

        public long Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                OnPropertyChanging( "Volume" );
                _volume = value;
                OnPropertyChanged( "Volume" );
            }
        }

        /// <summary>
        /// Unlike the whole-number Volume this is a decimal; GetFormattedVolume renders it without
        /// decimals.
        /// </summary>
        public decimal AggregateVolume
        {
            get
            {
                return _aggregateVolume;
            }
            set
            {
                OnPropertyChanging( "AggregateVolume" );
                _aggregateVolume = value;
                OnPropertyChanged( "AggregateVolume" );
            }
        }

        public TradeDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                OnPropertyChanging( "Direction" );
                _direction = value;
                OnPropertyChanged( "Direction" );
            }
        }

        public bool ForceOpen
        {
            get
            {
                return _forceOpen;
            }
            set
            {
                OnPropertyChanging( "ForceOpen" );
                _forceOpen = value;
                OnPropertyChanged( "ForceOpen" );
            }
        }

        public string POA
        {
            get
            {
                return _poa;
            }
            set
            {
                OnPropertyChanging( "POA" );
                _poa = value;
                OnPropertyChanged( "POA" );
            }
        }

        public bool BedAndIsa
        {
            get
            {
                return _bedAndIsa;
            }
            set
            {
                OnPropertyChanging( "BedAndIsa" );
                _bedAndIsa = value;
                OnPropertyChanged( "BedAndIsa" );
            }
        }

        public string DefaultAccount
        {
            get
            {
                return _defaultAccount;
            }
            set
            {
                OnPropertyChanging( "DefaultAccount" );
                _defaultAccount = value;
                OnPropertyChanged( "DefaultAccount" );
            }
        }

        /// <summary>
        /// An auto-property, so assigning it raises neither PropertyChanging nor PropertyChanged.
        /// </summary>
        public string ClearingAccount
        {
            get;
            set;
        }

        public bool GlobalConsiderationOrders
        {
            get
            {
                return _globalConsiderationOrders;
            }
            set
            {
                OnPropertyChanging( "GlobalConsiderationOrders" );
                _globalConsiderationOrders = value;
                OnPropertyChanged( "GlobalConsiderationOrders" );
            }
        }

        public bool GlobalDisableConfirms
        {
            get
            {
                return _globalDisableConfirms;
            }
            set
            {
                OnPropertyChanging( "GlobalDisableConfirms" );
                _globalDisableConfirms = value;
                OnPropertyChanged( "GlobalDisableConfirms" );
            }
        }

        #endregion

        #region Complex Properties

        public RetailServiceProviderIdentifier Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                OnPropertyChanging( "Identifier" );
                _identifier = value;
                OnPropertyChanged( "Identifier" );
            }
        }

        public RetailServiceProviderTrade Trade
        {
            get
            {
                return _trade;
            }
            set
            {
                OnPropertyChanging( "Trade" );
                _trade = value;
                OnPropertyChanged( "Trade" );
            }
        }

        public string AccountSiteType
        {
            get
            {
                return _accountSiteType;
            }
            set
            {
                OnPropertyChanging( "AccountSiteType" );
                _accountSiteType = value;
                OnPropertyChanged( "AccountSiteType" );
            }
        }

        public string AccountError
        {
            get
            {
                return _accountError;
            }
            set
            {
                OnPropertyChanging( "AccountError" );
                _accountError = value;
                OnPropertyChanged( "AccountError" );
            }
        }

        public List<RetailServiceProviderIdentifier> Accounts
        {
            get
            {
                // Returns the same list every time; callers fill or clear it in place.
                return _accounts;
            }
        }

        public List<RetailServiceProviderTrade> Trades
        {
            get
            {
                return _trades;
            }
        }

        #endregion

        #region Validation

        public bool IsDirectionValid
        {
            get
            {
                return _isDirectionValid;
            }
            set
            {
                OnPropertyChanging( "IsDirectionValid" );
                _isDirectionValid = value;
                OnPropertyChanged( "IsDirectionValid" );
                // IsQuoteRequestValid and IsDealTicketValid are computed from this flag and have
                // no setters, so their changes must be raised here or bindings on them would show
                // stale values.
                OnPropertyChanged( "IsQuoteRequestValid" );
                OnPropertyChanged( "IsDealTicketValid" );
            }
        }

        public bool IsVolumeValid
        {
            get
            {
                return _isVolumeValid;
            }
            set
            {
                OnPropertyChanging( "IsVolumeValid" );
                _isVolumeValid = value;
                OnPropertyChanged( "IsVolumeValid" );
                // This flag feeds both derived results, so both are announced, as for
                // IsDirectionValid.
                OnPropertyChanged( "IsQuoteRequestValid" );
                OnPropertyChanged( "IsDealTicketValid" );
            }
        }

        public bool IsAccountValid
        {
            get
            {
                return _isAccountValid;
            }
            set
            {
                OnPropertyChanging( "IsAccountValid" );
                _isAccountValid = value;
                OnPropertyChanged( "IsAccountValid" );
                // This flag only feeds IsDealTicketValid, not IsQuoteRequestValid, so only the
                // deal-ticket result is announced.
                OnPropertyChanged( "IsDealTicketValid" );
            }
        }

        public bool IsTradeValid
        {
            get
            {
                return _isTradeValid;
            }
            set
            {
                OnPropertyChanging( "IsTradeValid" );
                _isTradeValid = value;
                OnPropertyChanged( "IsTradeValid" );
                // Feeds only the deal-ticket result, like IsAccountValid.
                OnPropertyChanged( "IsDealTicketValid" );
            }
        }

        public bool IsShortSellingValid
        {
            get
            {
                return _isShortSellingValid;
            }
            set
            {
                OnPropertyChanging( "IsShortSellingValid" );
                _isShortSellingValid = value;
                OnPropertyChanged( "IsShortSellingValid" );
                // Feeds only the deal-ticket result, like IsAccountValid.
                OnPropertyChanged( "IsDealTicketValid" );
            }
        }

        public bool IsQuoteRequestValid
        {
            get
            {
                // Needs only direction and volume. For example, a valid direction with an invalid
                // volume gives false.
                return IsDirectionValid && IsVolumeValid;
            }
        }

        public bool IsDealTicketValid
        {
            get
            {
                // Builds on the quote check and adds account, trade and short-selling. For
                // example, all five flags true except IsTradeValid gives false.
                return IsQuoteRequestValid && IsAccountValid && IsTradeValid && IsShortSellingValid;
            }
        }

        #endregion

        #region Events

        public event PropertyChangingEventHandler PropertyChanging;

        private void OnPropertyChanging( string propertyName )
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            var handler = PropertyChanging;
            if ( handler != null )
            {
                handler( this, new PropertyChangingEventArgs( propertyName ) );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged( string propertyName )
        {
            // Same local-copy pattern as OnPropertyChanging.
            var handler = PropertyChanged;
            if ( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        #endregion

        #region Helper Functions

        public static string GetFormattedVolume( decimal input )
        {
            // Uses the current culture, with group separators and no decimals. For example,
            // 1234567.4 becomes "1,234,567" under an English culture.
            return string.Format( "{0:n0}", input );
        }

        public static string GetFormattedPrice( decimal price )
        {
            // Uses invariant culture: always at least two decimals and at most ten, with trailing
            // zeros beyond the second dropped. For example, 1234.5 becomes "1,234.50" and
            // 1.23456789012345 becomes "1.2345678901".
            return price.ToString( "#,0.00########", System.Globalization.CultureInfo.InvariantCulture );
        }

        #endregion
    }
}
