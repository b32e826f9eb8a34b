/*
 * Event data mapping string keys to expanded flags; the dictionary is kept by reference, so later
 * changes the sender makes show through ExpandedStates.
 */
using System;

using System.Collections.Generic;

namespace L2.CommonControls.Algos
{
    public class DealTicketExpansionChangedEventArgs : EventArgs
    {
        private readonly Dictionary<string, bool> _expandedStates;

        public DealTicketExpansionChangedEventArgs(Dictionary<string, bool> expandedStates)
        {
            _expandedStates = expandedStates;
        }

        public Dictionary<string, bool> ExpandedStates
        {
            get { return _expandedStates; }
        }
    }
}
