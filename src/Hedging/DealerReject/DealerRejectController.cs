/*
 * Holds the state and rules of the dealer-reject dialog behind IDealerRejectView. It owns the
 * bound model and the fixed list of reject reasons, and it calls back into the view to enable the
 * free-text box, show or hide the error, and refresh the OK button. The view calls
 * ChangeRejectReason when the selection changes and ValidateRejectReason on each text edit.
 * IsDealerRejectValid only reflects the most recent validation run.
 */
using L2.CommonControls.Hedging.DealerReject;
using System.ComponentModel;

namespace L2.CommonControls.Hedging.DealerReject
{
    public class DealerRejectController
    {
        private readonly IDealerRejectView _view;
        private readonly DealerRejectModel _model;
        private readonly IBindingList _rejectReasons;
        /// <summary>
        /// Stays false until ValidateRejectReason first runs; the view reads it through
        /// IsDealerRejectValid to enable or disable OK.
        /// </summary>
        private bool _isDealerRejectValid;

        public DealerRejectController(IDealerRejectView view)
        {
            _view = view;
            _model = new DealerRejectModel();
            // A BindingList, so the combo box bound to it through a BindingSource shows these
            // three entries in the order they are added.
            _rejectReasons = new BindingList<RejectReasonTypeModel>();
            SetupRejectReasonTypes();
        }

        private void SetupRejectReasonTypes()
        {
            var noLongerOverExposed = new RejectReasonTypeModel();
            noLongerOverExposed.Name = "No longer over exposed";
            noLongerOverExposed.Value = RejectReasonType.NoLongerOverExposed;
            _rejectReasons.Add(noLongerOverExposed);
            var needToTradeMoreThanMaxClipSize = new RejectReasonTypeModel();
            needToTradeMoreThanMaxClipSize.Name = "Need to trade more than max clip size";
            needToTradeMoreThanMaxClipSize.Value = RejectReasonType.NeedToTradeMoreThanMaxClipSize;
            _rejectReasons.Add(needToTradeMoreThanMaxClipSize);
            var other = new RejectReasonTypeModel();
            other.Name = "Other";
            other.Value = RejectReasonType.Other;
            _rejectReasons.Add(other);
        }

        public IBindingList RejectReasons
        {
            get
            {
                return _rejectReasons;
            }
        }

        public DealerRejectModel DealerReject
        {
            get
            {
                return _model;
            }
        }

        public bool IsDealerRejectValid
        {
            get
            {
                return _isDealerRejectValid;
            }
        }

        public void ChangeRejectReason(RejectReasonType rejectReasonType)
        {
            _model.RejectReasonType = rejectReasonType;
            // Only Other takes typed text; for every other type the stored reason is cleared, so
            // text typed earlier is not sent with a fixed type.
            if (rejectReasonType == RejectReasonType.Other)
            {
                _view.EnableRejectReason();
            }
            else
            {
                _model.RejectReason = string.Empty;
                _view.DisableRejectReason();
            }
        }

        public bool ValidateRejectReason(string reason)
        {
            // Example: under Other, "" or a 51-character reason fails and 1 to 50 characters pass;
            // under any other type the text is ignored and validation passes.
            if (_model.RejectReasonType == RejectReasonType.Other)
            {
                if (string.IsNullOrEmpty(reason))
                {
                    _isDealerRejectValid = false;
                    _view.ShowRejectReasonError();
                    _view.UpdateValidationVisual();
                    return _isDealerRejectValid;
                }
                else if (reason.Length <= 50)
                {
                    _isDealerRejectValid = true;
                    _view.HideRejectReasonError();
                    _view.UpdateValidationVisual();
                }
                else
                {
                    _isDealerRejectValid = false;
                    _view.ShowRejectReasonError();
                    _view.UpdateValidationVisual();
                }
                return _isDealerRejectValid;
            }

            _isDealerRejectValid = true;
            _view.HideRejectReasonError();
            _view.UpdateValidationVisual();
            return _isDealerRejectValid;
        }
    }
}
