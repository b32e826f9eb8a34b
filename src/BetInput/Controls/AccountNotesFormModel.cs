/*
 * Holds the client details, account details and unsigned-agreements flag shown in the notes form,
 * and raises PropertyChanged each time one is set, even if the value is unchanged. Between
 * BeginUpdate and EndUpdate the names are queued instead. EndUpdate raises them in the order the
 * setters ran, once per set, so repeated sets give repeated events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;

namespace L2.CommonControls.BetInput.Controls
{
    /// <summary>
    /// Provides Change Notification on Client Notes for the AccountNotesForm.
    /// </summary>
    public class AccountNotesFormModel : INotifyPropertyChanged
    {
        private IClientDetails _clientDetails;
        private IAccountDetails _accountDetails;

        /// <summary>
        /// True between BeginUpdate and EndUpdate; calls do not nest, so the first EndUpdate ends
        /// the batch.
        /// </summary>
        private bool _updating;

        private bool? _hasUnsignedAgreements;

        public void BeginUpdate()
        {
            _updating = true;
        }

        public void EndUpdate()
        {
            // Cleared before the replay so OnPropertyChanged raises the queued names instead of
            // queuing them again.
            _updating = false;
            try
            {
                foreach (string propertyName in _pendingPropertyUpdates)
                {
                    OnPropertyChanged(propertyName);
                }
            }
            finally
            {
                // The queue is emptied even when a handler throws, so a later batch never replays
                // old names.
                _pendingPropertyUpdates.Clear();
            }
        }

        public IClientDetails ClientDetails
        {
            get
            {
                return _clientDetails;
            }
            set
            {
                _clientDetails = value;
                OnPropertyChanged(ClientDetailsProperty);
            }
        }

        public static string ClientDetailsProperty
        {
            get { return "ClientDetails"; }
        }

        public static string AccountDetailsProperty => "AccountDetails";

        public IAccountDetails AccountDetails
        {
            get
            {
                return _accountDetails;
            }
            set
            {
                _accountDetails = value;
                OnPropertyChanged(AccountDetailsProperty);
            }
        }
       
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly List<string> _pendingPropertyUpdates = new List<string>();

        private void OnPropertyChanged(string propertyName)
        {
            if (_updating)
            {
                _pendingPropertyUpdates.Add(propertyName);
                return;
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raised by HasUnsignedAgreements even though that property has a different name; handlers
        /// must compare against this string.
        /// </summary>
        public static string AgreementsProperty => "Agreements";

        public bool? HasUnsignedAgreements
        {
            get
            {
                return _hasUnsignedAgreements;
            }
            set
            {
                _hasUnsignedAgreements = value;
                OnPropertyChanged(AgreementsProperty);
            }
        }
    }  // AccountNotesFormModel
} // namespace 
