/*
 * Names the positions a panel can occupy, including a root position.
 */
namespace L2.CommonControls.MiniInstrument.Panels
{
	public enum PanelPositions
	{
		TitlePanel,
		DetailsPanel,
		TouchStrip,
		OneClickStrip,
		MarketDepth,
		DealTicket,
		Root,
	}
}
