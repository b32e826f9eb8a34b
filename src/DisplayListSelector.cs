using System.ComponentModel;
using L2.Business.OrderManager;

namespace L2.CommonControls
{
    /// <summary>
    /// Display-list combo box that shows the list it is given.
    /// </summary>
    public class DisplayListSelector : DisplayListComboBox
    {
        private DisplayList _displayList;

        /// <summary>Setting the list rebuilds the items.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DisplayList DisplayList
        {
            get { return _displayList; }
            set
            {
                _displayList = value;
                SubscribeItems();
            }
        }

        protected override DisplayList GetItems()
        {
            return _displayList;
        }
    }
}
