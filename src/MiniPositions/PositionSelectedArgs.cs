/*
 * Carries the deal ID of a position whose selection changed.
 */
namespace L2.CommonControls.MiniPositions
{
    public class PositionSelectedArgs
    {
        public string SelectedID { get; internal set; }
    }
}
