using System;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    /// <summary>
    /// This class give visibility over all details to customer will be charged.
    /// </summary>
    public partial class SharesChargesGrid : UserControl, ISharesChargesView
    {
        public event EventHandler<TotalChargeChangedEventArgs> TotalChargeChanged;
        /// <summary>
        /// The handler is copied to a local first, so that an unsubscribe happening in the meantime
        /// cannot null it between the check and the call.
        /// </summary>
        private void OnTotalChargeChanged(TotalChargeChangedEventArgs e)
        {
            EventHandler<TotalChargeChangedEventArgs> handler = TotalChargeChanged;
            handler?.Invoke(this, e);
        }
    }
}
