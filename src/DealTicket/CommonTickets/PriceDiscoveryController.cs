/*
 * Ties one check box to an order's NotContributingToPriceDiscovery flag in both directions:
 * assigning an order copies its flag to the box, and each tick or untick writes back to the order.
 */
using System;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>Keeps the order's NotContributingToPriceDiscovery flag with the box.</summary>
    public class PriceDiscoveryController
    {
        private readonly CheckBox _checkBox;
        private L2Order_Fix _l2Order;

        public PriceDiscoveryController(CheckBox checkBox)
        {
            _checkBox = checkBox;
            _checkBox.CheckedChanged += CheckBox_CheckedChanged;
        }

        public L2Order_Fix L2Order
        {
            set
            {
                _l2Order = value;
                // A null order unticks the box. If Checked changes here, the handler writes that
                // same value back to the order.
                _checkBox.Checked = value != null && value.NotContributingToPriceDiscovery;
            }
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // With no order assigned, a change to the box stays only on screen.
            if (_l2Order != null) _l2Order.NotContributingToPriceDiscovery = _checkBox.Checked;
        }
    }
}
