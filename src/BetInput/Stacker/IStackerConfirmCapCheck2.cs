/*
 * Contract for a cap-check confirmation whose one member is Show.
 */
namespace L2.CommonControls.BetInput.Stacker
{
    public interface IStackerConfirmCapCheck2
    {
        void Show();
    }
}
