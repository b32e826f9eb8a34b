/*
 * Holds one PositionsMode flag and raises PropertyChanged with that property's name on each
 * assignment, so bound views can follow it.
 */
using System.ComponentModel;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    internal class PowerOfAttorneyModel : INotifyPropertyChanged
    {
        private bool _positionsMode;

        public bool PositionsMode
        {
            get { return _positionsMode; }
            set
            {
                _positionsMode = value;
                // Fires even when the new value equals the old one, so assigning true twice raises
                // two events.
                OnPropertyChanged("PositionsMode");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged == null) return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
