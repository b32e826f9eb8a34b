using System;
using System.Drawing;

namespace L2.CommonControls.TabControls
{
    /// <summary>
    /// One entry of the tab control's "add tab" menu: its title and image, the key the TabAdding
    /// handler receives, and the group it is listed in. Options sort by group, then title.
    /// </summary>
    public class NewTabOption : IComparable<NewTabOption>
    {
        public NewTabOption(object key, string title, string group, Image image)
        {
            Key = key;
            Title = title;
            Group = group;
            Image = image;
        }

        public object Key { get; private set; }
        public string Title { get; private set; }
        public string Group { get; private set; }
        public Image Image { get; private set; }

        public int CompareTo(NewTabOption other)
        {
            int byGroup = string.Compare(Group, other.Group, StringComparison.Ordinal);
            return byGroup != 0 ? byGroup : string.Compare(Title, other.Title, StringComparison.Ordinal);
        }
    }
}
