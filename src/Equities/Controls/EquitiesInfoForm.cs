/*
 * Shows one instrument's details in a small borderless window and lets the user drag it by
 * pressing the left button on its labels or panel. Setting Instrument to a non-null value stores
 * it and fills every value label, with "No Data" for empty fields. A mouse-down is turned into a
 * caption-bar press so the window moves with the mouse. The OK button raises
 * OnInfoFormOkButtonClicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using L2.GeneralFunctionLibrary.Translator;
using L2.Business;
using L2.GeneralFunctionLibrary;
using System.Diagnostics;

namespace L2.CommonControls.Equities.Controls
{
    public partial class EquitiesInfoForm : SnapableForm
    {
        private Translator translator = Translator.Instance;
       
        InstrumentDefinitionClass m_instrumentDefinition;

        public EquitiesInfoForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer's title texts;
            // before that call the labels are still null.
            PerformTranslations();
        }

        private void PerformTranslations()
        {
            sectionControlDealTicket.Title = translator.GetWord("Information");

            lblCurrencyTitle.Text = translator.GetWord("Currency");
            lblCountryTitle.Text = translator.GetWord("Country");
            lblSegmentTitle.Text = translator.GetWord("Segment");
            lblSectorTitle.Text = translator.GetWord("Sector");



            lblCrestTitle.Text = translator.GetWord("DealConfirm_Crest");
            lblExchangeTitle.Text = translator.GetWord("DealConfirm_Exchange");
            lblReserveTitle.Text = translator.GetWord("DealConfirm_Reserve");
        }
        
        [Browsable(false)]
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return m_instrumentDefinition;
            }
            set
            {
                // A null instrument is ignored, so the stored instrument and the labels keep
                // showing the previous one.
                if (value == null)
                {
                    return;
                }
                else
                {
                    m_instrumentDefinition = value;
                    ShowInstrument(value);
                }
            }
        }

        /// <summary>
        /// Fills the fields from the instrument; a field the instrument has no value for shows
        /// "No Data".
        /// </summary>
        private void ShowInstrument(InstrumentDefinitionClass instrument)
        {
            // The name goes into the section header as it is, with no "No Data" fallback.
            sectionControlDealTicket.TitleCenter = instrument.Name;
            lblCurrency.Text = ValueOrNoData(instrument.Currency);
            lblCountry.Text = ValueOrNoData(instrument.Country);
            lblSegment.Text = ValueOrNoData(instrument.Segment);
            lblSector.Text = ValueOrNoData(instrument.Sector);
            lblISIN.Text = ValueOrNoData(instrument.Isin);
            lblCrest.Text = ValueOrNoData(instrument.Crest);
            // ToString is only called on a non-null Exchange, so a missing exchange shows "No
            // Data" instead of throwing.
            lblExchange.Text = ValueOrNoData(instrument.Exchange == null ? null : instrument.Exchange.ToString());
            lblReserve.Text = ValueOrNoData(instrument.MinimumReserveOrderValue);
            lblEMS.Text = ValueOrNoData(instrument.ExchangeMarketSize);
            lblADT.Text = ValueOrNoData(instrument.AverageDailyTurnover);
        }

        private static string ValueOrNoData(string value)
        {
            // For example, null or "" gives "No Data", while "GBP" is returned unchanged.
            return string.IsNullOrEmpty(value) ? "No Data" : value;
        }

        //*** Code snippet for dragging a form
        private void SendMouseLocation()
        {
            // Releasing mouse capture first lets the window treat the press as a move of the
            // window itself.
            this.Capture = false; // releases any drag state
            // A non-client left-button press on the caption area starts a window move. The cursor
            // position is packed as X in the low 16 bits and Y in the high bits, so X=100, Y=50
            // gives 100 + (50 << 16) = 3276900.
            Message msg = Message.Create(this.Handle, (Int32)MouseEvents.WindowsMessages.WM_NCLBUTTONDOWN, (IntPtr)MouseEvents.WindowsLocations.HTCAPTION,
                (IntPtr)(MousePosition.X + (MousePosition.Y << 16)));
            this.StickyWndProc(ref msg); // direct message send
        }

        public event EventHandler OnInfoFormOkButtonClicked;

        private void graphicsButton1_Click(object sender, EventArgs e)
        {
            // With no subscriber, clicking OK does nothing.
            if (OnInfoFormOkButtonClicked != null)
            {
                OnInfoFormOkButtonClicked(this, new EventArgs());
            }
        }

        private void graphicsButton1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
                this.SendMouseLocation();
        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.broker.example/uk/kid/cfd-ncr ");
        }
    }
}
