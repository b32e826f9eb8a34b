/*
 * Holds the latest charges list, commission and total. Each setter raises PropertyChanged with the
 * property's name as a literal string, even when the same value is assigned again, and
 * SharesChargesPresenter matches on those strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using IG.L2.FrontEnd.DealingRest.Responses;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public sealed class SharesChargesModel : INotifyPropertyChanged
    {
        private List<StockbrokingCharge> _charges;
        private StockbrokingCharge _commission;
        private MonetaryAmount _total;

        public List<StockbrokingCharge> Charges
        {
            get { return _charges; }
            set
            {
                _charges = value;
                OnPropertyChanged("Charges");
            }
        }

        public StockbrokingCharge Commission
        {
            get { return _commission; }
            set
            {
                _commission = value;
                OnPropertyChanged("Commission");
            }
        }

        public MonetaryAmount Total
        {
            get { return _total; }
            set
            {
                _total = value;
                OnPropertyChanged("Total");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying to a local means a subscriber removed between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler onPropertyChanged = PropertyChanged;
            if (onPropertyChanged != null)
            {
                onPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
