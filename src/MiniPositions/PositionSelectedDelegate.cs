
/*
 * Event handler signature carrying a sender and PositionSelectedArgs.
 */
namespace L2.CommonControls.MiniPositions
{
	public delegate void PositionSelectedDelegate(object sender, PositionSelectedArgs e);
}
