using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>A bordered panel that shows one message, or hides itself; it sizes itself to the message.</summary>
    public class MessagePanel : PanelWithBorder
    {
        private readonly Label _lblMessage = new Label { AutoSize = true, Dock = DockStyle.Fill, ForeColor = System.Drawing.Color.Black };

        public MessagePanel()
        {
            AutoSize = true;
            Controls.Add(_lblMessage);
        }

        public void ShowMessage(string message)
        {
            _lblMessage.Text = message;
            Visible = true;
        }

        public void HideMessage()
        {
            _lblMessage.Text = string.Empty;
            Visible = false;
        }
    }
}
