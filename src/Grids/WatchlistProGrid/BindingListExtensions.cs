/*
 * Appends each item of one BindingList to another, then resets bindings once so bound controls
 * refresh even if an Add throws partway.
 */
using System;
using System.ComponentModel;

namespace L2.CommonControls.Grids.WatchlistProGrid
{
    public static class BindingListExtensions
    {
        public static Object locketh = new Object();

        public static void AddRange<T>(
            this BindingList<T> bindingList,
            BindingList<T> collectionToAdd)
        {
            // A null source is rejected before anything is added, whereas a null target throws
            // NullReferenceException when first used.
            if (collectionToAdd == null)
                throw new ArgumentNullException("collectionToAdd");
            try
            {
                foreach (var item in collectionToAdd)
                    bindingList.Add(item);
            }
            finally
            {
                bindingList.ResetBindings();
            }
        }
    }
}
