using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls
{
    /// <summary>
    /// A read-only section of the notes pop-up: shows its model's text and colours, is visible only
    /// while it has text, and reports the size its text needs.
    /// </summary>
    public class ClientNotesTextBox : TextBox, IClientNotesTextBoxView
    {
        private readonly ClientNotesTextBox1Model _model = new ClientNotesTextBox1Model();

        public ClientNotesTextBox()
        {
            Multiline = true;
            WordWrap = true;
            BorderStyle = BorderStyle.None;
            _model.PropertyChanged += ModelOnPropertyChanged;
        }

        public ClientNotesTextBox1Model Model
        {
            get { return _model; }
        }

        /// <summary>The box's minimum width (or its width) and the height its wrapped text needs.</summary>
        public Size DesiredSize
        {
            get
            {
                int width = System.Math.Max(MinimumSize.Width, Width);
                Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(width, 0), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
                return new Size(width, text.Height + Margin.Vertical);
            }
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ClientNotesTextBox1Model.Text))
            {
                Text = _model.Text;
                Visible = !string.IsNullOrEmpty(_model.Text);
            }
            else if (e.PropertyName == nameof(ClientNotesTextBox1Model.ForegroundColor))
            {
                ForeColor = _model.ForegroundColor;
            }
            else if (e.PropertyName == nameof(ClientNotesTextBox1Model.BackgroundColor))
            {
                BackColor = _model.BackgroundColor;
            }
        }
    }
}
