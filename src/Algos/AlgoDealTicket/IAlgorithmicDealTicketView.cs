/*
 * Presenter-driven view contract for an algorithmic deal ticket. The presenter fills the strategy,
 * order type and risk-aversion choices, and sets bounds and current values for size, price,
 * completion price and percentage volume. It also toggles which inputs are enabled, shown or
 * checked. Each input has a Reset call, and errors come in Show...Error(message) and Hide...Error
 * pairs. The view hands back the selected account and whether the start and end times are enabled.
 */
using L2.Business.AccountManagement;
using L2.Business.Algos.Enumerations;
using L2.CommonControls.Algos.AlgoLadder;
using L2.GeneralFunctionLibrary.EnumTypes;
using System.Collections.Generic;

namespace L2.CommonControls.Algos.AlgoDealTicket
{
    public interface IAlgorithmicDealTicketView
    {
        /// <summary>
        /// The choice lists arrive as model sequences, while UpdateStrategyType and UpdateOrderType
        /// below take a single enum value.
        /// </summary>
        void UpdateStrategyTypes(IEnumerable<AlgorithmicStrategyModel> strategies);

        void UpdateOrderTypes(IEnumerable<AlgorithmicOrderTypeModel> orderTypes);

        void UpdateRiskAversions(IEnumerable<AlgorithmicRiskAversionModel> riskAversions);

        void UpdateIncludeOpen();

        void UpdateIncludeClose();

        void ShowAccountSelector();

        void HideAccountSelector();

        void ShowQuickProfileDialogue();

        /// <summary>
        /// The bound and increment methods take no arguments, so the view has to obtain the limits
        /// itself rather than receive them from the caller.
        /// </summary>
        void UpdateSizeMinimum();

        void UpdateSizeMaximum();

        void UpdateSizeIncrement();

        void UpdatePriceMinimum();

        void UpdatePriceMaximum();

        void UpdateCompletionPrice(decimal completionPrice);

        void UpdateCompletionPriceMinimum();

        void UpdateCompletionPriceMaximum();

        void UpdatePercentageVolumeMinimum();

        void UpdatePercentageVolumeMaximum();

        void UpdateStartTimeWatermark(string watermark);

        void UpdateEndTimeWatermark(string watermark);

        void UpdateStartTime(string startTime);

        void UpdateEndTime(string endTime);

        void UpdateStrategyType(AlgorithmicStrategyType strategyType);

        void UpdateOrderType(AlgorithmicOrderType orderType);

        /// <summary>
        /// These are settable and readable flags, unlike the Enable/Disable method pairs used for
        /// other inputs, so the presenter can read back the current enabled state.
        /// </summary>
        bool ComboBoxOrderTypeEnabled { get; set; }

        bool ComboBoxStrategyEnabled { get; set; }

        void UpdateSize(decimal size);

        void UpdatePrice(decimal price);

        void UpdateMatrixPosition();

        void ShowSizeMatrix();

        /// <summary>
        /// Opens the price ladder for a new deal or an amendment in one of two graphics modes,
        /// given a price and the current bid and ask.
        /// </summary>
        void ShowPriceLadder(LadderDealingMode dealingMode, LadderGfxMode gfxMode, decimal price, decimal bid, decimal ask);

        void ResetStrategyType();

        void ResetOrderType();

        void ResetSize();

        void ResetPrice();

        void ResetCompletionPrice();

        void ResetPercentageVolume();

        void ResetStartTime();

        void ResetEndTime();

        void ResetIncludeOpen();

        void ResetIncludeClose();

        void ResetAccountSelector();

        void ResetOpenOverride();

        void EnableStartTime();

        void DisableStartTime();

        void EnableEndTime();

        void DisableEndTime();

        void EnablePrice();

        void DisablePrice();

        void EnablePriceLadder();

        void DisablePriceLadder();

        void ShowStartTimeError(string message);

        void HideStartTimeError();

        void ShowEndTimeError(string message);

        void HideEndTimeError();

        /// <summary>
        /// These validators return void, unlike ValidateAccountSelector, so the caller gets no
        /// result back from them.
        /// </summary>
        void ValidateEndTime();

        void ValidateTime();

        /// <summary>
        /// Both are read-only here; the interface changes them only through
        /// EnableStartTime/DisableStartTime and EnableEndTime/DisableEndTime.
        /// </summary>
        bool EndTimeEnabled { get; }

        bool StartTimeEnabled { get; }

        /// <summary>
        /// The account is settable as well as readable, so the presenter can preset it and later
        /// read the user's choice.
        /// </summary>
        IAllocationIdentifier SelectedAccount { get; set; }

        void ShowSizeError(string message);

        void HideSizeError();

        void ShowPriceError(string message);

        void HidePriceError();

        void ShowCompletionPriceError(string message);

        void HideCompletionPriceError();

        void ShowPercentageVolumeError(string message);

        void HidePercentageVolumeError();

        /// <summary>
        /// There are two setters for percentage volume: this one takes a number, and
        /// UpdatePercentageVolumeText takes raw text.
        /// </summary>
        void UpdatePercentageVolume(decimal percentageVolume);

        void UpdatePercentageVolumeText(string text);

        void ValidatePercentageVolume();

        /// <summary>
        /// This is the only validator here that returns a result, so a caller can act on the
        /// outcome.
        /// </summary>
        bool ValidateAccountSelector();

        void UpdateDirection(TradeDirection direction);

        /// <summary>
        /// The logo and completion-price toggles come in pairs, and the two hover-text setters
        /// switch the completion-price tooltip between two wordings.
        /// </summary>
        void DisableUbsLogo();

        void EnableUbsLogo();

        void DisableStartTimeCheckBox();

        void DisableCompletionPrice();

        void EnableCompletionPrice();

        void SetMsCompletionPriceHoverText();

        void SetUbsCompletionPriceHoverText();

        void ShowStrategyInfoButton();

        void HideStrategyInfoButton();

        void HideStartTimeCheckBox();

        void HideEndTimeCheckBox();

        void ShowStartTimeCheckBox();

        void ShowEndTimeCheckBox();

        /// <summary>
        /// Check and Uncheck set the time check boxes' state directly, separately from showing or
        /// hiding them.
        /// </summary>
        void CheckStartTime();

        void UncheckStartTime();

        void CheckEndTime();

        void UncheckEndTime();

        void ShowOpenOverride();

        void HideOpenOverride();

        /// <summary>
        /// Selects a risk aversion by its enum value, while UpdateRiskAversions supplies the list
        /// of models.
        /// </summary>
        void SetRiskAversionSelection(AlgorithmicRiskAversionType algorithmicRiskAversionType);
    }
}
