/*
 * Holds the selector's one direction and notifies listeners on each assignment, naming the
 * property as text, so renaming Direction means changing that string too.
 */
using System.ComponentModel;

using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoDirectionSelector
{
    /// <summary>
    /// The direction the selector shows; raises PropertyChanged on every set.
    /// </summary>
    internal class AlgorithmicDirectionSelectorModel : INotifyPropertyChanged
    {
        private TradeDirection _direction;

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                OnPropertyChanged("Direction");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;
            // Handlers run synchronously on the setting thread before the setter returns.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
