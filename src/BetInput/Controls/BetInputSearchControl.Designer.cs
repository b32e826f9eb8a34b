using System.Windows.Forms;
using L2.CommonControls.VisualStyle;

namespace L2.CommonControls.BetInput.Controls
{
    public class BetInputSearchControl : InstrumentSearch
    {
        private System.ComponentModel.IContainer components = null;

        public BetInputSearchControl()
        {
            InitializeComponent();
            m_searchGrid.ShowMarketCommodity = true;
            m_searchGrid.ResizeResultsDynamically = true;
        }

        protected override void SearchAccepted(L2.CommonControls.Popup.PopupTextBox sender)
        {
            base.SearchAccepted(sender);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
