using System.Collections.Generic;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>
    /// Captions registered here short-circuit Show with a scripted answer instead of displaying a
    /// dialog.
    /// </summary>
    public static class MessageBoxTestEnabled
    {
        /// <summary>
        /// Test only method.  Registers a response to a popup caption for automated testing.
        /// </summary>
        /// <param name="caption">popup caption to mock a response to.</param>
        /// <param name="dialogResult">emulated response</param>
        public static void RegisterForDialogPopup_TestOnly(string caption, DialogResult dialogResult)
        {
            // Dictionary.Add throws if the caption is already registered; unregister first to
            // change the answer.
            m_dispatch.Add(caption, dialogResult);
        }

        public static void UnregisterFromDialogPopup_TestOnly(string caption)
        {
            m_dispatch.Remove(caption);
        }

        public static DialogResult Show(string text, string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // A registered caption wins over every other argument; a null caption makes
            // TryGetValue throw.
            if (m_dispatch.TryGetValue(caption, out var result))
                return result;

            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        private static Dictionary<string, DialogResult> m_dispatch = new Dictionary<string, DialogResult>();
    }
}
