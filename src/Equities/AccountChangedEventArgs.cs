/*
 * Carries an account definition as event data; the constructor sets it once, and the private
 * setter leaves it read-only to event handlers.
 */
using System;

using L2.Business;

namespace L2.CommonControls.Equities
{
	public class AccountChangedEventArgs : EventArgs 
	{
		/// <summary>
		/// No null check is made, so a null argument is stored and later returned as is.
		/// </summary>
		public AccountChangedEventArgs(AccountDefinition accountDefinition)
		{
			this.AccountDefinition = accountDefinition;
		}

		private AccountDefinition _accountDefinition;

		public AccountDefinition AccountDefinition{
			get{ return _accountDefinition;}
			private set{ _accountDefinition = value;}
		}
	}
}
