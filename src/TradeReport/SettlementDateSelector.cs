/*
 * Holds a settlement offset in business days in a spin box, shows the settlement date next to it,
 * and writes the offset into the order's trade report type. Both setting the order and changing
 * the spin box go through RefreshLabelAndOrder, so the label and the order stay in step.
 * ValueChanged is raised only after that refresh. Weekends are skipped, but no holidays are.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Settlement of a trade report as T+n: the number of business days after the trade date,
    /// with the settlement date beside it. The order gets the offset on each change.
    /// </summary>
    public class SettlementDateSelector : UserControl
    {
        private NumericUpDown numericDays;
        private Label labelDate;
        private L2Order_Fix _l2OrderFix;

        public SettlementDateSelector()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                _l2OrderFix = value;
                RefreshLabelAndOrder();
            }
        }

        public decimal Value
        {
            get { return numericDays.Value; }
            // Clamps to the spin box's range so that an out-of-range value is not rejected; for
            // example, with Maximum 5, setting 9 gives 5.
            set { numericDays.Value = Math.Max(numericDays.Minimum, Math.Min(numericDays.Maximum, value)); }
        }

        public decimal Minimum
        {
            get { return numericDays.Minimum; }
            set { numericDays.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return numericDays.Maximum; }
            set { numericDays.Maximum = value; }
        }

        public int SettlementOffsetDays
        {
            // The cast drops any fraction, so a value of 2.7 counts as 2 days.
            get { return (int)numericDays.Value; }
        }

        /// <summary>The trade date (the order's, else today) moved on by the offset in business days.</summary>
        public DateTime SettlementDate
        {
            get
            {
                var report = _l2OrderFix == null ? null : _l2OrderFix.Type as OrderType_TradeReport;
                DateTime date = (report == null ? DateTime.Today : report.TradeDate).Date;
                // Only weekdays use up the offset. For example, Friday with an offset of 2 skips
                // Saturday and Sunday, then counts Monday and Tuesday, so the result is Tuesday.
                // An offset of 0 returns the trade date itself, even if it falls on a weekend.
                for (int days = SettlementOffsetDays; days > 0; )
                {
                    date = date.AddDays(1);
                    if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday) days--;
                }
                return date;
            }
        }

        /// <summary>Shows the settlement date again and gives the order the offset.</summary>
        public void RefreshLabelAndOrder()
        {
            // The format is fixed and does not follow the current culture.
            labelDate.Text = SettlementDate.ToString("dd/MM/yyyy");
            var report = _l2OrderFix == null ? null : _l2OrderFix.Type as OrderType_TradeReport;
            // With no order, or with an order type other than a trade report, only the label
            // changes.
            if (report != null) report.SettlementOffsetDays = SettlementOffsetDays;
        }

        private void numericDays_ValueChanged(object sender, EventArgs e)
        {
            RefreshLabelAndOrder();
            if (ValueChanged != null) ValueChanged(this, e);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.numericDays = new System.Windows.Forms.NumericUpDown();
            this.labelDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericDays)).BeginInit();
            this.SuspendLayout();
            //
            // numericDays
            //
            this.numericDays.Location = new System.Drawing.Point(0, 0);
            this.numericDays.Name = "numericDays";
            this.numericDays.Size = new System.Drawing.Size(50, 22);
            this.numericDays.TabIndex = 0;
            this.numericDays.ValueChanged += new System.EventHandler(this.numericDays_ValueChanged);
            //
            // labelDate
            //
            this.labelDate.AutoSize = true;
            this.labelDate.ForeColor = System.Drawing.Color.White;
            this.labelDate.Location = new System.Drawing.Point(56, 3);
            this.labelDate.Name = "labelDate";
            this.labelDate.TabIndex = 1;
            //
            // SettlementDateSelector
            //
            this.Controls.Add(this.numericDays);
            this.Controls.Add(this.labelDate);
            this.Name = "SettlementDateSelector";
            this.Size = new System.Drawing.Size(157, 25);
            ((System.ComponentModel.ISupportInitialize)(this.numericDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
