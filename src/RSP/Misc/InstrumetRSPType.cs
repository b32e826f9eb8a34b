/*
 * Classifies an instrument's RSP type as none, sets or quote.
 */
namespace L2.CommonControls.RSP.Misc
{
	public enum InstrumetRSPType
	{
		None,
		Sets,
		Quote
	}
}
