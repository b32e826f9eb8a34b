namespace L2.CommonControls
{
    /// <summary>
    /// An entry of an account or profile combo box that wraps the object it stands for.
    /// </summary>
    public interface IComboBoxItem
    {
        /// <summary>
        /// The account or profile definition the entry shows.
        /// </summary>
        object objectItem { get; }

        /// <summary>
        /// The text the entries are sorted by.
        /// </summary>
        string SortKey { get; }

        /// <summary>
        /// The account id or profile name the entry stands for.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// The entry's name without the decorations of its display text.
        /// </summary>
        string RawDisplayName { get; }
    }
}
