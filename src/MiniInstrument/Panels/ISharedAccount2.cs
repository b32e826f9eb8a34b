/*
 * Adds an event for account additions to the shared account contract.
 */
using System;
using L2.CommonControls.Equities;

namespace L2.CommonControls.MiniInstrument.Panels
{
    public interface ISharedAccount2:ISharedAccount
    {
        event EventHandler<AccountChangedEventArgs> AccountAdded;
    }
}
