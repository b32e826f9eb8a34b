using System;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Drives a DirectedOrderPanel and, where the ticket has one, its SOR box: a ticked directed box
    /// sends the order to the instrument's own exchange (L2Order_Fix.Directed), so it is not smart
    /// routed, and the SOR box (L2Order_Fix.SOR) is unticked and locked while it is.
    /// </summary>
    public class DirectedOrdersController
    {
        private readonly DirectedOrderPanel _panel;
        private readonly CheckBox _sorCheckBox;
        private L2Order_Fix _l2Order;

        public DirectedOrdersController(DirectedOrderPanel panel, CheckBox sorCheckBox)
        {
            _panel = panel;
            _sorCheckBox = sorCheckBox;
            _panel.CheckBox.CheckedChanged += CheckBox_CheckedChanged;
            if (_sorCheckBox != null) _sorCheckBox.CheckedChanged += SorCheckBox_CheckedChanged;
        }

        /// <summary>The order the choices are written to; a new order starts undirected.</summary>
        public L2Order_Fix L2Order
        {
            set
            {
                _l2Order = value;
                _panel.CheckBox.Checked = value != null && value.Directed;
                CheckBox_CheckedChanged(this, EventArgs.Empty);
                SorCheckBox_CheckedChanged(this, EventArgs.Empty);
            }
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool directed = _panel.CheckBox.Checked;
            if (_l2Order != null) _l2Order.Directed = directed;
            if (_sorCheckBox == null) return;
            if (directed) _sorCheckBox.Checked = false;
            _sorCheckBox.Enabled = !directed;
        }

        private void SorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_l2Order != null && _sorCheckBox != null) _l2Order.SOR = _sorCheckBox.Visible && _sorCheckBox.Checked;
        }
    }
}
