/*
 * Wraps each position entry in a new summary model, accepting only portfolio definitions.
 */
using System;
using L2.Business.Positions.XMLBinding;

namespace L2.CommonControls.ShareHoldingSummary
{
    class ShareholdingSummaryAdapterFactory : L2.Business.Positions.Repository.IPositionAdapterFactory<ShareHoldingSummaryModel>
    {
        public ShareHoldingSummaryModel GetAdapter(PosKeeperEntry entry)
        {
            var pdef = entry as L2.Business.PortfolioDefinition;
            // Any other entry type, or null, throws a plain Exception instead of being skipped.
            if (pdef == null) throw new Exception("ShareholdingSummaryAdapterFactory invalid adapted type");
            return new ShareHoldingSummaryModel(pdef);
        }
    }
}
