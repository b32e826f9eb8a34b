using System.ComponentModel;
using System.Windows.Forms;
using L2.Business.OrderManager;

namespace L2.CommonControls
{
    /// <summary>
    /// Combo box of identifier and text pairs (DisplayItem) built from a DisplayList: a subclass
    /// supplies the list (GetItems), may change how an item reads (MapDisplay) and may drop items
    /// (FilterComboBoxItems). Items are selected by identifier.
    /// </summary>
    public abstract class DisplayListComboBox : ComboBox
    {
        /// <summary>The text of the item selected when the list is rebuilt and nothing else is.</summary>
        [DefaultValue(null)]
        public string DefaultSelection { get; set; }

        /// <summary>The list to show, or null for none.</summary>
        protected abstract DisplayList GetItems();

        /// <summary>The text an item reads as.</summary>
        protected virtual string MapDisplay(string data, string display)
        {
            return display;
        }

        /// <summary>Drops the items that don't apply.</summary>
        protected virtual void FilterComboBoxItems(BindingList<DisplayItem<string, string>> items)
        {
        }

        /// <summary>
        /// Rebuilds the items from GetItems, keeping the selected identifier while it is listed and
        /// falling back to DefaultSelection.
        /// </summary>
        public void SubscribeItems()
        {
            var selected = SelectedItem as DisplayItem<string, string>;
            var items = new BindingList<DisplayItem<string, string>>();
            DisplayList list = GetItems();
            if (list != null)
            {
                foreach (var entry in list)
                {
                    items.Add(new DisplayItem<string, string>(entry.Key, MapDisplay(entry.Key, entry.Value)));
                }
                FilterComboBoxItems(items);
            }

            BeginUpdate();
            Items.Clear();
            foreach (DisplayItem<string, string> item in items)
            {
                Items.Add(item);
            }
            EndUpdate();

            if (selected != null)
            {
                SetSelection(selected.Data);
            }
            if (SelectedIndex < 0 && DefaultSelection != null)
            {
                foreach (DisplayItem<string, string> item in items)
                {
                    if (item.Display == DefaultSelection)
                    {
                        SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>Selects the item of that identifier; nothing is selected when it isn't listed.</summary>
        public void SetSelection(string data)
        {
            foreach (object item in Items)
            {
                var displayItem = item as DisplayItem<string, string>;
                if (displayItem != null && displayItem.Data == data)
                {
                    SelectedItem = item;
                    return;
                }
            }
            SelectedIndex = -1;
        }

        public void ClearItems()
        {
            Items.Clear();
        }
    }
}
