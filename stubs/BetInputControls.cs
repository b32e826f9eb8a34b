// Stand-in for the parts of L2.Business the bet-input ticket's controls call, which can't be had:
// the bet-input order as the back-dating view sees it (IL2Order_BetInput) and the identity
// coordinator's account identifier and its change event (IAbstractIdentifier,
// AccountIdentifierChangedEventArgs). Only the members the tree calls.
using System;
using L2.Business.AccountManagement;

namespace L2.Business.BetInput
{
    /// <summary>A bet-input booking as the back-dating controls see it.</summary>
    public interface IL2Order_BetInput
    {
        /// <summary>The local date and time the trade is booked at; DateTime.MaxValue: not back-dated.</summary>
        DateTime BackdatedDateAndTime { get; set; }
    }
}

namespace L2.Business.AccountManagement.Coordination
{
    /// <summary>An identifier (an account) and, once looked up, its details.</summary>
    public interface IAbstractIdentifier<T> : IAbstractIdentifier
    {
        T Details { get; set; }
    }

    /// <summary>The coordinator's account changed; Identifier is the new one (or null).</summary>
    public class AccountIdentifierChangedEventArgs : EventArgs
    {
        public AccountIdentifierChangedEventArgs(IAbstractIdentifier<IAccountDetails> identifier)
        {
            Identifier = identifier;
        }

        public IAbstractIdentifier<IAccountDetails> Identifier { get; private set; }

        /// <summary>Set by the first listener that has shown the account's notes.</summary>
        public bool AccountNotesShown { get; set; }
    }
}
