/*
 * Picks a ladder control for an instrument by its exact runtime type. Forex definitions go to the
 * FX ladder, four listed definition types go to the DMA base ladder, and any other type yields
 * null.
 */
using L2BusinessLibrary;
using L2.Business;
using L2.CommonControls.DMABaseControls;
using L2.CommonControls.Ladder;

namespace L2.CommonControls.MiniInstrument
{
    public static class LadderClassFactory
    {
        
        public static object CreateInstance(InstrumentDefinitionClass instrument)
        {
            System.Collections.Generic.List<System.Type> l1Types = new System.Collections.Generic.List<System.Type>();
            l1Types.Add(typeof(InstrumentDefinitionEquity));
            l1Types.Add(typeof(InstrumentDefinitionClass));
            l1Types.Add(typeof(InstrumentDefinitionHS));
            l1Types.Add(typeof(InstrumentDefinitionOTC));
            
            // The comparison is by exact type, so a subclass of a listed type falls through to
            // null. A null instrument throws here.
            if (instrument.GetType() == typeof(InstrumentDefinitionForex))
                return L2.CommonControls.Ladder.FXLadder.CreateInstance(instrument);

            if (l1Types.Contains(instrument.GetType()))
                return L2.CommonControls.DMABaseControls.DMABaseLadderControl.CreateInstance(instrument);

            return null;
        }
    }
}
