using System;

namespace L2.CommonControls.Annotations
{
    /// <summary>
    /// Specifies which kind of collection access the method performs.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// No premissions.
        /// </summary>
        None = 0,

        /// <summary>
        /// Any access that does not modify item count.
        /// Methods using with this premission could enumerate items, but could not change collection state - add, remove, replace items, etc.
        /// </summary>
        Read = 1,

        /// <summary>
        /// Specifies that the method changes collection items without collection content
        /// </summary>
        ModifyExistingContent = 1 << 1,

        /// <summary>
        /// Specifies that the method makes any allowed actions for collection.
        /// </summary>
        UpdatedContent = 1 << 2 | ModifyExistingContent,
    }
}
