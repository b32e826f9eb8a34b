using System;
using L2.Business.BetInput;
using L2.Business.OrderManager;

namespace L2.CommonControls.BetInput
{
    /// <summary>
    /// The controller a BackDatedView uses. While the box is ticked the order carries the last
    /// local date and time the picker reported; unticked, or ticked before any date and time is
    /// chosen, it carries DateTime.MaxValue (not back-dated: booked now). Only a deal (at quote or
    /// at market) can be back-dated, so the box is hidden, and unticked, for a working order.
    /// </summary>
    public class BackDatedTradesViewController : IBackDatedTradesController
    {
        #region Private Members
        private BackDatedTradesModel _model = new BackDatedTradesModel();
        private IL2Order_BetInput _order;
        private DateTime _dateAndTime = DateTime.MaxValue;
        #endregion Private Members

        #region Events
        public event EventHandler CheckBackDated;
        public event EventHandler UncheckBackDated;
        public event EventHandler ShowBackDated;
        public event EventHandler HideBackDated;
        public event EventHandler ShowDatePicker;
        public event EventHandler HideDatePicker;
        #endregion Events

        public void SetModel(BackDatedTradesModel model)
        {
            _model = model;
            // Ticking or unticking comes back through ChangeBackDatedState, which updates the
            // model, so the picker is shown from the model as it then stands.
            Raise(_model.IsBackdatedCheckboxVisible ? ShowBackDated : HideBackDated);
            Raise(_model.IsBackdatedCheckboxChecked ? CheckBackDated : UncheckBackDated);
            Raise(_model.IsDateAndTimePickerVisible ? ShowDatePicker : HideDatePicker);
            StampOrder();
        }

        public void SetOrder(IL2Order_BetInput order)
        {
            _order = order;
            StampOrder();
        }

        public void UpdateDateAndTime(DateTime dateAndTime)
        {
            _dateAndTime = dateAndTime;
            StampOrder();
        }

        public void ChangeBackDatedState(bool isBackDated)
        {
            _model.IsBackdatedCheckboxChecked = isBackDated;
            _model.IsDateAndTimePickerVisible = isBackDated;
            Raise(isBackDated ? ShowDatePicker : HideDatePicker);
            StampOrder();
        }

        /// <param name="orderType">The order type's ID (OrderType.ID).</param>
        public void UpdateBackDatedCheckboxVisibilityByOrderType(string orderType)
        {
            bool visible = orderType == OrderType_AtQuote.Type || orderType == OrderType_Market.Type;
            _model.IsBackdatedCheckboxVisible = visible;
            Raise(visible ? ShowBackDated : HideBackDated);
            if (!visible && _model.IsBackdatedCheckboxChecked) Raise(UncheckBackDated);
        }

        private void StampOrder()
        {
            if (_order == null) return;
            _order.BackdatedDateAndTime = _model.IsBackdatedCheckboxChecked ? _dateAndTime : DateTime.MaxValue;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
