using System;
using System.Collections;
using System.Collections.Generic;

namespace L2.CommonControls.BetInput.Controls
{
    /// <summary>
    /// The recent accounts of the account selector, oldest first, saved to the user's config file.
    /// </summary>
    [Serializable]
    public class AccountComboDataList : IEnumerable<string>
    {
        private const int MaxAccounts = 15;

        private readonly Queue<string> _accounts = new Queue<string>();

        /// <summary>
        /// Adds the account as the most recent one (an account already listed moves there); past
        /// MaxAccounts the oldest is dropped.
        /// </summary>
        public void EnqueueWithDequeue(string account)
        {
            if (_accounts.Contains(account))
            {
                List<string> others = new List<string>(_accounts);
                others.Remove(account);
                _accounts.Clear();
                others.ForEach(_accounts.Enqueue);
            }

            _accounts.Enqueue(account);

            while (_accounts.Count > MaxAccounts)
            {
                _accounts.Dequeue();
            }
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _accounts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
