/*
 * Callback type for a cap-check result with its status, a number and a completion flag.
 */
using L2.Business.OrderManager;

namespace L2.CommonControls.BetInput.Stacker
{
    public delegate void OnCapCheckResponseDel(ICapCheckResult result, CapStatus status, int number, bool complete);
}
