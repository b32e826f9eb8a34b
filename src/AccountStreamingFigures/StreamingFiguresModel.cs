/*
 * Holds one account's streaming figures as decimals, together with its account identifier. It
 * raises PropertyChanged with the property's name on every assignment, whether or not the value
 * changed. TotalAccountValue is derived: assigning Funds or ValueOfHoldings recomputes it and
 * raises a second notification. The controller writes figures from subscription updates and reads
 * them back when forwarding each change to the view.
 */
using System.ComponentModel;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;

namespace L2.CommonControls.AccountStreamingFigures {
    internal class StreamingFiguresModel : INotifyPropertyChanged {
        #region Private Fields

        private decimal _funds;
        private decimal _deposit;
        private decimal _equity;
        private decimal _profitLoss;
        private decimal _equityUsed;
        private decimal _availableToWithdraw;
        private decimal _unsettledCredit;
        private decimal _unsettledDebit;
        private decimal _availableToDeal;
        private decimal _valueOfHoldings;
        private decimal _totalAccountValue;
        private decimal _collateral;
        /// <summary>
        /// The controller reads Details.Currency from this on every figure notification.
        /// </summary>
        private IAbstractIdentifier<IAccountDetails> _accountIdentifier;

        #endregion

        #region Constructor

        public StreamingFiguresModel() {
            // Starts with an AccountIdentifier over an empty string and new AccountDetails, so the
            // identifier is set before any account has been selected.
            _accountIdentifier = new AccountIdentifier(string.Empty, new AccountDetails());
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Raises Funds first, then TotalAccountValue through UpdateTotalAccountValue.
        /// </summary>
        public decimal Funds {
            get { return _funds; }
            set {
                _funds = value;
                OnPropertyChanged("Funds");
                UpdateTotalAccountValue();
            }
        }

        public decimal Deposit {
            get { return _deposit; }
            set {
                _deposit = value;
                OnPropertyChanged("Deposit");
            }
        }

        public decimal Equity {
            get { return _equity; }
            set {
                _equity = value;
                OnPropertyChanged("Equity");
            }
        }

        public decimal ProfitLoss {
            get { return _profitLoss; }
            set {
                _profitLoss = value;
                OnPropertyChanged("ProfitLoss");
            }
        }

        public decimal EquityUsed {
            get { return _equityUsed; }
            set {
                _equityUsed = value;
                OnPropertyChanged("EquityUsed");
            }
        }

        public decimal AvailableToWithdraw {
            get { return _availableToWithdraw; }
            set {
                _availableToWithdraw = value;
                OnPropertyChanged("AvailableToWithdraw");
            }
        }

        public decimal UnsettledCredit {
            get { return _unsettledCredit; }
            set {
                _unsettledCredit = value;
                OnPropertyChanged("UnsettledCredit");
            }
        }

        public decimal UnsettledDebit {
            get { return _unsettledDebit; }
            set {
                _unsettledDebit = value;
                OnPropertyChanged("UnsettledDebit");
            }
        }

        public decimal AvailableToDeal {
            get { return _availableToDeal; }
            set {
                _availableToDeal = value;
                OnPropertyChanged("AvailableToDeal");
            }
        }

        public decimal ValueOfHoldings {
            get { return _valueOfHoldings; }
            set {
                _valueOfHoldings = value;
                OnPropertyChanged("ValueOfHoldings");
                UpdateTotalAccountValue();
            }
        }

        /// <summary>
        /// Only UpdateTotalAccountValue assigns this, so it always reflects the latest Funds and
        /// ValueOfHoldings.
        /// </summary>
        public decimal TotalAccountValue {
            get { return _totalAccountValue; }
            private set {
                _totalAccountValue = value;
                OnPropertyChanged("TotalAccountValue");
            }
        }

        public decimal Collateral {
            get { return _collateral; }
            set {
                _collateral = value;
                OnPropertyChanged("Collateral");
            }
        }

        /// <summary>
        /// There is no equality check, so assigning the same identifier again still raises
        /// AccountIdentifier and reruns the controller's account switch.
        /// </summary>
        public IAbstractIdentifier<IAccountDetails> AccountIdentifier {
            get { return _accountIdentifier; }
            set {
                _accountIdentifier = value;
                OnPropertyChanged("AccountIdentifier");
            }
        }

        #endregion

        #region Private Methods

        private void UpdateTotalAccountValue() {
            // Example: Funds 1000 and ValueOfHoldings 250 give 1250; Deposit, Collateral and the
            // other figures do not enter the total.
            TotalAccountValue = _funds + _valueOfHoldings;
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the check and the
        /// call cannot cause a null invocation.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
