/*
 * Holds the latest size, charges, commission and total of an estimate, and raises PropertyChanged
 * named after whichever property was set. A listener can switch on the name to update just that
 * part. Events run on the thread that made the set.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// Holds the latest estimate of a consideration order: its size in shares, its charges, its
    /// commission and their total. Each property set raises a change.
    /// </summary>
    public sealed class OrderSizeAndChargesModel : INotifyPropertyChanged
    {
        private int _size;
        private List<Charge> _charges;
        private Charge _commission;
        private MonetaryAmount _total;

        public int Size
        {
            get { return _size; }
            set
            {
                // There is no equality check, so setting the same value again still raises a
                // change.
                _size = value;
                OnPropertyChanged("Size");
            }
        }

        public List<Charge> Charges
        {
            get { return _charges; }
            set
            {
                _charges = value;
                OnPropertyChanged("Charges");
            }
        }

        public Charge Commission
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

        /// <summary>
        /// Copying the handler to a local first means a listener removed between the null check and
        /// the call can't cause a null call.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler onPropertyChanged = PropertyChanged;
            if (onPropertyChanged != null)
            {
                onPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
