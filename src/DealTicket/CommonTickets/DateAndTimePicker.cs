using System;
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.DealTicket.ExpiryDateAndTime;
using L2.CommonControls.DealTicket.Interfaces;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// A local date and time entry (the back-dated time of a bet-input trade). It starts at now
    /// and raises DateOrTimeChanged with the chosen date and time whenever the date changes or a
    /// complete time is entered.
    /// </summary>
    public class DateAndTimePicker : UserControl, IDateAndTimePicker
    {
        public delegate void DateOrTimeChangedDel(DateTime date);

        public event DateOrTimeChangedDel DateOrTimeChanged;

        private SimpleDateSelector dateSelector;
        private SimpleTimeSelector timeSelector;

        public DateAndTimePicker()
        {
            InitializeComponent();
            DateTime now = DateTime.Now;
            dateSelector.Value = now.Date;
            timeSelector.SelectedDate = now;
        }

        /// <summary>The chosen date and time, local; a time not yet complete counts as 00:00.</summary>
        public DateTime SelectedDateTime
        {
            get
            {
                return new DateTime(dateSelector.Value.Year, dateSelector.Value.Month, dateSelector.Value.Day,
                                    Math.Max(timeSelector.Hours, 0), Math.Max(timeSelector.Mins, 0), 0, DateTimeKind.Local);
            }
        }

        private void OnDateOrTimeChanged()
        {
            var handler = DateOrTimeChanged;
            if (handler != null) handler(SelectedDateTime);
        }

        private void dateSelector_ValueChanged(object sender, EventArgs e)
        {
            OnDateOrTimeChanged();
        }

        private void timeSelector_TextChanged(object sender, EventArgs e)
        {
            // Partial text is not reported; the last complete time stands.
            if (timeSelector.IsValid) OnDateOrTimeChanged();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dateSelector = new SimpleDateSelector();
            this.timeSelector = new SimpleTimeSelector();
            this.SuspendLayout();
            // 
            // dateSelector
            // 
            this.dateSelector.Format = DateTimePickerFormat.Short;
            this.dateSelector.Location = new Point(1, 2);
            this.dateSelector.Name = "dateSelector";
            this.dateSelector.Size = new Size(80, 20);
            this.dateSelector.TabIndex = 0;
            this.dateSelector.ValueChanged += new EventHandler(this.dateSelector_ValueChanged);
            // 
            // timeSelector
            // 
            this.timeSelector.BackColor = Color.White;
            this.timeSelector.Location = new Point(87, 2);
            this.timeSelector.Mask = "aa:aa";
            this.timeSelector.Name = "timeSelector";
            this.timeSelector.Size = new Size(40, 20);
            this.timeSelector.TabIndex = 1;
            this.timeSelector.TextAlign = HorizontalAlignment.Center;
            this.timeSelector.TextChanged += new EventHandler(this.timeSelector_TextChanged);
            // 
            // DateAndTimePicker
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.dateSelector);
            this.Controls.Add(this.timeSelector);
            this.Name = "DateAndTimePicker";
            this.Size = new Size(131, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
