/*
 * Builds a row adapter for a position-keeper entry and accepts only open position definitions. Any
 * other entry type, or null, makes the cast yield null and raises a general Exception instead of
 * returning an adapter.
 */
using System;
using L2.Business;
using L2.Business.Positions.Repository;
using L2.Business.Positions.XMLBinding;

namespace L2.CommonControls.MiniPositions.MiniPositionAdapters
{
    public class MiniPositionsAdapterFactory : IPositionAdapterFactory<MiniPositionRowAdapter>
    {
        public MiniPositionRowAdapter GetAdapter(PosKeeperEntry entry)
        {
            OpenPositionDefinition posDef = entry as OpenPositionDefinition;
            if (posDef == null) throw new Exception("PosScreenOpenPositionAdapterFactory invalid adapted type");

            return new MiniPositionRowAdapter(posDef);
        }
    }
}
