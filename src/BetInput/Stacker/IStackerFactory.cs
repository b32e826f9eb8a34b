/*
 * Factory for a stacker view at an optional location and height, and for the cap-check
 * confirmation.
 */
using System.Drawing;

namespace L2.CommonControls.BetInput.Stacker
{
    public interface IStackerFactory
    {
        IStackerView GetStacker(Point? location, int? height);
        IStackerConfirmCapCheck2 GetStackerConfirmCapCheck();
        bool IsStackerConfirmCapCheckShown();
    }
}
