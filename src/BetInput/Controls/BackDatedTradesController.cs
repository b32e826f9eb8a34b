using L2.CommonControls.DealTicket.CommonTickets;
using L2.Business;
using System;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls
{
    /// <summary>
    /// Controller that keeps the backdated section of the deal ticket in sync
    /// </summary>
    public class BackDatedTradesController
    {
        /// <summary>
        /// Currently chosen dateAndTimePicker, from the dealticket or from any other place
        /// </summary>
        private DateAndTimePicker _dateAndTimePicker;

        /// <summary>
        /// Order that is being handled by the dealticket
        /// </summary>
        private L2Order_BetInput _order;
        
        /// <summary>
        /// Backdated check box
        /// </summary>
        private CheckBox _backDatedCheckBox;

        public L2Order_BetInput Order
        {
            get 
            {
                return _order;
            }
            set
            {
                // A null order is ignored, so the previous order stays attached.
                if (value != null)
                {
                    _order = value;
                    // The new order takes the current tick state at once, so it matches the ticket
                    // before any checkbox event fires.
                    if (_backDatedCheckBox.Checked)
                        _order.BackdatedDateAndTime = _dateAndTimePicker.SelectedDateTime;
                    else
                        _order.BackdatedDateAndTime = DateTime.MaxValue;
                }
            }
        }

        /// <summary>
        /// The picker starts hidden to match an unticked box; the checkbox is not read here, so
        /// pass it unticked.
        /// </summary>
        public BackDatedTradesController(DateAndTimePicker dateAndTimePicker, CheckBox backDatedCheckBox)
        {
            _dateAndTimePicker = dateAndTimePicker;
            _dateAndTimePicker.DateOrTimeChanged += new DateAndTimePicker.DateOrTimeChangedDel(_dateAndTimePicker_DateOrTimeChanged);

            _backDatedCheckBox = backDatedCheckBox;
            _backDatedCheckBox.CheckedChanged += new System.EventHandler(backDatedCheckBox_CheckedChanged);
            _dateAndTimePicker.Visible = false;
        }

        private void backDatedCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            _dateAndTimePicker.Visible = _backDatedCheckBox.Checked;
            if (_order != null)
            {
                if (_backDatedCheckBox.Checked)
                    _order.BackdatedDateAndTime = _dateAndTimePicker.SelectedDateTime;
                else
                    _order.BackdatedDateAndTime = DateTime.MaxValue;
            }
        }
        private void _dateAndTimePicker_DateOrTimeChanged(DateTime date)
        {
            // Picker changes are stamped even while unticked or hidden, so a later tick reads the
            // latest value.
            if (_order != null)
                _order.BackdatedDateAndTime = date;
        }

        /// <summary>
        /// Show or hide the checkbox allowing a trade to be backdated; hiding it also unticks it
        /// </summary>
        internal void ShowOrHide(bool show)
        {
            _backDatedCheckBox.Visible = show;
            if (!show)
            {
                // Unticking raises CheckedChanged, which hides the picker and clears the order's
                // backdated stamp.
                _backDatedCheckBox.Checked = false;
            }
        }

    }
}
