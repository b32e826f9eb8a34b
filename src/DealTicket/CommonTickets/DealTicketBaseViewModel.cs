/*
 * Holds the deal ticket's current order and default account, and raises PropertyChanged only when
 * the stored value really changes. The default account can be set only to a new non-empty value,
 * and only while the order is not in View mode. A missing order counts as Unknown mode, so the
 * value is accepted.
 */
using System;
using System.ComponentModel;
using L2.Business;
using L2.Business.OrderManager.Orders;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    public class DealTicketBaseViewModel : IDisposable, INotifyPropertyChanged
    {
        private L2Order_Fix _l2OrderFix;
        private string _defaultAccount;

        public void Dispose()
        {
        }

        private static EActionModes GetOrderMode(L2Order_Fix order)
        {
            // A null order maps to Unknown, so DefaultAccount treats a missing order as editable.
            return order?.ActionMode ?? EActionModes.Unknown;
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                // Reference comparison: assigning the same instance again raises no notification.
                if (!ReferenceEquals(this._l2OrderFix, value))
                {
                    this._l2OrderFix = value;
                    OnPropertyChanged(nameof(L2OrderFix));
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultAccount
        {
            get { return _defaultAccount; }
            set
            {
                // Null, empty or unchanged values are ignored silently, so the account cannot be
                // cleared through this setter.
                if (string.IsNullOrEmpty(value) == false && _defaultAccount != value)
                {
                    // In View mode the account stays as it is, and no notification is raised.
                    if (GetOrderMode(L2OrderFix) != EActionModes.View)
                    {
                        _defaultAccount = value;
                        OnPropertyChanged(nameof(DefaultAccount));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
