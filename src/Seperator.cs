/*
 * A user control that only paints a gray background, set in its designer code, with no other
 * behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class Seperator : UserControl
    {    
        private IContainer components = null;

        public Seperator()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only font-based scaling and the gray background.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // Seperator
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            Name = "Seperator";
            ResumeLayout(false);
        }
    }
}
