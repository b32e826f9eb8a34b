/*
 * Event data for the tab control's notifications: the selection index left and the one taken, the
 * key and name of a tab being added, the index of a tab being removed with a flag to stop it, and
 * the index and old and new names of a tab being renamed. Every field is settable after
 * construction, so a handler can write values back into them.
 */
using System;
using System.Windows.Forms;

namespace L2.CommonControls
{
    #region EventArgs

    /// <summary>
    /// Carries the previous and new indices as given, with no range check, so either may lie
    /// outside the tab list.
    /// </summary>
    public class SelectionChangedEventArgs : System.EventArgs
    {
        private int m_OldIndex;
        private int m_NewIndex;
        public int OldIndex
        {
            set { m_OldIndex = value; }
            get { return m_OldIndex; }
        }
        public int NewIndex
        {
            set { m_NewIndex = value; }
            get { return m_NewIndex; }
        }
        public SelectionChangedEventArgs(int iOldIndex , int iNewIndex)
        {
            m_OldIndex = iOldIndex;
            m_NewIndex = iNewIndex;
        }
    }

    /// <summary>
    /// Control is not set by the constructor and stays null until a handler assigns one.
    /// </summary>
    public class TabAddingEventArgs : System.EventArgs
    {
        private string m_Name;
        private Control m_Control;
        private object m_Key;
        public object Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public Control Control
        {
            get { return m_Control; }
            set { m_Control = value; }
        }
        public TabAddingEventArgs(object key, string name)
        {
            m_Key = key;
            m_Name = name;
        }
    }

    public class TabRemovingEventArgs : System.EventArgs
    {
        private int m_TabIndex;
        private bool m_Cancel;
        public int TabIndex
        {
            get { return m_TabIndex; }
            set { m_TabIndex = value; }
        }
        public bool Cancel
        {
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }
        /// <summary>
        /// Cancel starts false, so nothing is cancelled unless a handler sets it.
        /// </summary>
        public TabRemovingEventArgs(int TabIndex)
        {
            m_TabIndex = TabIndex;
            m_Cancel = false;
        }
    }

    public class TabRenamingEventArgs : System.EventArgs 
    {
        private int m_TabIndex;
        private string m_NewName;
        private string m_OldName;
        public int TabIndex
        {
            get { return m_TabIndex; }
            set { m_TabIndex = value; }
        }

        public string NewName
        {
            get { return m_NewName; }
            set { m_NewName = value; }
        }
        public string OldName
        {
            get { return m_OldName; }
            set { m_OldName = value; }
        }
        /// <summary>
        /// The parameters come as index, old name, new name, the reverse of the order the name
        /// fields are declared in, so callers must pass the old name second.
        /// </summary>
        public TabRenamingEventArgs(int index, string oldName, string newName)
        {
            m_TabIndex = index;
            m_OldName = oldName;
            m_NewName = newName;
        }
    }
    #endregion
}
