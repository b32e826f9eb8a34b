/*
 * A borderless, topmost window with no taskbar entry, holding one label that fills it.
 * SetPopupText replaces that text, and because StartPosition is Manual the window opens at
 * whatever Location its owner sets.
 */
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// A small borderless window over the stop-type box that shows the limited-risk (guaranteed
    /// stop) information while the pointer rests on the info icon.
    /// </summary>
    public class LRPopup : Form
    {
        private Label _text;

        public LRPopup()
        {
            InitializeComponent();
        }

        public void SetPopupText(string text)
        {
            _text.Text = text;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._text = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _text
            // 
            this._text.Dock = System.Windows.Forms.DockStyle.Fill;
            this._text.ForeColor = System.Drawing.Color.White;
            this._text.Name = "_text";
            this._text.Padding = new System.Windows.Forms.Padding(4);
            // 
            // LRPopup
            // 
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(220, 60);
            this.Controls.Add(this._text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LRPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
