/*
 * Holds the account details panel's state, a positions-mode flag and an IdentifierInfo, and raises
 * PropertyChanged after each setter stores its value so a bound view can refresh.
 */
using System.ComponentModel;

namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    /// <summary>
    /// Account Details Panel Model
    /// </summary>
    internal class AccountDetailsModel : INotifyPropertyChanged
    {
        #region Public Methods

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region private fields

        private bool _positionsMode;

        private IdentifierInfo _identifierInfo;

        #endregion

        public AccountDetailsModel()
        {
            // Starts with a fresh IdentifierInfo so the property is not null before anything is
            // assigned.
            IdentifierInfo = new IdentifierInfo();
        }

        #region Public Properties

        public bool PositionsMode
        {
            get => _positionsMode;
            // Raises the event on every assignment, even when the value is unchanged.
            set
            {
                _positionsMode = value;
                OnPropertyChanged("PositionsMode");
            }
        }

        public IdentifierInfo IdentifierInfo
        {
            get => _identifierInfo;
            set
            {
                _identifierInfo = value;
                OnPropertyChanged("IdentifierInfo");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(
                this,
                new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
