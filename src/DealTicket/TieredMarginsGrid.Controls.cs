/*
 * Shows a bordered grid of up to four margin tiers, A to D, for one instrument. On load, headings
 * are filled from the translator and the cached size-unit name goes into the column header.
 * SetInstrumentDefinition turns the instrument's size unit into that name, and SetContent clears
 * the grid before filling one row per band. Labels are updated on the UI thread: always in
 * SetInstrumentDefinition, and only when needed in ShowInfo.
 */
#region using...
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Translator;
using L2.Business.BetInputAccountService;
using L2.Business.OrderManager;
#endregion

namespace L2.CommonControls.DealTicket
{
    public partial class TieredMarginsGrid : System.Windows.Forms.UserControl
    {
        #region MyRegion
        /// <summary>
        /// Translated size-unit name, empty until SetInstrumentDefinition succeeds; OnLoad copies
        /// it into labelSizeType, so an instrument set before load is still shown.
        /// </summary>
        private string volumeTypeDisplayText = string.Empty;
        #endregion

        #region private vars...
        private L2.GeneralFunctionLibrary.Translator.Translator _translator = L2.GeneralFunctionLibrary.Translator.Translator.Instance;
        #endregion

        #region Construct/Destruct...
        public TieredMarginsGrid()
        {
            InitializeComponent();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            this._translator = null;

            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Event handlers... 
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.PerformTranslations();
            // With no instrument set yet the cached text is empty and the header reads "()"; with
            // a unit translated as "Shares" it reads "(Shares)".
            this.labelSizeType.Text = string.Format("({0})", this.volumeTypeDisplayText);
        }
        #endregion

        #region public methods (and events)

