/*
 * Extends the base deal ticket with a level box (otcPriceSelector), whose value becomes the
 * ticket's price. The two-argument constructor passes the user manager and a new
 * PriceInSizeService to the base and then builds the controls. The one-argument form uses
 * UserManager.Instance. InitialiseControlsWithOrder gives the level box the order and fixes the
 * size unit before the base's own step runs. Each change of the level recomputes the consideration
 * and asks for the whole ticket to be validated again.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1.Tier;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The OTC deal ticket: the base ticket with the level of a working OTC order (OTCPriceSelector),
    /// bounded by the live quote.
    /// </summary>
    public class DealTicketOTC : DealTicketBase
    {
        #region Construction

        public DealTicketOTC(DealTicketHostControl hostControl)
            : this(hostControl, UserManager.Instance)
        {
        }

        public DealTicketOTC(DealTicketHostControl hostControl, IUserManager userManager)
            : base(hostControl, userManager, new PriceInSizeService())
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public OTCPriceSelector OTCPriceSelector
        {
            get { return otcPriceSelector; }
        }

        /// <summary>The level of the order, as the price box shows it.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override double CurrentPrice
        {
            // A disabled box reads as NaN, so callers get no level instead of a stale one. The
            // setter writes to the box whatever its state.
            get { return otcPriceSelector.Enabled ? otcPriceSelector.Value : double.NaN; }
            protected set { otcPriceSelector.Value = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override double Price
        {
            // Price is only an alias: reading or writing it goes through CurrentPrice, so it also
            // returns NaN while the box is disabled.
            get { return CurrentPrice; }
            set { CurrentPrice = value; }
        }

        #endregion

        #region Methods

        protected override void DoTranslations()
        {
            base.DoTranslations();
            // The label text comes from the translator's "Level" word, after the base translations
            // have run.
            labelLevel.Text = Translator.Instance.GetWord("Level");
        }

        protected override void InitialiseControlsWithOrder()
        {
            // Returns before touching the order when there is no managed entry assembly.
            if (Assembly.GetEntryAssembly() == null) return;

            // These two are set ahead of base.InitialiseControlsWithOrder, so that step runs with
            // them already in place.
            otcPriceSelector.L2OrderFix = L2OrderFix;
            SizeUnitType = SizeUnitType.AmountPerPoint;
            base.InitialiseControlsWithOrder();
            // The account selector shows only when it reports that it should, and the quick
            // profile button is always hidden on this ticket.
            orderAccountSelector.Visible = orderAccountSelector.ShouldBeVisible;
            HideQuickProfileButton();
        }

        /// <summary>The base checks and, while the order takes a level, a level inside the range.</summary>
        public override bool ValidateOrder()
        {
            // Short-circuits: IsValid is not read when the base validation already fails.
            return base.ValidateOrder() && (!otcPriceSelector.Enabled || otcPriceSelector.IsValid);
        }

        public override void InitialiseAccountSelector()
        {
            // This override only hands the order to the account selector.
            orderAccountSelector.L2OrderFix = L2OrderFix;
        }

        /// <summary>Closes the market information window this ticket opened, if one is open.</summary>
        public void CloseMarketInfo()
        {
            // With no parent form there are no owned forms to search. Matching is by Name, so
            // every owned form named MarketInfoForm is closed.
            if (ParentForm == null) return;
            foreach (Form owned in ParentForm.OwnedForms)
            {
                if (owned.Name == "MarketInfoForm") owned.Close();
            }
        }

        private void OtcPriceSelectorValueChanged(object sender, EventArgs e)
        {
            // Recomputes the consideration from the new level, then raises a validation of the
            // whole ticket.
            UpdateConsideration();
            GlobalValidateOrder();
        }

        #endregion

        #region Component Designer generated code

        private Label labelLevel;
        protected OTCPriceSelector otcPriceSelector;

        /// <summary>
        /// Places the label and the level box and wires ValueChanged to
        /// OtcPriceSelectorValueChanged. DoTranslations replaces the label text set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLevel = new System.Windows.Forms.Label();
            this.otcPriceSelector = new L2.CommonControls.DealTicket.OTCPriceSelector();
            ((System.ComponentModel.ISupportInitialize)(this.otcPriceSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLevel
            // 
            this.labelLevel.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel.Location = new System.Drawing.Point(58, 41);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(65, 14);
            this.labelLevel.Text = "Level";
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // otcPriceSelector
            // 
            this.otcPriceSelector.AdvancedMode = true;
            this.otcPriceSelector.Location = new System.Drawing.Point(126, 37);
            this.otcPriceSelector.Name = "otcPriceSelector";
            this.otcPriceSelector.Size = new System.Drawing.Size(80, 22);
            this.otcPriceSelector.TabIndex = 14;
            this.otcPriceSelector.ValueChanged += new System.EventHandler(this.OtcPriceSelectorValueChanged);
            // 
            // DealTicketOTC
            // 
            this.Controls.Add(this.labelLevel);
            this.Controls.Add(this.otcPriceSelector);
            this.Name = "DealTicketOTC";
            ((System.ComponentModel.ISupportInitialize)(this.otcPriceSelector)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
