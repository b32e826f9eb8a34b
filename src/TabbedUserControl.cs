/*
 * Tab collection for a tab strip control: TabCollection keeps a list of Tab wrappers alongside the
 * strip tabs that the parent TabControl creates and removes, and each Tab reads its index,
 * visibility and text from its strip tab. A tab hosts either a control or an arbitrary tag. Names
 * are kept unique within the collection by adding a number, both when a tab is added and when it
 * is renamed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace L2.CommonControls
{
    #region Tab
    public sealed class Tab
    {
        private readonly Xceed.SmartUI.Controls.TabStrip.Tab _innerTab;
        private readonly Control _hostedControl;
        private readonly TabCollection _parentCollection;
        private object _tag;

        /// <summary>
        /// Internal, so tabs are created from inside this assembly, such as through
        /// TabCollection.Add.
        /// </summary>
        internal Tab(Xceed.SmartUI.Controls.TabStrip.Tab tabInStrip, Control controlToHost, TabCollection parentCollection)
        {
            _innerTab = tabInStrip;
            _hostedControl = controlToHost;
            _parentCollection = parentCollection;
        }

        internal Tab(Xceed.SmartUI.Controls.TabStrip.Tab tabInStrip, TabCollection parentCollection, object tag)
        {
            _innerTab = tabInStrip;
            _hostedControl = null;
            _parentCollection = parentCollection;
            _tag = tag;
        }

        /// <summary>
        /// Comes from the strip tab, so it reflects the strip's order rather than the tab's
        /// position in the list.
        /// </summary>
        public int Index
        {
            get { return _innerTab.Index; }
        }

        public bool Visible
        {
            get { return _innerTab.Visible; }
        }

        public Control Control
        {
            get { return _hostedControl; }
        }

        public string Name
        {
            get { return _innerTab.Text; }
            // Renaming to the current text does nothing; any other name goes through
            // GenerateUniqueName, so it may gain a numeric suffix.
            set { if (value != _innerTab.Text) _innerTab.Text = _parentCollection.GenerateUniqueName(value); }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }


        public void Select()
        {
            _innerTab.Select();
        }
    }
    #endregion

    #region TabCollection
    public sealed class TabCollection
    {
        private readonly List<Tab> _tabs;
        private readonly TabControl _parentControl;

        internal TabCollection(TabControl parentControl)
        {
            _tabs = new List<Tab>();
            _parentControl = parentControl;
        }

        public int Count
        {
            get { return _tabs.Count; }
        }

        public int Add(string name, Control controlToHost)
        {
            return Add(name, controlToHost, true, -1);
        }


        /// <summary>
        /// Returns -1 without adding anything when MaxTabs is reached; otherwise returns the
        /// strip's index for the new tab. A negative index appends to the list.
        /// </summary>
        public int Add(string name, Control controlToHost, bool createSelected, int index)
        {
            if (_tabs.Count >= _parentControl.MaxTabs)
                return -1;
            name = GenerateUniqueName(name);
            Xceed.SmartUI.Controls.TabStrip.Tab tabInStrip = _parentControl.AddTab(name, controlToHost, createSelected, index);
            Tab tab = new Tab(tabInStrip, controlToHost, this);
            _tabs.Insert(index < 0 ? _tabs.Count : index, tab);
            if ( createSelected )
            {
                tab.Select();
            }
            return tab.Index;
        }

        /// <summary>
        /// Because index -1 appends, _tabs.Count - 1 is the new tab, which becomes the parent's
        /// selected tab when loadNewTabControl is set and the add succeeded.
        /// </summary>
        public int Add(string name, Control controlToHost, bool createSelected, bool loadNewTabControl)
        {
            int index = Add(name, controlToHost, createSelected, -1);
            if (loadNewTabControl && index != -1)
            {
                _parentControl.SelectedTabIndex = _tabs.Count - 1;
            }

            return index;
        }

        //adds a tab without a control
        public int Add(string name, bool createSelected, object tag, int index)
        {
            if (_tabs.Count >= _parentControl.MaxTabs)
                return -1;
            name = GenerateUniqueName(name);
            Xceed.SmartUI.Controls.TabStrip.Tab tabInStrip = _parentControl.AddTab(name, createSelected, index);

            Tab tab = new Tab(tabInStrip, this, tag);
            // A negative or out-of-range index appends; otherwise the list is kept in the same order as the strip.
            _tabs.Insert(index < 0 || index > _tabs.Count ? _tabs.Count : index, tab);
            if (createSelected)
            {
                tab.Select();
            }
            return tab.Index;
        }

        /// <summary>
        /// Refuses to remove the only tab. The strip tab goes first, then the list entry, and the
        /// selection moves to the same index, or one back when the last tab was removed: removing
        /// index 3 of 4 selects 2.
        /// </summary>
        public void Remove(int index)
        {
            if (_tabs.Count <= 1)
                return;
            int selIndex = index;
            if (index == _tabs.Count - 1)//last item - change selection backwards
                selIndex--;
            _parentControl.RemoveTab(index, _tabs[index].Control);
            _tabs.RemoveAt(index);
            _parentControl.SelectedTabIndex = selIndex;
        }

        public Tab this[int index]
        {
            get { return _tabs[index]; }
        }

        /// <summary>
        /// Case-sensitive search by name; returns null when no tab matches, whereas Select(string)
        /// throws.
        /// </summary>
        public Tab this[string name]
        {
            get
            {
                foreach (Tab tab in _tabs)
                {
                    if (tab.Name == name)
                        return tab;
                }
                return null;
            }
        }

        public void Select(int index)
        {
            _tabs[index].Select();
        }

        public void Select(string name)
        {
            foreach (Tab tab in _tabs)
            {
                if (tab.Name == name)
                {
                    tab.Select();
                    return;
                }
            }
            throw new System.IndexOutOfRangeException("Tab named '" + name + "' not found.");
        }


        /// <summary>
        /// Returns the name unchanged if it is free; otherwise tries suffixes from 2 upward: with
        /// 'Orders' and 'Orders 2' taken, 'Orders' becomes 'Orders 3'.
        /// </summary>
        public string GenerateUniqueName(string origName)
        {
            if (this[origName] == null)
                return origName;

            int suffix = 2;
            string result = origName;
            while (this[result] != null)
            {
                result = origName + " " + suffix++;
            }

            return result;
        }

        /// <summary>
        /// Disposes each hosted control before emptying the list; Clear only empties the list,
        /// leaving the controls and the strip tabs untouched.
        /// </summary>
        public void Destroy()
        {
            foreach (Tab tab in _tabs)
            {
                if (tab.Control != null)
                {
                    tab.Control.Dispose();
                }
            }
            _tabs.Clear();
        }

        public void Clear()
        {
            _tabs.Clear();
        }
    }
    #endregion
}
