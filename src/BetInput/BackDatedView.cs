/*
 * Links a back-dated checkbox, its label and a date-and-time picker to a back-dated trades
 * controller in both directions. Events from the controller become changes to the checked state
 * and visibility of the controls. User edits to the checkbox or picker go back to the controller.
 * The constructor attaches every handler before it gives the controller its first model, so events
 * raised while that model is applied already reach the controls.
 */
using L2.Business.BetInput;
using L2.Business.OrderManager;

using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.DealTicket.Interfaces;

namespace L2.CommonControls.BetInput
{
	public class BackDatedView : IBackDatedView
	{
		private readonly IDateAndTimePicker _dateTimePicker;
		private readonly IL2CheckBox _backDatedCheckbox;
		private readonly IL2Label _backDatedLabel;
		private readonly IBackDatedTradesController _backDatedTradesController;

		public BackDatedView(IDateAndTimePicker dateTimePicker, IL2CheckBox backDatedCheckbox, IL2Label backDatedLabel, IBackDatedTradesController controller) 
		{
			// All four collaborators are required, and a null one fails here rather than later
			// inside a handler.
			if (dateTimePicker == null) throw new System.ArgumentNullException(nameof(dateTimePicker));
			if (backDatedCheckbox == null) throw new System.ArgumentNullException(nameof(backDatedCheckbox));
			if (backDatedLabel == null) throw new System.ArgumentNullException(nameof(backDatedLabel));
			if (controller == null) throw new System.ArgumentNullException(nameof(controller));

			this._dateTimePicker = dateTimePicker;
			this._backDatedCheckbox= backDatedCheckbox;
			this._backDatedLabel = backDatedLabel;
			this._backDatedTradesController = controller;

			_backDatedTradesController.UncheckBackDated += OnUncheckBackDated;
			_backDatedTradesController.CheckBackDated += OnCheckBackDated;
			_backDatedTradesController.HideBackDated += OnHideBackDated;
			_backDatedTradesController.ShowBackDated += OnShowBackDated;
			_backDatedTradesController.ShowDatePicker += OnShowDateAndTimePicker;
			_backDatedTradesController.HideDatePicker += OnHideDateAndTimePicker;

			_dateTimePicker.DateOrTimeChanged += _dateTimePicker_DateOrTimeChanged;
			_backDatedCheckbox.CheckedChanged += BackDatedCheckbox_CheckedChanged;

			// The view starts with the checkbox shown and unchecked and the picker hidden.
			var model = new BackDatedTradesModel
			{
				IsBackdatedCheckboxVisible = true,
				IsBackdatedCheckboxChecked = false,
				IsDateAndTimePickerVisible = false,
			};
			this._backDatedTradesController.SetModel(model);
		}

		public void OnCheckBackDated(object sender, System.EventArgs e) 
		{
			// If the checkbox raises CheckedChanged for changes made in code, this also reaches
			// BackDatedCheckbox_CheckedChanged and goes back to the controller.
			_backDatedCheckbox.Checked = true;
		}

		public void OnUncheckBackDated(object sender, System.EventArgs e) 
		{
			_backDatedCheckbox.Checked = false;
		}
		/// <summary>
		/// The checkbox and its label are always shown and hidden together.
		/// </summary>
		public void OnShowBackDated(object sender, System.EventArgs e)
		{
			_backDatedCheckbox.Visible = true;
			_backDatedLabel.Visible = true;
		}
		public void OnHideBackDated(object sender, System.EventArgs e)
		{
			_backDatedCheckbox.Visible = false;
			_backDatedLabel.Visible = false;
		}
		public void OnShowDateAndTimePicker(object sender, System.EventArgs e)
		{
			_dateTimePicker.Visible = true;
		}
		public void OnHideDateAndTimePicker(object sender, System.EventArgs e)
		{
			_dateTimePicker.Visible = false;
		}

		/// <summary>
		/// The view holds no order-type rules of its own and passes the string to the controller
		/// unchanged.
		/// </summary>
		public void OnOrderTypeChanged(string orderType)
		{
			this._backDatedTradesController.UpdateBackDatedCheckboxVisibilityByOrderType(orderType);
		}
		
		public void SetOrder(IL2Order_BetInput order) 
		{
			_backDatedTradesController.SetOrder(order);
		}

		private void _dateTimePicker_DateOrTimeChanged(System.DateTime date)
		{
			_backDatedTradesController.UpdateDateAndTime(date);
		}
		
		private void BackDatedCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler reads the checkbox's current Checked value, so the controller receives
			// the state after the change.
			_backDatedTradesController.ChangeBackDatedState(_backDatedCheckbox.Checked);
		}
	}
}
