/*
 * Holds the positions-mode flag and the linked collateral account name. Each setter stores its
 * value and then raises PropertyChanged with that property's name, even when the value is
 * unchanged.
 */
using System.ComponentModel;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    /// <summary>
    /// The account panels' state: positions mode and the chosen account's linked collateral account.
    /// </summary>
    public class NewAccountInfoModel : INotifyPropertyChanged
    {
        private bool _positionsMode;
        private string _linkedCollateralAccount;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool PositionsMode
        {
            get { return _positionsMode; }
            set
            {
                _positionsMode = value;
                OnPropertyChanged(nameof(PositionsMode));
            }
        }

        public string LinkedCollateralAccount
        {
            get { return _linkedCollateralAccount; }
            set
            {
                _linkedCollateralAccount = value;
                OnPropertyChanged(nameof(LinkedCollateralAccount));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
