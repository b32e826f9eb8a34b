/*
 * Trade side with two values, buy and sell.
 */
namespace L2.CommonControls.RSP
{
	public enum Side
	{
		Buy,
		Sell
	}
}
