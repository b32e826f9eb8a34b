/*
 * Keeps the list of Tab wrappers for one TabControl in step with the pages that control creates
 * and removes. Adding checks MaxTabs, makes the name unique, asks the parent to build the page,
 * then wraps it and inserts it into the list. Removing asks the parent first, then drops the
 * wrapper and moves the selection. Name lookups compare against each tab's displayed text.
 */
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace L2.CommonControls.TabControls
{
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
            get
            {
                return _tabs.Count;
            }
        }

        public int Add(string name, Control controlToHost)
        {
            return Add(name, controlToHost, true, -1);
        }

        
        public int Add(string name, Control controlToHost, bool createSelected, int index)
        {
            // When the limit is reached nothing is created and -1 is returned; the
            // loadNewTabControl overload checks for this value.
            if(_tabs.Count >= _parentControl.MaxTabs)
            return -1;
            name = GenerateUniqueName(name);
            if (name.Contains("&")) name = name.Replace("&", String.Empty);
            XtraTabPage _newTabPage = _parentControl.AddTab(name, controlToHost, createSelected, index);
            Tab newTab = new Tab(_newTabPage, controlToHost, this);
            // A negative index appends to the end; otherwise the wrapper goes at that list
            // position.
            _tabs.Insert(index < 0 ? _tabs.Count : index, newTab);

            if (createSelected)
            {
                newTab.Select();
            }


            // Returns the shared-counter number, not the list position.
            return newTab.Index;
        }

        public int Add(string name, Control controlToHost, bool createSelected, bool loadNewTabControl)
        {
            int index = Add(name, controlToHost, createSelected, -1);

            if (loadNewTabControl && index != -1)
            {
                // Selects by list position; the tab just appended is last, so Count - 1 points to
                // it.
                _parentControl.SelectedTabIndex = _tabs.Count - 1;
            }

            return index;
        }

        public int Add(string name, bool createSelected, object tag, int index)
        {
            if (_tabs.Count >= _parentControl.MaxTabs)
                return -1;
            name = GenerateUniqueName(name);
            XtraTabPage _newTabPage = _parentControl.AddTab(name, createSelected, index);
            Tab newTab = new Tab(_newTabPage, this, tag);
            // Here an index past the end also appends, e.g. index 7 with 3 tabs places the wrapper
            // at position 3.
            _tabs.Insert(index < 0 || index > _tabs.Count ? _tabs.Count : index, newTab);

            if (createSelected)
            {
                newTab.Select();
            }

            return newTab.Index;
        }

        public void Remove(int index)
        {
            // The only remaining tab is never removed; the call just returns.
            if (_tabs.Count <= 1)
                return;

            int newTabSelectedIndex = index;
            // Removing the last tab selects the one before it; otherwise the tab that slides into
            // the freed position is selected, e.g. removing 1 of 3 leaves index 1 selected, now
            // the former third tab.
            if (index == _tabs.Count - 1)
                newTabSelectedIndex--;

            // The hosted control is read from the wrapper before the wrapper leaves the list.
            _parentControl.RemoveTab(index, _tabs[index].Control);

            if (index >= _tabs.Count)
                _tabs.RemoveAt(_tabs.Count - 1);
            else
                _tabs.RemoveAt(index);
            _parentControl.tabStrip.SelectedTabPageIndex = newTabSelectedIndex;
        }

        public Tab this[int index]
        {
            get
            {
                // An index at or past Count returns the last tab; a negative index reaches the
                // list and throws.
                if (index < _tabs.Count)
                    return _tabs[index];

                return _tabs[Count - 1];
            }
        }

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
            throw new IndexOutOfRangeException("Tab named '" + name + "' not found.");
        }

        public string GenerateUniqueName(string origName)
        {
            if (origName.Contains("&")) origName = origName.Replace("&", String.Empty);
            if (this[origName] == null)
                return origName;

            // Numbering starts at 2, so if 'Log' is taken the result is 'Log 2', then 'Log 3' if
            // that is also taken.
            var index = 2;
            var newName = origName;
            while (this[newName] != null)
                newName = origName + " " + index++;

            return newName;
        }

        /// <summary>
        /// Disposes each hosted control before emptying the list, while Clear only empties it;
        /// neither removes pages from the parent control.
        /// </summary>
        public void Destroy()
        {
            foreach (Tab _tab in _tabs)
            {
                if (_tab.Control != null)
                {
                    _tab.Control.Dispose();
                }
            }

            _tabs.Clear();
        }

        public void Clear()
        {
            _tabs.Clear();
        }
    }
}
