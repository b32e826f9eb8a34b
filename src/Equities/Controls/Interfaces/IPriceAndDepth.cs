/*
 * Price-and-depth contract: the instrument, the price height, an expanded state from
 * DepthYellowStripBase, and a settable Aggregated flag beside a read-only CanAggregate.
 */
using L2.Business;
using L2.CommonControls.DepthYellowStrip;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.Equities.Controls.Interfaces
{
    public interface IPriceAndDepth
    {
        event OnDoubleClickedPriceControl PriceDoubleClicked;
        DepthYellowStripBase.State ExpandedState { get; set; }
        int PriceHeight { get; set; }
        InstrumentDefinitionClass PriceInstrument { get; set; }
        bool CanAggregate { get; }
        bool Aggregated { get; set; }
    }
}
