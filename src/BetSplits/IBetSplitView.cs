/*
 * View contract exposing the current splits keyed by integer.
 */
using L2.CommonControls.BetSplits.Grid;
using System.Collections.Generic;
using System.Windows.Forms;

namespace L2.CommonControls.BetSplits
{
    public interface IBetSplitView
    {
        Dictionary<int, SplitDetails> CurrentSplits { get; }
    }
}
