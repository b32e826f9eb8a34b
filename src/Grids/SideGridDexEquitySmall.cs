/*
 * Declares a parameterless subclass of SideGridDexEquity that adds no behaviour.
 */
namespace L2.CommonControls.Grids
{
    public class SideGridDexEquitySmall : SideGridDexEquity
    {
        public SideGridDexEquitySmall()
        {

        }

    }
}
