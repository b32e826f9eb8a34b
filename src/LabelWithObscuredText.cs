/*
 * Shows a single line of white text at the top-left and, when the text is wider than the control,
 * shortens it to end in "..." and sets the full text as a tooltip on the control. Setting Text
 * stores the string as both the full and the shown text and, once a handle exists, clears the
 * tooltip and repaints on the UI thread. OnPaint does the measuring and shortening and writes the
 * result back into shortText, so after a paint the Text getter returns what is on screen. Any
 * failure while shortening falls back to drawing the full text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>
    /// constructs a label which will display '...' if the text cannot fit inside the confines,
    /// this control causes a hover which displays the full text as a tooltip
    /// </summary>
    public class LabelWithObscuredText : UserControl
    {
        private readonly GeneralFunctionLibrary.GraphicsManager graphicsManager = GeneralFunctionLibrary.GraphicsManager.Instance;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// The full text as last set; OnPaint always measures from this.
        /// </summary>
        private string longText;
        /// <summary>
        /// The text last drawn; equals longText until a paint shortens it.
        /// </summary>
        private string shortText;
        private System.ComponentModel.IContainer components = null;
        public LabelWithObscuredText()
        {
            InitializeComponent();
            this.Font = new Font("Arial", 8, FontStyle.Bold);
            this.DoubleBuffered = true;
        }

        public override string Text
        {
            get
            {
                // Returns the shortened form after a paint that had to truncate, not necessarily
                // the value last assigned.
                return this.shortText;
            }
            set
            {
                SetDisplayText(value);
            }
        }

        private void SetDisplayText(string text)
        {
            shortText = this.longText = text;
            // Before the handle exists the text is only stored and the first paint uses it;
            // afterwards Invoke blocks the caller until the UI thread has run the update.
            if (this.IsHandleCreated)
                this.Invoke(new MethodInvoker(() =>
                {
                    // Clears the tooltip set for the previous text, so a new text that fits shows
                    // none; OnPaint sets it again if truncation is needed.
                    toolTip1.RemoveAll();
                    this.Refresh();
                }));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                SizeF areaOfTextInDisplay = e.Graphics.MeasureString(this.longText, this.Font);
                string copy = longText;
                if ((int)System.Math.Floor(areaOfTextInDisplay.Width) > this.Width)
                {
                    //cut last three characters as a standard measure
                    copy = copy.Substring(0, copy.Length - 3) + "...";
                    //measure string area again
                    areaOfTextInDisplay = e.Graphics.MeasureString(copy, this.Font);

                    while (areaOfTextInDisplay.Width >= this.Width)
                    {
                        // Each pass deletes the character at Length - 5 until the text fits:
                        // "ABCDE..." becomes "ABCE...". Once the text has fewer than five
                        // characters Remove throws, and the catch draws the full text.
                        copy = copy.Remove(copy.Length - 3 - 2, 1);
                        areaOfTextInDisplay = e.Graphics.MeasureString(copy, this.Font);
                    }
                    // The tooltip with the full text is set only on this truncating path.
                    this.toolTip1.SetToolTip(this, this.longText);

                    shortText = copy;
                    graphicsManager.DrawString(e.Graphics, shortText, this.Font, Color.White, 0, 0);
                    return;
                }
                graphicsManager.DrawString(e.Graphics, this.longText, this.Font, Color.White, 0, 0);
            }
            catch (Exception)
            {
                graphicsManager.DrawString(e.Graphics, this.longText, this.Font, Color.White, 0, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 1 ms InitialDelay makes the full-text tooltip appear almost as soon as the pointer
        /// rests on a shortened label; it stays up for 5 seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1;
            this.toolTip1.ReshowDelay = 100;
            // 
            // LabelWithObscuredText
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResumeLayout(false);
        }
    }
}
