/*
 * Shows text in a TextBox with no border and no tab stop. Setting IsTitle rebuilds the font as
 * bold or regular, using the parent's font face and size, or a 12-point default font when there is
 * no parent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALRIRIX.CommonControls.BetInput.Controls
{
    public class AccountAndBalanceLabel : TextBox
    {
        bool isTitle = false;
        private IContainer components = null;

        public AccountAndBalanceLabel()
        {
            InitializeComponent(); 
            IsTitle = false;
        }

        [Browsable(true),
          EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsTitle
        {
            get { return isTitle; }
            set
            {
                isTitle = value;
                UpdateFont();
            }
        }

        /// <summary>
        /// The constructor calls this before the control has a parent, so it gets the 12-point
        /// default; call it again after the control is parented to use the parent's font.
        /// </summary>
        public void UpdateFont()
        {
            Font fontToUse = new Font(SystemFonts.DefaultFont.Name, 12);
            if (Parent != null) { fontToUse = Parent.Font; }

            if (isTitle)
                Font = new Font(fontToUse.Name, fontToUse.Size, FontStyle.Bold);
            else
                Font = new Font(fontToUse.Name, fontToUse.Size, FontStyle.Regular);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BorderStyle = BorderStyle.None;
            TabStop = false;
            ResumeLayout(false);
        }
    }
}
