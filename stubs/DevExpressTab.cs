// Plain stand-in for the DevExpress tab control (XtraTabControl, XtraTabPage), a third-party UI
// library that isn't served: a WinForms TabControl underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Puts a WinForms TabControl behind XtraTabControl: the page collection forwards to the base
    /// TabPages and casts each page to XtraTabPage, and Insert gives each page its owner so Select
    /// works. The override of OnSelectedIndexChanged raises SelectedPageChanged with the page that
    /// was selected before and the new one, but not while Clear runs.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;

        internal XtraTabControl TabControl { get; set; }

        /// <summary>Selects this page in its tab control.</summary>
        public new void Select()
        {
            if (TabControl != null) TabControl.SelectedTabPage = this;
        }

        /// <summary>Whether the page's tab is shown; the stand-in keeps the setting.</summary>
        public new bool Visible
        {
            get { return _pageVisible; }
            set { _pageVisible = value; }
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _owner.Pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)_owner.Pages[index]; }
        }

        public void Insert(int index, XtraTabPage page)
        {
            page.TabControl = _owner;
            _owner.Pages.Insert(index, page);
        }

        public void RemoveAt(int index)
        {
            _owner.Pages.RemoveAt(index);
        }

        /// <summary>Removes every page; with no page left there is no selection to report.</summary>
        public void Clear()
        {
            _owner.Clearing = true;
            try
            {
                _owner.Pages.Clear();
            }
            finally
            {
                _owner.Clearing = false;
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage page in _owner.Pages) yield return (XtraTabPage)page;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class XtraTabControl : System.Windows.Forms.TabControl, System.ComponentModel.ISupportInitialize
    {
        private XtraTabPage _previous;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        internal bool Clearing { get; set; }

        internal TabPageCollection Pages
        {
            get { return base.TabPages; }
        }

        public new XtraTabPageCollection TabPages { get; private set; }

        /// <summary>The space around the tab headers.</summary>
        public new Padding Padding { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage previous = _previous;
            _previous = SelectedTabPage;
            if (SelectedPageChanged != null && !Clearing) SelectedPageChanged(this, new TabPageChangedEventArgs(previous, _previous));
        }
    }
}
