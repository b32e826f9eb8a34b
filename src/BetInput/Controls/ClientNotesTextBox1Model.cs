/*
 * Holds the text and two colours of one notes section, and each setter stores its value before
 * raising PropertyChanged, so a listener such as ClientNotesTextBox reads the new value in its
 * handler.
 */
using System.ComponentModel;
using System.Drawing;

namespace L2.CommonControls.BetInput.Controls
{
    /// <summary>
    /// The text and colours of one section of the notes pop-up; every assignment is reported, so
    /// setting the same text again refreshes the box.
    /// </summary>
    public class ClientNotesTextBox1Model : INotifyPropertyChanged
    {
        private string _text;
        /// <summary>
        /// The colours start as black on white, but these defaults raise no event, so a listening
        /// box keeps its own colours until the first assignment.
        /// </summary>
        private Color _foregroundColor = Color.Black;
        private Color _backgroundColor = Color.White;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                // The field is stored first, so a handler that reads Text sees the new value.
                OnPropertyChanged(nameof(Text));
            }
        }

        public Color ForegroundColor
        {
            get { return _foregroundColor; }
            set
            {
                _foregroundColor = value;
                OnPropertyChanged(nameof(ForegroundColor));
            }
        }

        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged(nameof(BackgroundColor));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
