/*
 * Immutable event data carrying the chosen reject reason type and its free text, raised by
 * DealerRejectView from its OK handler after validation passes. Both values are fixed at
 * construction.
 */
using System;

namespace L2.CommonControls.Hedging.DealerReject
{
    public class DealerRejectEventArgs : EventArgs
    {
        private readonly RejectReasonType _rejectReasonType;
        private readonly string _rejectReason;

        public DealerRejectEventArgs(RejectReasonType rejectReasonType, string rejectReason)
        {
            _rejectReasonType = rejectReasonType;
            _rejectReason = rejectReason;
        }

        public RejectReasonType RejectReasonType
        {
            get
            {
                return _rejectReasonType;
            }
        }

        public string RejectReason
        {
            get
            {
                return _rejectReason;
            }
        }
    }
}
