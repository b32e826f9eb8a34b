/*
 * Bindable model holding the selected reject reason type and its text. Each setter raises
 * PropertyChanged with its own property name, so the TextBox bound to RejectReason picks up
 * changes the controller makes, such as clearing the text.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace L2.CommonControls.Hedging.DealerReject
{
    public class DealerRejectModel : INotifyPropertyChanged
    {
        private RejectReasonType _rejectReasonType;
        /// <summary>
        /// Starts as an empty string rather than null, so readers get "" before any edit.
        /// </summary>
        private string _rejectReason = string.Empty;

        public RejectReasonType RejectReasonType
        {
            get
            {
                return _rejectReasonType;
            }
            set
            {
                _rejectReasonType = value;
                // Raised even when the new value equals the old one; CallerMemberName supplies
                // "RejectReasonType".
                OnPropertyChanged();
            }
        }

        public string RejectReason
        {
            get
            {
                return _rejectReason;
            }
            set
            {
                _rejectReason = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null) return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
