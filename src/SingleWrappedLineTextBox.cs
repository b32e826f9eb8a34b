using System;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>
    /// Extends TextBox so that it actually works how it should! Wrap is HORIZONTAL!!
    /// </summary>
    internal class SingleWrappedLineTextBox : TextBox
    {
        public SingleWrappedLineTextBox()
        {
            // AcceptsReturn false together with KeyDown and TextChanged keeps the text on one
            // line.
            KeyDown += SingleWrappedLineTextBox_KeyDown;
            TextChanged += SingleWrappedLineTextBox_TextChanged;
            
            // needs to be multiline or else no rendering can be observed, however, then event handling does not work for some reason...
            Multiline = true;
            // workaround
            AcceptsReturn = false;			
        }

        void SingleWrappedLineTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // stop any new lines from being entered
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                e.SuppressKeyPress = true;
            // for some reason, Ctrl + A does not select all the text in a multi-line TextBox
            else if (e.Control && e.KeyCode == Keys.A)
                SelectAll();

        }
        /// <summary>
        /// Each line break becomes one space, so pasting "a\r\nb" gives "a b". Setting Text raises
        /// TextChanged again, but the second pass finds no breaks.
        /// </summary>
        void SingleWrappedLineTextBox_TextChanged(object sender, EventArgs e)
        {
            // to get around the issue that acceptsReturn does not block windoze paste - it does not trigger the keyDown event
            Text = Text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
        }
    }
}
