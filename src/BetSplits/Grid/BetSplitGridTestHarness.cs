/*
 * A test form hosting one BetSplitGridControl. It passes a position through to it, shows each
 * validity change in a label, and on button click lists the control's current splits in a rich
 * text box. The form subscribes to the validity event when its handle is created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.BetSplits.Grid
{
    public class BetSplitGridTestHarness : Form
    {
        public BetSplitGridTestHarness()
        {
            InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            betSplitGridControl1.SplitValidityChanged += betSplitGridControl1_SplitValidityChanged;
        }

        void betSplitGridControl1_SplitValidityChanged(bool isValid)
        {
            // The grid control raises this event on whichever thread called UpdateValidity, so the
            // label is updated through BeginInvoke.
            this.BeginInvoke((MethodInvoker) (() => { lblValid.Text = isValid.ToString(); }));
        }

        public PositionDefinition Position
        {
            set { betSplitGridControl1.Position = value; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Rebuilds the text box contents each time, one line per entry in
            // CurrentSplits.Values, in the dictionary's enumeration order.
            richTextBox1.BeginInvoke((MethodInvoker) (() =>
                                                          {
                                                              richTextBox1.Clear();
                                                              foreach (SplitDetails details in
                                                                  betSplitGridControl1.CurrentSplits.Values)
                                                              {
                                                                  richTextBox1.AppendText(string.Format(
                                                                      "{0}, size: {1}, stop: {2}, stoptype: {3}, limit: {4}",
                                                                      details.Index, details.Size, details.Stop,
                                                                      details.StopType, details.Limit) +
                                                                                          Environment.NewLine);
                                                              }
                                                          }));
        }

        #region Windows Form Designer generated code

        private BetSplitGridControl betSplitGridControl1;
        private Label label1;
        private Label lblValid;
        private RichTextBox richTextBox1;
        private Button button1;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.betSplitGridControl1 = new BetSplitGridControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblValid = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // betSplitGridControl1
            // 
            this.betSplitGridControl1.BackColor = System.Drawing.Color.Transparent;
            this.betSplitGridControl1.Location = new System.Drawing.Point(2, -1);
            this.betSplitGridControl1.Name = "betSplitGridControl1";
            this.betSplitGridControl1.Size = new System.Drawing.Size(340, 206);
            this.betSplitGridControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(357, 192);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Is Valid:";
            // 
            // lblValid
            // 
            this.lblValid.AutoSize = true;
            this.lblValid.Location = new System.Drawing.Point(407, 192);
            this.lblValid.Name = "lblValid";
            this.lblValid.Size = new System.Drawing.Size(13, 13);
            this.lblValid.TabIndex = 2;
            this.lblValid.Text = "0";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(360, 33);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(187, 144);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(360, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Get splits";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BetSplitGridTestHarness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(550, 220);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.lblValid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.betSplitGridControl1);
            this.Name = "BetSplitGridTestHarness";
            this.Text = "BetSplitForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
