/*
 * Carries one change to a set of quotes: the action taken, plus the quotes added or removed. The
 * constructor copies the supplied quotes into whichever list matches the action and leaves the
 * other list empty. Neither list is ever null, so handlers can enumerate Added and Removed without
 * checks.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using L2.Business.RetailServiceProvider;

    #endregion

    public class RetailServiceProviderQuoteChangedEventArgs<T> : EventArgs
        where T : IRetailServiceProviderQuote
    {
        #region Fields

        private readonly RetailServiceProviderQuoteChangedAction _action;
        private readonly IEnumerable<T> _added;
        private readonly IEnumerable<T> _removed;

        #endregion

        #region Constructors

        /// <summary>
        /// For actions that carry no quotes; it passes an empty list, so Added and Removed both
        /// come out empty.
        /// </summary>
        public RetailServiceProviderQuoteChangedEventArgs( RetailServiceProviderQuoteChangedAction action )
            : this( action, new List<T>() )
        {
        }

        /// <summary>
        /// For Added or Removed, the quotes are enumerated once and copied, so later changes to the
        /// caller's collection are not seen; a null quotes then throws from the List constructor.
        /// </summary>
        public RetailServiceProviderQuoteChangedEventArgs( RetailServiceProviderQuoteChangedAction action, IEnumerable<T> quotes )
        {
            _action = action;
            
            if ( _action == RetailServiceProviderQuoteChangedAction.Added )
            {
                _added = new List<T>( quotes );
                _removed = new List<T>();
            }
            else if ( _action == RetailServiceProviderQuoteChangedAction.Removed )
            {
                _added = new List<T>();
                _removed = new List<T>( quotes );
            }
            else
            {
                _added = new List<T>();
                _removed = new List<T>();
            }
        }

        #endregion

        #region Properties

        public RetailServiceProviderQuoteChangedAction Action
        {
            get
            {
                return _action;
            }
        }

        /// <summary>
        /// Non-empty only when Action is Added.
        /// </summary>
        public IEnumerable<T> Added
        {
            get
            {
                return _added;
            }
        }

        /// <summary>
        /// Non-empty only when Action is Removed.
        /// </summary>
        public IEnumerable<T> Removed
        {
            get
            {
                return _removed;
            }
        }

        #endregion
    }
}
