using System;
using L2.Business.BetInput;

namespace L2.CommonControls.BetInput
{
    /// <summary>
    /// Keeps the back-dated checkbox, its label and the date and time picker in step, and writes
    /// the back-dated time to the order (L2Order_BetInput.BackdatedDateAndTime; DateTime.MaxValue
    /// means not back-dated).
    /// </summary>
    public interface IBackDatedTradesController
    {
        event EventHandler CheckBackDated;
        event EventHandler UncheckBackDated;
        event EventHandler ShowBackDated;
        event EventHandler HideBackDated;
        event EventHandler ShowDatePicker;
        event EventHandler HideDatePicker;

        void SetModel(BackDatedTradesModel model);
        void SetOrder(IL2Order_BetInput order);
        void UpdateDateAndTime(DateTime dateAndTime);
        void ChangeBackDatedState(bool isBackDated);
        void UpdateBackDatedCheckboxVisibilityByOrderType(string orderType);
    }
}
