/*
 * Dialog that lets a dealer pick a reject reason, type one when the choice is Other, and raise
 * DealerReject with the result when OK is pressed. It implements IDealerRejectView for
 * DealerRejectController: the controller decides whether the input is valid and calls back to
 * colour the text box, set its tooltip, enable it and enable OK. The text box is bound to the
 * controller's model, and the combo box to the controller's reason list through a BindingSource.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.Hedging.DealerReject
{
    public class DealerRejectView : Form, IDealerRejectView
    {
        private readonly DealerRejectController _controller;
        private TableLayoutPanel tlpDealerReject;
        private Label lblReason;
        private ComboBox cbReason;
        private TextBox txtReason;
        private Button btnOk;
        private Button btnCancel;
        private TableLayoutPanel tlpOkCancel;
        private BindingSource rejectReasonTypeModelBindingSource;
        private ToolTip toolTipRejectReason;
        public event EventHandler<DealerRejectEventArgs> DealerReject;

        protected void OnDealerReject(DealerRejectEventArgs e)
        {
            if (DealerReject == null) return;
            DealerReject(this, e);
        }

        private IContainer components = null;

        public DealerRejectView()
        {
            InitializeComponent();

            // Handlers are attached before _controller is created, which is why several of them
            // return early while it is null.
            rejectReasonTypeModelBindingSource.CurrentChanged += RejectReasonTypeModelBindingSourceOnCurrentChanged;
            txtReason.TextChanged += RejectReasonOnTextChanged;
            txtReason.Validating += RejectReasonOnValidating;
            txtReason.Validated += RejectReasonOnValidated;
            btnOk.Click += ButtonOkOnClick;
            btnCancel.Click += ButtonCancelOnClick;
            Load += FormOnLoad;
            Closing += FormOnClosing;

            _controller = new DealerRejectController(this);
            // With OnValidation the typed text is written to the model when txtReason validates,
            // not on every keystroke.
            txtReason.DataBindings.Add("Text", _controller.DealerReject, "RejectReason", false, DataSourceUpdateMode.OnValidation);
            // Setting the data source makes the first reason current, which raises CurrentChanged
            // and hands that reason to the controller.
            rejectReasonTypeModelBindingSource.DataSource = _controller.RejectReasons;
        }

        private void RejectReasonTypeModelBindingSourceOnCurrentChanged(object sender, EventArgs eventArgs)
        {
            var bindingSource = sender as BindingSource;
            if (bindingSource == null) return;

            var rejectReasonTypeModel = bindingSource.Current as RejectReasonTypeModel;
            if (rejectReasonTypeModel == null) return;

            if (_controller == null) return;
            _controller.ChangeRejectReason(rejectReasonTypeModel.Value);
            // Revalidates the text box against the new type, so switching to Other while the text
            // is empty turns it red and disables OK.
            ValidateChildren();
        }

        private void RejectReasonOnTextChanged(object sender, EventArgs eventArgs)
        {
            string text = txtReason.Text;
            if (_controller == null) return;
            // Validates on every keystroke so the error colour and the OK button follow the text
            // as it is typed.
            _controller.ValidateRejectReason(text);
        }

        private void RejectReasonOnValidating(object sender, CancelEventArgs e)
        {
            string text = txtReason.Text;
            if (_controller == null) return;
            bool validReject = _controller.ValidateRejectReason(text);
            if (validReject) return;
            // Marks the control invalid; with AutoValidate set to EnableAllowFocusChange, focus
            // may still leave, but ValidateChildren then reports failure.
            e.Cancel = true;
        }

        private void RejectReasonOnValidated(object sender, EventArgs e)
        {
            HideRejectReasonError();
        }

        private void ButtonOkOnClick(object sender, EventArgs eventArgs)
        {
            // ValidateChildren returns false when a Validating handler cancels, which here means
            // an Other reason that is blank or over 50 characters; a passing run also writes the
            // text into the model before it is read below.
            bool formIsValid = ValidateChildren();
            if (!formIsValid) return;

            RejectReasonType rejectReasonType = _controller.DealerReject.RejectReasonType;
            string rejectReason = _controller.DealerReject.RejectReason;

            OnDealerReject(new DealerRejectEventArgs(rejectReasonType, rejectReason));
            Close();
        }

        private void ButtonCancelOnClick(object sender, EventArgs eventArgs)
        {
            Close();
        }

        private void FormOnLoad(object sender, EventArgs eventArgs)
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonControls.Properties.Resources));
            // If the resource is missing or is not an Icon, the form keeps its default icon.
            var icon = resources.GetObject("L2ApplicationIcon") as Icon;
            if (icon != null) Icon = icon;
        }

        private void FormOnClosing(object sender, CancelEventArgs e)
        {
            // Forces Cancel back to false so the dialog can close even if a child control failed
            // validation.
            e.Cancel = false;
        }

        public void ShowRejectReasonError()
        {
            txtReason.BackColor = Color.LightCoral;
            toolTipRejectReason.SetToolTip(txtReason, "Reject reason cannot be blank or more than 50 characters.");
        }

        public void HideRejectReasonError()
        {
            txtReason.BackColor = SystemColors.Window;
            toolTipRejectReason.SetToolTip(txtReason, string.Empty);
        }

        public void EnableRejectReason()
        {
            txtReason.Enabled = true;
        }

        public void DisableRejectReason()
        {
            txtReason.Enabled = false;
        }

        public void UpdateValidationVisual()
        {
            // Reads the flag the controller has just set, so it must be called after
            // ValidateRejectReason updates that flag, as the controller does.
            btnOk.Enabled = _controller.IsDealerRejectValid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required by the Windows Forms Designer.
        /// Do not use the code editor to modify the contents of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpDealerReject = new System.Windows.Forms.TableLayoutPanel();
            this.lblReason = new System.Windows.Forms.Label();
            this.cbReason = new System.Windows.Forms.ComboBox();
            this.rejectReasonTypeModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtReason = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.toolTipRejectReason = new System.Windows.Forms.ToolTip(this.components);
            this.tlpDealerReject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rejectReasonTypeModelBindingSource)).BeginInit();
            this.tlpOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpDealerReject
            // 
            this.tlpDealerReject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpDealerReject.ColumnCount = 2;
            this.tlpDealerReject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpDealerReject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpDealerReject.Controls.Add(this.lblReason, 0, 0);
            this.tlpDealerReject.Controls.Add(this.cbReason, 1, 0);
            this.tlpDealerReject.Controls.Add(this.txtReason, 1, 1);
            this.tlpDealerReject.Location = new System.Drawing.Point(12, 12);
            this.tlpDealerReject.Name = "tlpDealerReject";
            this.tlpDealerReject.RowCount = 2;
            this.tlpDealerReject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDealerReject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDealerReject.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDealerReject.Size = new System.Drawing.Size(301, 53);
            this.tlpDealerReject.TabIndex = 0;
            // 
            // lblReason
            // 
            this.lblReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReason.AutoSize = true;
            this.lblReason.ForeColor = Color.White;
            this.lblReason.Location = new System.Drawing.Point(3, 7);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(47, 13);
            this.lblReason.TabIndex = 0;
            this.lblReason.Text = "Reason:";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbReason
            // 
            this.cbReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbReason.DataSource = this.rejectReasonTypeModelBindingSource;
            this.cbReason.DisplayMember = "Name";
            this.cbReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReason.FormattingEnabled = true;
            this.cbReason.Location = new System.Drawing.Point(56, 3);
            this.cbReason.Name = "cbReason";
            this.cbReason.Size = new System.Drawing.Size(242, 21);
            this.cbReason.TabIndex = 1;
            // 
            // rejectReasonTypeModelBindingSource
            // 
            this.rejectReasonTypeModelBindingSource.AllowNew = false;
            this.rejectReasonTypeModelBindingSource.DataSource = typeof(RejectReasonTypeModel);
            // 
            // txtReason
            // 
            this.txtReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReason.Location = new System.Drawing.Point(56, 30);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(242, 20);
            this.txtReason.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(72, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(153, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tlpOkCancel
            // 
            this.tlpOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOkCancel.ColumnCount = 2;
            this.tlpOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOkCancel.Controls.Add(this.btnCancel, 1, 0);
            this.tlpOkCancel.Controls.Add(this.btnOk, 0, 0);
            this.tlpOkCancel.Location = new System.Drawing.Point(12, 71);
            this.tlpOkCancel.Name = "tlpOkCancel";
            this.tlpOkCancel.RowCount = 1;
            this.tlpOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOkCancel.Size = new System.Drawing.Size(301, 29);
            this.tlpOkCancel.TabIndex = 4;
            // 
            // DealerRejectView
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 108);
            this.Controls.Add(this.tlpOkCancel);
            this.Controls.Add(this.tlpDealerReject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DealerRejectView";
            this.Text = "Dealer Reject";
            this.tlpDealerReject.ResumeLayout(false);
            this.tlpDealerReject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rejectReasonTypeModelBindingSource)).EndInit();
            this.tlpOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
