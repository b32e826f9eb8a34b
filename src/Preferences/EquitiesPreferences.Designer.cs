namespace L2.CommonControls.Preferences
{
    partial class EquitiesPreferences
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            LocalDispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new PanelWithBorder();
            this.checkLadderDealing = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelWithBorder1 = new PanelWithBorder();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkAlwaysShowMatrix = new System.Windows.Forms.CheckBox();
            this.checkSingleStock = new System.Windows.Forms.CheckBox();
            this.radioAggregate = new System.Windows.Forms.RadioButton();
            this.radioFullBook = new System.Windows.Forms.RadioButton();
            this.panelMain.SuspendLayout();
            this.panelWithBorder1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Black;
            this.panelMain.BorderColor = System.Drawing.Color.Gray;
            this.panelMain.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panelMain.BorderThickness = ((uint)(1u));
            this.panelMain.Controls.Add(this.checkLadderDealing);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.panelWithBorder1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.GradientBackground = false;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(308, 207);
            this.panelMain.TabIndex = 13;
            // 
            // checkLadderDealing
            // 
            this.checkLadderDealing.AutoSize = true;
            this.checkLadderDealing.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkLadderDealing.Location = new System.Drawing.Point(30, 171);
            this.checkLadderDealing.Name = "checkLadderDealing";
            this.checkLadderDealing.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkLadderDealing.Size = new System.Drawing.Size(108, 18);
            this.checkLadderDealing.TabIndex = 30;
            this.checkLadderDealing.Text = "Ladder Dealing";
            this.checkLadderDealing.UseVisualStyleBackColor = false;
            this.checkLadderDealing.CheckedChanged += new System.EventHandler(this.checkLadderDealing_CheckedChanged);
            this.checkLadderDealing.Click += new System.EventHandler(this.checkLadderDealing_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 14);
            this.label1.TabIndex = 28;
            this.label1.Text = " Display Options ";
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
            this.panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorder1.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panelWithBorder1.BorderThickness = ((uint)(1u));
            this.panelWithBorder1.Controls.Add(this.groupBox1);
            this.panelWithBorder1.Controls.Add(this.checkAlwaysShowMatrix);
            this.panelWithBorder1.Controls.Add(this.checkSingleStock);
            this.panelWithBorder1.Controls.Add(this.radioAggregate);
            this.panelWithBorder1.Controls.Add(this.radioFullBook);
            this.panelWithBorder1.GradientBackground = false;
            this.panelWithBorder1.Location = new System.Drawing.Point(16, 25);
            this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(272, 129);
            this.panelWithBorder1.TabIndex = 26;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(16, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 3);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            // 
            // checkAlwaysShowMatrix
            // 
            this.checkAlwaysShowMatrix.AutoSize = true;
            this.checkAlwaysShowMatrix.Location = new System.Drawing.Point(46, 45);
            this.checkAlwaysShowMatrix.Name = "checkAlwaysShowMatrix";
            this.checkAlwaysShowMatrix.Size = new System.Drawing.Size(193, 18);
            this.checkAlwaysShowMatrix.TabIndex = 26;
            this.checkAlwaysShowMatrix.Text = "Permanently Display Volume Matrix";
            this.checkAlwaysShowMatrix.UseVisualStyleBackColor = true;
            this.checkAlwaysShowMatrix.CheckedChanged += new System.EventHandler(this.checkAlwaysShowMatrix_CheckedChanged);
            // 
            // checkSingleStock
            // 
            this.checkSingleStock.AutoSize = true;
            this.checkSingleStock.Location = new System.Drawing.Point(46, 21);
            this.checkSingleStock.Name = "checkSingleStock";
            this.checkSingleStock.Size = new System.Drawing.Size(114, 18);
            this.checkSingleStock.TabIndex = 25;
            this.checkSingleStock.Text = "Single Stock Mode";
            this.checkSingleStock.UseVisualStyleBackColor = true;
            this.checkSingleStock.CheckedChanged += new System.EventHandler(this.checkSingleStock_CheckedChanged);
            // 
            // radioAggregate
            // 
            this.radioAggregate.AutoSize = true;
            this.radioAggregate.Location = new System.Drawing.Point(46, 100);
            this.radioAggregate.Name = "radioAggregate";
            this.radioAggregate.Size = new System.Drawing.Size(105, 18);
            this.radioAggregate.TabIndex = 24;
            this.radioAggregate.TabStop = true;
            this.radioAggregate.Text = "Aggregate View";
            this.radioAggregate.UseVisualStyleBackColor = true;
            // 
            // radioFullBook
            // 
            this.radioFullBook.AutoSize = true;
            this.radioFullBook.Location = new System.Drawing.Point(46, 81);
            this.radioFullBook.Name = "radioFullBook";
            this.radioFullBook.Size = new System.Drawing.Size(97, 18);
            this.radioFullBook.TabIndex = 23;
            this.radioFullBook.TabStop = true;
            this.radioFullBook.Text = "Full Book View";
            this.radioFullBook.UseVisualStyleBackColor = true;
            this.radioFullBook.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // EquitiesPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EquitiesPreferences";
            this.Size = new System.Drawing.Size(308, 207);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelWithBorder1.ResumeLayout(false);
            this.panelWithBorder1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private PanelWithBorder panelMain;
        private PanelWithBorder panelWithBorder1;
        private System.Windows.Forms.CheckBox checkSingleStock;
        private System.Windows.Forms.RadioButton radioAggregate;
        private System.Windows.Forms.RadioButton radioFullBook;
        private System.Windows.Forms.CheckBox checkLadderDealing;
        private System.Windows.Forms.CheckBox checkAlwaysShowMatrix;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
