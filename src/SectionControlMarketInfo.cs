using System;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.CommonControls.DealTicket;

namespace L2.CommonControls
{
    /// <summary>
    /// A section title bar with a market-info link for its instrument: the link opens the
    /// MarketInfoForm of the instrument for the account, owned by the window of the bar.
    /// </summary>
    public class SectionControlMarketInfo : SectionControl
    {
        private InstrumentDefinitionClass _instrument;
        private LinkLabel _marketInfoLink;

        public SectionControlMarketInfo()
        {
            InitializeComponent();
        }

        /// <summary>The account the market information is asked for; null asks for the current account.</summary>
        public IAllocationIdentifier Account { get; set; }

        /// <summary>The instrument whose market information the link opens; none hides the link.</summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                _marketInfoLink.Visible = value != null;
            }
        }

        private void MarketInfoLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_instrument == null) return;
            MarketInfoForm form = Account == null || string.IsNullOrEmpty(Account.Account)
                ? new MarketInfoForm(_instrument)
                : new MarketInfoForm(_instrument, Account.Account, null);
            form.Owner = FindForm();
            form.Show();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._marketInfoLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // _marketInfoLink
            // 
            this._marketInfoLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._marketInfoLink.AutoSize = true;
            this._marketInfoLink.BackColor = System.Drawing.Color.Transparent;
            this._marketInfoLink.LinkColor = System.Drawing.Color.White;
            this._marketInfoLink.Location = new System.Drawing.Point(120, 3);
            this._marketInfoLink.Name = "_marketInfoLink";
            this._marketInfoLink.Text = "Info";
            this._marketInfoLink.Visible = false;
            this._marketInfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MarketInfoLinkClicked);
            // 
            // SectionControlMarketInfo
            // 
            this.Controls.Add(this._marketInfoLink);
            this.Name = "SectionControlMarketInfo";
            this.ResumeLayout(false);
        }

        #endregion

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_marketInfoLink != null) _marketInfoLink.Location = new Point(Width - _marketInfoLink.Width - 4, (Height - _marketInfoLink.Height) / 2);
        }
    }
}
