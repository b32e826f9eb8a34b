/*
 * Holds the bindable state of one position being split into several bets. It is filled from the
 * handler's position at construction and then read by views through property-change events. The
 * constructor gives the handler a back reference to this model. UpdateModel then copies the
 * position's fields, converts prices through the handler, and asks the handler to look up the
 * account and subscribe to prices. AddSplit converts each split's stop and limit distances into
 * levels through the same handler before storing the split. Most setters raise PropertyChanged
 * only when the value changes, and events are posted to the synchronization context that was
 * current when the model was built.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using L2.Business;
using L2.Business.BetSplits;

namespace L2.CommonControls.BetSplits
{
    public class BetSplitModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Share flag passed with the symbol and suffix to every handler price conversion.
        /// </summary>
        private bool _isShare;
        private string _accountId;            
        private string _clientName;            
        private string _tradeDate;            
        private string _dealId;            
        private string _market;            
        private string _symbol;            
        /// <summary>
        /// Symbol suffix; it becomes empty rather than null when the position has none, so price
        /// conversions never receive a null suffix.
        /// </summary>
        private string _symbolSfx;            
        private string _prompt;            
        private string _dealSize;            
        private string _openingLevel;
        private string _currentLevel;
        private string _stop;            
        private string _limit;            
        private string _bidPx;
        private string _askPx;
        private string _limitedRiskPremium;
        private string _publishedSpread;            
        private string _accountSiteType;
        private BetSplitOrderResponseData _orderResponse;               
        private List<BetSplit> _betSplits;            
        private OpenPositionDefinition _openPosition;
        private readonly IBetSplitHandler _handler;
        /// <summary>
        /// Captured once at construction. It is null when the model is built on a thread without a
        /// context, and then events fire synchronously on whichever thread sets a property.
        /// </summary>
        private readonly SynchronizationContext _syncContext;

        public BetSplitModel(IBetSplitHandler handler)
        {
            // Must be read on the thread that creates the model, so that notifications raised
            // later on other threads are posted back to it.
            _syncContext = SynchronizationContext.Current;

            _handler = handler;
            // Set before UpdateModel so the handler already holds this model when
            // LookupAccountDetails and SubscribePrices run.
            _handler.Model = this;

            UpdateModel(_handler.Position);
        }

        /// <summary>
        /// Only an OpenPositionDefinition fills the model. Any other position type, or null, leaves
        /// every display property at its default and makes no lookup or subscription.
        /// </summary>
        private void UpdateModel(PositionDefinition position)
        {
            _openPosition = position as OpenPositionDefinition;
            
            if (_openPosition != null)
            {
                _isShare = _openPosition.IsShare;

                AccountId = _openPosition.Account;
                _symbolSfx = _openPosition.SymbolSfx ?? string.Empty;
                
                if (_openPosition.Date.HasValue)
                {
                    // Converted to local time and formatted as day, month and two-digit year
                    // separated by dashes; with no date, TradeDate stays null.
                    TradeDate = _openPosition.Date.Value.ToLocalTime().ToString("dd-MM-yy");
                }

                DealId = _openPosition.DealID ?? string.Empty;
                Market = _openPosition.Name ?? string.Empty;
                _symbol = _openPosition.Symbol ?? string.Empty;
                Prompt = _openPosition.Period ?? string.Empty;
                DealSize = _openPosition.Quantity ?? string.Empty;
                // once is safe to say that position is OpenPositionDefinition...
                OpeningLevel = _handler.GetUnscaledPrice((_openPosition).Price.ToString(CultureInfo.InvariantCulture), _symbol, _symbolSfx, _isShare);
                // A missing stop or limit price becomes an empty string before conversion, so the
                // handler never receives a null price.
                Stop = _handler.GetUnscaledPrice(_openPosition.StopPrice ?? string.Empty, _symbol, _symbolSfx, _isShare);
                Limit = _handler.GetUnscaledPrice(_openPosition.LimitPrice ?? string.Empty, _symbol, _symbolSfx, _isShare);

                if (_handler != null)
                {
                    // Uses the AccountId assigned above. The symbol and suffix passed here are the
                    // raw position values kept in fields, not display properties.
                    _handler.LookupAccountDetails(this.AccountId);
                    _handler.SubscribePrices(Market, _symbol, _symbolSfx);                   
                }                
            }
        }

        /// <summary>
        /// Changes the split passed in by converting its stop and limit distances into levels via
        /// the handler, then appends it. BetSplits must already hold a list (the presenter's
        /// BuildBetSplits creates one), otherwise Add throws NullReferenceException.
        /// </summary>
        public void AddSplit(BetSplit split)
        {
            split.StopLevel = _handler.GetScaledPrice(split.StopDistance, _symbol, _symbolSfx, _isShare);
            split.LimitLevel = _handler.GetScaledPrice(split.LimitDistance, _symbol, _symbolSfx, _isShare);
            this.BetSplits.Add(split);
        }

        public string AccountId
        {
            get { return _accountId; }
            set
            {
                // Equal strings return early, so reassigning the same value raises no event; each
                // notifying string setter below works the same way.
                if (_accountId == value) return;
                _accountId = value;
                OnPropertyChanged("AccountId");
            }
        }

        public string ClientName
        {
            get { return _clientName; }
            set
            {
                if (_clientName == value) return;
                _clientName = value;
                OnPropertyChanged("ClientName");
            }
        }

        public string AccountSiteType
        {
            get { return _accountSiteType; }
            set
            {
                if (_accountSiteType == value) return;
                _accountSiteType = value;
                OnPropertyChanged("AccountSiteType");
            }
        }

        public string TradeDate
        {
            get { return _tradeDate; }
            set
            {
                if (_tradeDate == value) return;
                _tradeDate = value;
                OnPropertyChanged("TradeDate");
            }
        }

        public string DealId
        {
            get { return _dealId; }
            set
            {
                if (_dealId == value) return;
                _dealId = value;
                OnPropertyChanged("DealId");
            }
        }

        public string Market
        {
            get { return _market; }
            set
            {
                if (_market == value) return;
                _market = value;
                OnPropertyChanged("Market");
            }
        }

        public string Prompt
        {
            get { return _prompt; }
            set
            {
                if (_prompt == value) return;
                _prompt = value;
                OnPropertyChanged("Prompt");
            }
        }

        public string DealSize
        {
            get { return _dealSize; }
            set
            {
                if (_dealSize == value) return;
                _dealSize = value;
                OnPropertyChanged("DealSize");
            }
        }

        public string OpeningLevel
        {
            get { return _openingLevel; }
            set
            {
                if (_openingLevel == value) return;
                _openingLevel = value;
                OnPropertyChanged("OpeningLevel");
            }
        }

        public string CurrentLevel
        {
            get { return _currentLevel; }
            set
            {
                if (_currentLevel == value) return;
                _currentLevel = value;
                OnPropertyChanged("CurrentLevel");
            }
        }

        public string Stop
        {
            get { return _stop; }
            set
            {
                if (_stop == value) return;
                _stop = value;
                OnPropertyChanged("Stop");
            }
        }

        public string Limit
        {
            get { return _limit; }
            set
            {
                if (_limit == value) return;
                _limit = value;
                OnPropertyChanged("Limit");
            }
        }

        public OpenPositionDefinition Position
        {
            get { return _openPosition; }
            set
            {
                // Assigning a new position raises the event but does not rerun UpdateModel, so the
                // other display properties keep the earlier position's values.
                if (_openPosition == value) return;
                _openPosition = value;
                OnPropertyChanged("Position");
            }
        }

        public List<BetSplit> BetSplits
        {
            get { return _betSplits; }
            set
            {
                // Comparison is by reference: assigning a new list always notifies, while items
                // added to the existing list raise nothing.
                if (_betSplits == value) return;
                _betSplits = value;
                OnPropertyChanged("BetSplits");
            }
        }

        public string BidPx
        {
            get { return _bidPx; }
            set
            {
                if (_bidPx == value) return;
                _bidPx = value;
                OnPropertyChanged("BidPx");
            }
        }

        public string AskPx
        {
            get { return _askPx; }
            set
            {
                if (_askPx == value) return;
                _askPx = value;
                OnPropertyChanged("AskPx");
            }
        }

        /// <summary>
        /// Unlike the other properties, this and PublishedSpread store the value without raising
        /// PropertyChanged.
        /// </summary>
        public string LimitedRiskPremium
        {
            get { return _limitedRiskPremium; }
            set { _limitedRiskPremium = value; }
        }

         public string PublishedSpread
        {
            get { return _publishedSpread; }
            set { _publishedSpread = value; }
        }

        public BetSplitOrderResponseData OrderResponse
        {
            get { return _orderResponse; }
            set
            {
                // The presenter creates a fresh response object for every order response, so each
                // one notifies even when its contents match the previous one.
                if (_orderResponse == value) return;
                _orderResponse = value;
                OnPropertyChanged("OrderResponse");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Posting is asynchronous. With a context, handlers run later on that context's thread,
        /// after the setter has returned and possibly after further changes have been made.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_syncContext != null)
            {
                _syncContext.Post((state) => FirePropertyChanged(propertyName), null);
            }
            else
            {
                FirePropertyChanged(propertyName);
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            // Does nothing when no one has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