        public void SetInstrumentDefinition(L2.Business.InstrumentDefinitionClass instrument)
        {
            if (instrument != null)
            {
                L2.GeneralFunctionLibrary.Translator.Translator translator = L2.GeneralFunctionLibrary.Translator.Translator.Instance;
                string volumeTypeDisplayText;
                // Each supported unit maps to one translation key; any other value throws before
                // the cached field is touched, so the previous unit text stays.
                switch (instrument.SizeUnitType)
                {
                    case L2.Business.OrderManager.SizeUnitType.Points:
                        volumeTypeDisplayText = translator.GetWord("Size");
                        break;

                    case L2.Business.OrderManager.SizeUnitType.AmountPerPointAbbreviated:
                        volumeTypeDisplayText = translator.GetWord("Size_amt_pt");
                        break;

                    case L2.Business.OrderManager.SizeUnitType.AmountPerPoint:
                        volumeTypeDisplayText = translator.GetWord("AmountPerPointAbbrev");
                        break;

                    case L2.Business.OrderManager.SizeUnitType.Contracts:
                        volumeTypeDisplayText = translator.GetWord("Contracts");
                        break;

                    case L2.Business.OrderManager.SizeUnitType.Shares:
                        volumeTypeDisplayText = translator.GetWord("Shares");
                        break;

                    default:
                        throw new NotSupportedException("Unit type not supported: " + instrument.SizeUnitType);
                }

                // Cached before the handle check so that OnLoad can apply the text if the control
                // has not been created yet.
                this.volumeTypeDisplayText = volumeTypeDisplayText;

                // BeginInvoke needs a window handle; without one the label is left for OnLoad to
                // fill.
                if (this.IsHandleCreated == false) return;
                // Always queued to the UI thread, even when called on it, so the label changes
                // after the current message finishes. The delegate uses the local copy of the
                // text.
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)
                    delegate
                    {
                        this.labelSizeType.Text = string.Format("({0})", volumeTypeDisplayText);
                    });
            }
        }

        #endregion

        #region private methods...

        //Assign values to words/phrases/slogans
        private void PerformTranslations()
        {
            this.lblHeadText.Text = _translator.GetWord("TieredMargin_Title");
            this.lblHeadingTier.Text = _translator.GetWord("TieredMargin_Col1");
            this.lblHeadingPosition.Text = _translator.GetWord("TieredMargin_Col2");
            this.lblDepositFactor.Text = _translator.GetWord("TieredMargin_Col3");
            this.txtInfo.Text = _translator.GetWord("TieredMargin_Footer");
            
        }


        private System.Drawing.Point CreatePoint(int x, int y)
        {
            return new System.Drawing.Point(x, y);
        }

        private void BorderMargins_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = e.Graphics;

            System.Drawing.Pen dividerPen = GraphicsManager.Instance.CreatePen(Color.Gray, 1f);

            // Two gray lines from x 10 to 235 at y 38 and 57 frame the heading row, whose labels
            // sit at y 40 with height 13.
            graphics.DrawLine(dividerPen, CreatePoint(10, 38), CreatePoint(235, 38));
            graphics.DrawLine(dividerPen, CreatePoint(10, 57), CreatePoint(235, 57));

            e.Dispose();
        }

        public void ShowInfo(bool show)
        {
            // Marshals to the UI thread only when called from another thread; otherwise sets
            // visibility directly.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.txtInfo.Visible = show; });
            }
            else
            {
                this.txtInfo.Visible = show;
            }
        }

        public void SetContent(AccountTieredMarginsV2 margins)
        {
            // Runs before validation, so a null or band-less argument leaves the grid cleared and
            // then throws.
            this.Reset();

            if (margins == null)
            {
                throw new ArgumentNullException("Margin is null.");
            }

            if (!margins.Bands.Any())
            {
                throw new ArgumentException("No bands are returned. Account: " + margins.Account + ". EPIC: " + margins.Epic + ".");
            }
           
            // One letter per row of designer labels, so at most four bands can be shown; band i
            // fills the row named with tiers[i], e.g. band 0 fills lblTierA, lblDepA and lblPosA.
            var tiers = new [] {'A', 'B', 'C', 'D'};


            for(int i = 0; i < margins.Bands.Count; i++)
            {
                string lblTierName = string.Format("lblTier{0}", tiers[i]);
                string lblDepName = string.Format("lblDep{0}", tiers[i]);
                string lblPosName = string.Format("lblPos{0}", tiers[i]);

                // The search is recursive because these labels are children of BorderMargins, not
                // of the control itself; First throws if no label has the name.
                Label lblDep = this.Controls.Find(lblDepName, true).First() as Label;
                Label lblPos = this.Controls.Find(lblPosName, true).First() as Label;
                Label lblTier = this.Controls.Find(lblTierName, true).First() as Label;

                // The tier letter keeps the text Reset gave it; only its visibility changes here.
                lblTier.Visible = true;
                lblDep.Text = margins.Bands[i].MarginText;
                lblDep.Visible = true;
                lblPos.Text = margins.Bands[i].BandText;
                lblPos.Visible = true;
            }
        }

        /// <summary>
        /// Clears margin and position texts, restores each tier letter and hides it. The margin and
        /// position labels keep their current visibility, so rows shown earlier stay visible but
        /// empty.
        /// </summary>
        public void Reset()
        {
            this.lblDepD.Text = string.Empty;
            this.lblPosD.Text = string.Empty;
            this.lblTierD.Text = "D";
            this.lblTierD.Visible = false;

            this.lblDepC.Text = string.Empty;
            this.lblPosC.Text = string.Empty;
            this.lblTierC.Text = "C";
            this.lblTierC.Visible = false;

            this.lblDepB.Text = string.Empty;
            this.lblPosB.Text = string.Empty;
            this.lblTierB.Text = "B";
            this.lblTierB.Visible = false;

            this.lblDepA.Text = string.Empty;
            this.lblPosA.Text = string.Empty;
            this.lblTierA.Text = "A";
            this.lblTierA.Visible = false;
        }

        #endregion
    }
}
