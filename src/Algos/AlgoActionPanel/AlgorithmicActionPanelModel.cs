/*
 * Holds the action panel's direction, ticket validity, account identifier and POA, and tells
 * listeners of each assignment through INotifyPropertyChanged. Setters store the value as given,
 * null included, with no equality check or validation, so assigning the value already held still
 * notifies.
 */
using System.ComponentModel;

using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoActionPanel
{
    /// <summary>
    /// The action panel's copy of the aggregator's direction, ticket validity, account and POA;
    /// raises PropertyChanged on every set.
    /// </summary>
    internal class AlgorithmicActionPanelModel : INotifyPropertyChanged
    {
        private TradeDirection _direction;
        private bool _isDealTicketValid;
        private IAllocationIdentifier _selectedIdentifier;
        private string _poa;

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                // The name passed must match the property name exactly, because listeners compare
                // it as text; renaming a property means changing its string too.
                OnPropertyChanged("Direction");
            }
        }

        public bool IsDealTicketValid
        {
            get { return _isDealTicketValid; }
            set
            {
                _isDealTicketValid = value;
                OnPropertyChanged("IsDealTicketValid");
            }
        }

        public IAllocationIdentifier SelectedIdentifier
        {
            get { return _selectedIdentifier; }
            set
            {
                _selectedIdentifier = value;
                OnPropertyChanged("SelectedIdentifier");
            }
        }

        public string POA
        {
            get { return _poa; }
            set
            {
                _poa = value;
                OnPropertyChanged("POA");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the setter only stores the value; otherwise handlers run on the
            // setting thread before the setter returns.
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
