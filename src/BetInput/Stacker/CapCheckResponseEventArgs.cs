using System;
using L2.Business.OrderManager;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// One answer of the cap check server on the stacked orders. Complete is set on the last answer
    /// of the batch.
    /// </summary>
    public class CapCheckResponseEventArgs : EventArgs
    {
        public CapCheckResponseEventArgs(ICapCheckResult result, CapStatus status, bool complete)
        {
            Result = result;
            Status = status;
            Complete = complete;
        }

        /// <summary>
        /// The server's result; its FailureDescriptionList says why the check failed.
        /// </summary>
        public ICapCheckResult Result { get; private set; }

        public CapStatus Status { get; private set; }

        public bool Complete { get; private set; }
    }
}
