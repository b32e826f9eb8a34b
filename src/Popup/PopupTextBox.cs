using System;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.Popup
{
    /// <summary>
    /// A text box with a pop-up list under it, laid over its window. The list (the content)
    /// reports Accept when the user picks an entry; the box then takes the content's
    /// SuggestedText, closes the pop-up and raises Accepted. Enter accepts, Escape closes and Down
    /// moves into the list.
    /// </summary>
    public class PopupTextBox : TextBox
    {
        private IPopupTextBoxContent _content;
        private bool _accepting;

        public event SingleParamDelegate<PopupTextBox> Accepted;

        /// <summary>The list shown in the pop-up; it must be a Control.</summary>
        public IPopupTextBoxContent Content
        {
            get { return _content; }
            set
            {
                if (_content != null) _content.Accept -= ContentAccept;
                _content = value;
                if (_content == null) return;
                _content.PopupTextBox = this;
                _content.Accept += ContentAccept;
                ((Control)_content).Visible = false;
            }
        }

        public bool PopupVisible
        {
            get { return _content != null && ((Control)_content).Visible; }
        }

        /// <summary>Shows the list just under the box, over the rest of the window.</summary>
        public void ShowPopup()
        {
            Form form = FindForm();
            if (_content == null || form == null) return;

            var list = (Control)_content;
            if (list.Parent != form) form.Controls.Add(list);
            list.Location = form.PointToClient(PointToScreen(new Point(0, Height)));
            list.BringToFront();
            list.Visible = true;
        }

        public void HidePopup()
        {
            if (_content != null) ((Control)_content).Visible = false;
        }

        private void ContentAccept(object sender, EventArgs e)
        {
            if (_content == null) return;
            HidePopup();
            _accepting = true;
            Text = _content.SuggestedText;
            _accepting = false;
            Focus();
            if (Accepted != null) Accepted(this);
        }

        /// <summary>The accepted text is not reported as typing.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!_accepting) base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                ContentAccept(this, EventArgs.Empty);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HidePopup();
            }
            else if (e.KeyCode == Keys.Down && PopupVisible)
            {
                ((Control)_content).Focus();
            }
        }
    }
}
