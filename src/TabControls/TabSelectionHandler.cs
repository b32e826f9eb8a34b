/*
 * Maps which of two grids exist to a tab index: only the first gives 0, only the second gives 1,
 * and both or neither give -1.
 */
namespace L2.CommonControls.TabControls
{
    public class TabSelectionHandler
    {
        public static int GetTabIndex(bool firstGridExists, bool secondGridExists)
        {
            if (firstGridExists & secondGridExists || (!firstGridExists && !secondGridExists))
                return -1;
            else if (firstGridExists && !secondGridExists)
                return 0;
            else if (!firstGridExists & secondGridExists)
                return 1;
            else
                return -1;
        }
    }
}
