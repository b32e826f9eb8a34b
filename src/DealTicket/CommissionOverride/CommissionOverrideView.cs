/*
 * Collects a commission override in a dialog. Every change of the type, amount or comment runs
 * Validate, which enables or disables the inputs, shows or hides the two error labels and then
 * sets OK from those labels. Leaving the amount box rewrites a valid amount in the format Validate
 * last chose. OK builds the model from the current entries and Cancel clears it; both set
 * DialogResult.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using L2.Business.OrderManager.CommissionOverride;

namespace L2.CommonControls.DealTicket.CommissionOverride
{
    /// <summary>
    /// Dialog to override a deal's commission: a type, an amount (a percentage at most 100) and a
    /// comment that says why. OK is enabled while the entry is valid; CommissionOverride holds the
    /// entry after OK, null after Cancel.
    /// </summary>
    public class CommissionOverrideView : Form, ICommissionOverrideView
    {
        /// <summary>
        /// Upper bound on the comment's untrimmed length. It matches the 50 in labelCommentError's
        /// text, so change both together.
        /// </summary>
        private const int MaximumCommentLength = 50;
        private ComboBox comboType;
        private TextBox textAmount;
        private TextBox textComment;
        private Label labelAmountError;
        private Label labelCommentError;
        private Button buttonOk;
        private Button buttonCancel;
        private string _amountFormat = "0.00";

        public CommissionOverrideView(CommissionOverrideMode mode, CommissionOverrideSettings settings)
        {
            InitializeComponent();
            Text = settings == CommissionOverrideSettings.BedAndIsaBuy ? "Commission Override (Bed and ISA buy)" : "Commission Override";
            comboType.Items.AddRange(new object[] { CommissionType.None, CommissionType.Amount, CommissionType.Percentage });
            // Selecting None here raises SelectedIndexChanged, so Validate runs once and the
            // dialog opens with the amount and comment boxes disabled and no error shown.
            comboType.SelectedItem = CommissionType.None;
        }

        public CommissionOverrideModel CommissionOverride { get; private set; }

        private CommissionType SelectedType
        {
            get { return (CommissionType)comboType.SelectedItem; }
        }

        private bool AmountValid(out double amount)
        {
            // The trailing '%' is trimmed first so that text written back by textAmount_Leave in
            // percent format still parses: "12.50%" reads as 12.5. Negative amounts fail, and
            // Percentage also fails above 100, so "150" passes for Amount but not for Percentage.
            return double.TryParse(textAmount.Text.TrimEnd('%'), NumberStyles.Number, CultureInfo.CurrentCulture, out amount)
                   && amount >= 0 && (SelectedType != CommissionType.Percentage || amount <= 100);
        }

        private bool CommentValid
        {
            // Blank or whitespace-only text fails. The length limit counts surrounding spaces,
            // even though OK stores the trimmed text.
            get { return textComment.Text.Trim().Length > 0 && textComment.Text.Length <= MaximumCommentLength; }
        }

        private void Validate(object sender, EventArgs e)
        {
            double amount;
            if (SelectedType == CommissionType.None)
            {
                DisableCommissionAmount();
                DisableCommissionComment();
                HideCommissionError();
                HideCommentError();
            }
            else
            {
                EnableCommissionAmount();
                EnableCommissionComment();
                // The chosen format only takes effect the next time the amount box loses focus.
                UpdateCommissionAmountFormatString(SelectedType == CommissionType.Percentage ? "0.00'%'" : "0.00");
                if (AmountValid(out amount)) HideCommissionError(); else ShowCommissionError(SelectedType);
                if (CommentValid) HideCommentError(); else ShowCommentError();
            }
            // Runs on both branches so that OK follows the label states just set; with None both
            // labels are hidden and OK is enabled.
            UpdateValidationVisual();
        }

        private void textAmount_Leave(object sender, EventArgs e)
        {
            double amount;
            if (AmountValid(out amount)) textAmount.Text = amount.ToString(_amountFormat, CultureInfo.CurrentCulture);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            double amount;
            // The return value is ignored here, because OK leans on UpdateValidationVisual having
            // disabled the button while the amount error label shows. A failed parse sets amount
            // to 0.
            AmountValid(out amount);
            // With None the amount is 0 and the comment null, whatever the boxes still hold.
            CommissionOverride = new CommissionOverrideModel
            {
                CommissionType = SelectedType,
                Amount = SelectedType == CommissionType.None ? 0 : amount,
                Comment = SelectedType == CommissionType.None ? null : textComment.Text.Trim()
            };
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CommissionOverride = null;
            DialogResult = DialogResult.Cancel;
        }

        #region ICommissionOverrideView

        public void ShowCommissionError(CommissionType commissionType)
        {
            // The wording follows the type passed in, so switching between Amount and Percentage
            // while the amount is invalid refreshes the message on the next Validate.
            labelAmountError.Text = commissionType == CommissionType.Percentage ? "Enter a percentage from 0 to 100" : "Enter an amount of 0 or more";
            labelAmountError.Visible = true;
        }

        public void HideCommissionError()
        {
            labelAmountError.Visible = false;
        }

        public void EnableCommissionAmount()
        {
            textAmount.Enabled = true;
        }

        public void DisableCommissionAmount()
        {
            textAmount.Enabled = false;
        }

        public void ShowCommentError()
        {
            labelCommentError.Visible = true;
        }

        public void HideCommentError()
        {
            labelCommentError.Visible = false;
        }

        public void EnableCommissionComment()
        {
            textComment.Enabled = true;
        }

        public void DisableCommissionComment()
        {
            textComment.Enabled = false;
        }

        public void UpdateValidationVisual()
        {
            // Reads the labels' Visible flags, so it must run after the Show and Hide calls of the
            // same pass.
            buttonOk.Enabled = !labelAmountError.Visible && !labelCommentError.Visible;
        }

        public void UpdateCommissionAmountFormatString(string formatString)
        {
            _amountFormat = formatString;
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.comboType = new System.Windows.Forms.ComboBox();
            this.textAmount = new System.Windows.Forms.TextBox();
            this.textComment = new System.Windows.Forms.TextBox();
            this.labelAmountError = new System.Windows.Forms.Label();
            this.labelCommentError = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // comboType
            //
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Location = new System.Drawing.Point(12, 12);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(120, 21);
            this.comboType.TabIndex = 0;
            this.comboType.SelectedIndexChanged += new System.EventHandler(this.Validate);
            //
            // textAmount
            //
            this.textAmount.Location = new System.Drawing.Point(140, 12);
            this.textAmount.Name = "textAmount";
            this.textAmount.Size = new System.Drawing.Size(100, 20);
            this.textAmount.TabIndex = 1;
            this.textAmount.TextChanged += new System.EventHandler(this.Validate);
            this.textAmount.Leave += new System.EventHandler(this.textAmount_Leave);
            //
            // labelAmountError
            //
            this.labelAmountError.AutoSize = true;
            this.labelAmountError.ForeColor = System.Drawing.Color.Red;
            this.labelAmountError.Location = new System.Drawing.Point(140, 36);
            this.labelAmountError.Name = "labelAmountError";
            this.labelAmountError.Visible = false;
            //
            // textComment
            //
            this.textComment.Location = new System.Drawing.Point(12, 56);
            this.textComment.Name = "textComment";
            this.textComment.Size = new System.Drawing.Size(228, 20);
            this.textComment.TabIndex = 2;
            this.textComment.TextChanged += new System.EventHandler(this.Validate);
            //
            // labelCommentError
            //
            this.labelCommentError.AutoSize = true;
            this.labelCommentError.ForeColor = System.Drawing.Color.Red;
            this.labelCommentError.Location = new System.Drawing.Point(12, 80);
            this.labelCommentError.Name = "labelCommentError";
            this.labelCommentError.Text = "Enter a comment of up to 50 characters";
            this.labelCommentError.Visible = false;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(84, 104);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(165, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // CommissionOverrideView
            //
            this.ClientSize = new System.Drawing.Size(252, 139);
            this.Controls.Add(this.comboType);
            this.Controls.Add(this.textAmount);
            this.Controls.Add(this.labelAmountError);
            this.Controls.Add(this.textComment);
            this.Controls.Add(this.labelCommentError);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommissionOverrideView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
