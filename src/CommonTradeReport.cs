/*
 * Declares one delegate type, with no parameters and a void return, nested in a static class.
 */
namespace L2.CommonControls
{
    public static class CommonTradeReport
    {
        public delegate void InitialiseSiteTypeDlg();
    }
}
