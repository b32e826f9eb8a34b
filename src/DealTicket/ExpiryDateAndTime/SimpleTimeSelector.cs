using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.ExpiryDateAndTime
{
    /// <summary>
    /// The time half of a date and time entry: a masked box taking hh:mm (local time). Hours and
    /// Mins read -1 while the text holds no usable time, and the box is then invalid. In DordaLix
    /// mode the time is a back-dated one, so the date and time it makes with SelectedDate must
    /// not lie in the future.
    /// </summary>
    public class SimpleTimeSelector : MaskedTextBox
    {
        #region Private Members
        private bool _isValid = true;
        private DateTime _selectedDate = DateTime.Today;
        #endregion Private Members

        public event SingleParamDelegate<bool> ValidationChanged;

        #region Properties

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>Shows the error text of an invalid time.</summary>
        public ToolTip ToolTipError { get; set; }

        public bool DordalixMode { get; set; }

        public int Hours
        {
            get { return TimePart(0, 23); }
        }

        public int Mins
        {
            get { return TimePart(1, 59); }
        }

        /// <summary>The date the time belongs to; setting it shows its time.</summary>
        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                _selectedDate = value;
                Text = value.ToString("HHmm", CultureInfo.InvariantCulture);
            }
        }

        #endregion Properties

        /// <summary>Checks the time again and reports a change of validity.</summary>
        public void CheckValid()
        {
            bool valid = Hours >= 0 && Mins >= 0;
            if (valid && DordalixMode)
            {
                valid = _selectedDate.Date + new TimeSpan(Hours, Mins, 0) <= DateTime.Now;
            }

            if (valid == _isValid) return;
            _isValid = valid;
            if (ToolTipError != null)
            {
                ToolTipError.SetToolTip(this, valid ? string.Empty : Translator.Instance.GetWord("Enter a valid time (hh:mm)"));
            }

            var handler = ValidationChanged;
            if (handler != null) handler(valid);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Validity is settled before TextChanged is raised, so its handlers read the new state.
            CheckValid();
            base.OnTextChanged(e);
        }

        /// <summary>Part 0 (hours) or 1 (minutes) of a full hhmm entry, or -1.</summary>
        private int TimePart(int part, int max)
        {
            string digits = new string((Text ?? string.Empty).Where(char.IsDigit).ToArray());
            if (digits.Length != 4) return -1;

            int value = int.Parse(digits.Substring(part * 2, 2), CultureInfo.InvariantCulture);
            return value <= max ? value : -1;
        }
    }
}
