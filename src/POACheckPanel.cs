using System;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls
{
    /// <summary>
    /// The "Trade As POA" box of a ticket's action bar. POACheckController shows it for accounts
    /// the user deals on under a power of attorney, where the box must be ticked before the order
    /// is valid (IsValid).
    /// </summary>
    public class POACheckPanel : UserControl, IValidatable
    {
        private CheckBox checkBox;
        private bool _required;
        private bool _wasValid = true;

        public POACheckPanel()
        {
            InitializeComponent();
        }

        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        public CheckBox CheckBox
        {
            get { return checkBox; }
        }

        public string CheckBoxText
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
        }

        /// <summary>The check passes: the box is not asked for, or it is ticked.</summary>
        public bool IsValid
        {
            get { return !_required || checkBox.Checked; }
        }

        /// <summary>Set by POACheckController: the account needs the box ticked.</summary>
        internal bool Required
        {
            set
            {
                _required = value;
                OnValidationChanged();
            }
        }

        private void OnValidationChanged()
        {
            bool valid = IsValid;
            if (valid == _wasValid) return;
            _wasValid = valid;
            if (ValidationChanged != null) ValidationChanged(this, valid);
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            OnValidationChanged();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.AutoSize = true;
            this.checkBox.BackColor = System.Drawing.Color.Transparent;
            this.checkBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkBox.ForeColor = System.Drawing.Color.White;
            this.checkBox.Location = new System.Drawing.Point(3, 4);
            this.checkBox.Name = "checkBox";
            this.checkBox.TabIndex = 0;
            this.checkBox.Text = "Trade As POA";
            this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // POACheckPanel
            // 
            this.Controls.Add(this.checkBox);
            this.Name = "POACheckPanel";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
