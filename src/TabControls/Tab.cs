/*
 * Wraps a DevExpress XtraTabPage with either the control it hosts or a caller-supplied tag, and
 * gives each wrapper a number from a counter shared by every Tab. Name changes go through the
 * owning TabCollection, so the page text stays unique among its tabs.
 */
using DevExpress.XtraTab;
using System;
using System.Windows.Forms;

namespace L2.CommonControls.TabControls
{
    public sealed class Tab
    {
        private readonly XtraTabPage _innerTab;
        private readonly Control _hostedControl;
        private readonly TabCollection _parentCollection;
        private int _index;
        /// <summary>
        /// Shared by all Tab instances, so numbers keep rising across every collection until
        /// ResetIndexCounter sets it back to zero.
        /// </summary>
        private static int _indexCounter;
        private object _tag;

        internal Tab(XtraTabPage tabInStrip, Control controlToHost, TabCollection parentCollection)
        {
            _innerTab = tabInStrip;
            _hostedControl = controlToHost;
            _parentCollection = parentCollection;
            SetIndex();
        }

        internal Tab(XtraTabPage tabInStrip, TabCollection parentCollection, object tag)
        {
            _innerTab = tabInStrip;
            _hostedControl = null;
            _parentCollection = parentCollection;
            _tag = tag;
            SetIndex();
        }

        private void SetIndex()
        {
            _index = _indexCounter;
            _indexCounter++;
        }

        public static void ResetIndexCounter()
        {
            _indexCounter = 0;
        }

        /// <summary>
        /// This is the creation number, not the tab's position in the collection; e.g. the third
        /// tab created gets 2 even if it was inserted at position 0.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
        }

        public bool Visible
        {
            get { return _innerTab.Visible; }
        }

        public Control Control
        {
            get
            {
                return _hostedControl;
            }
        }

        public string Name
        {
            get
            {
                return _innerTab.Text;
            }
            set
            {
                // Assigning the current text does nothing; any other value goes through
                // GenerateUniqueName, which strips ampersands and may append a number such as 'Log
                // 2'.
                if (_innerTab.Text != value)
                    _innerTab.Text = _parentCollection.GenerateUniqueName(value);
            }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        public void Select()
        {
            _innerTab.Select();
        }
    }
}
