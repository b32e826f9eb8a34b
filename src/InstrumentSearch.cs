/*
 * Lets the user pick an instrument by typing into a pop-up text box. Each change of the text
 * searches the instrument service for symbols that begin with the trimmed text, filters the
 * results through InstrumentFilterDelegate, and lists them in the m_searchGrid pop-up. When the
 * user accepts an entry, the control looks the instrument up by the box's text, stores it through
 * Instrument and raises OnInstrumentChanged. ShowInstrument redraws the symbol, name and icon
 * whenever the instrument or a display option changes, and it sets _settingText so that its own
 * change of the text does not start a new search.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Instruments;
using L2.CommonControls.Popup;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls
{
    /// <summary>
    /// The instrument search box: the instrument's icon, its symbol and its name. Typing a symbol
    /// or part of a name lists the matching instruments of the instrument service (those
    /// InstrumentFilterDelegate lets through) in a pop-up; accepting one sets Instrument and raises
    /// OnInstrumentChanged.
    /// </summary>
    public class InstrumentSearch : UserControl
    {
        private InstrumentDefinitionClass _instrument;
        private bool _iconVisible = true;
        private bool _alwaysShowIcon;
        private bool _hideSymbol;
        private bool _showFullLabel;
        private bool _active = true;
        /// <summary>
        /// Is true only while ShowInstrument writes the box's text, so textSearch_TextChanged can
        /// tell that write apart from typing.
        /// </summary>
        private bool _settingText;

        protected InstrumentSearchResults m_searchGrid;
        private PictureBox pictureIcon;
        private PopupTextBox textSearch;
        private Label lblName;

        public InstrumentSearch()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates m_searchGrid. ShowInstrument then
            // clears the display, since no instrument is set yet.
            textSearch.Content = m_searchGrid;
            ShowInstrument();
        }

        public event SingleParamDelegate<InstrumentDefinitionClass> OnInstrumentChanged;

        /// <summary>Which search results may be offered; null offers all.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Predicate<SymbolSearchResultElement> InstrumentFilterDelegate { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            // Setting the instrument from code only redraws the display. OnInstrumentChanged is
            // raised only from SearchAccepted.
            set
            {
                _instrument = value;
                ShowInstrument();
            }
        }

        /// <summary>Whether the user can search; otherwise the box only shows the instrument.</summary>
        public bool Active
        {
            get { return _active; }
            set { _active = value; textSearch.ReadOnly = !value; }
        }

        public bool IconVisible
        {
            get { return _iconVisible; }
            set { _iconVisible = value; ShowInstrument(); }
        }

        /// <summary>The icon shows even with no instrument.</summary>
        public bool AlwaysShowIcon
        {
            get { return _alwaysShowIcon; }
            set { _alwaysShowIcon = value; ShowInstrument(); }
        }

        /// <summary>The box stays empty instead of showing the instrument's symbol.</summary>
        public bool HideSymbol
        {
            get { return _hideSymbol; }
            set { _hideSymbol = value; ShowInstrument(); }
        }

        /// <summary>The name is shown in full rather than cut to the width of the control.</summary>
        public bool ShowFullLabel
        {
            get { return _showFullLabel; }
            set { _showFullLabel = value; lblName.AutoEllipsis = !value; lblName.AutoSize = value; }
        }

        public Font SearchFont
        {
            get { return textSearch.Font; }
            set { textSearch.Font = value; }
        }

        /// <summary>Gives the search box the focus, with its text selected.</summary>
        public void OnKeyPress()
        {
            textSearch.Focus();
            textSearch.SelectAll();
        }

        /// <summary>Starts a search with a key typed elsewhere in the window.</summary>
        public void OnKeyPress(char key)
        {
            // Ignores control keys such as Enter or Backspace. Setting Text starts a search
            // through textSearch_TextChanged, and moving the caret to the end lets the next key
            // append: typing 'A' and then 'B' searches "A", then "AB".
            if (!_active || char.IsControl(key)) return;
            textSearch.Focus();
            textSearch.Text = key.ToString();
            textSearch.SelectionStart = textSearch.Text.Length;
        }

        /// <summary>The user accepted an instrument in the pop-up: it becomes the instrument.</summary>
        protected virtual void SearchAccepted(PopupTextBox sender)
        {
            // Looks the instrument up by the box's text. If none is found, the current instrument
            // is kept and no event is raised.
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(sender.Text);
            if (instrument == null) return;

            // Sets the instrument before raising the event, so handlers see the new instrument
            // already on display.
            Instrument = instrument;
            if (OnInstrumentChanged != null) OnInstrumentChanged(instrument);
        }

        private void ShowInstrument()
        {
            _settingText = true;
            textSearch.Text = _instrument == null || _hideSymbol ? string.Empty : _instrument.Symbol;
            _settingText = false;
            lblName.Text = _instrument == null ? string.Empty : _instrument.Name;
            // For example, with IconVisible true and no instrument, the icon shows only if
            // AlwaysShowIcon is set. With IconVisible false, the icon is hidden in every case.
            pictureIcon.Visible = _iconVisible && (_instrument != null || _alwaysShowIcon);
        }

        private void textSearch_TextChanged(object sender, EventArgs e)
        {
            // Skips text written by ShowInstrument, and any text change while the control is
            // inactive.
            if (_settingText || !_active) return;

            string text = textSearch.Text.Trim();
            if (text.Length == 0)
            {
                textSearch.HidePopup();
                return;
            }

            // Reads the filter once into a local, so every result of this search is checked
            // against the same predicate. A null filter lets all results through.
            Predicate<SymbolSearchResultElement> filter = InstrumentFilterDelegate;
            m_searchGrid.SetResults(InstrumentDefinitionService.Instance.SearchForSymbolBegining(text).Where(r => filter == null || filter(r)));
            // Shows the pop-up only when at least one result passed the filter; otherwise it is
            // hidden.
            if (m_searchGrid.Results.Count > 0) textSearch.ShowPopup();
            else textSearch.HidePopup();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_searchGrid = new L2.CommonControls.InstrumentSearchResults();
            this.pictureIcon = new System.Windows.Forms.PictureBox();
            this.textSearch = new L2.CommonControls.Popup.PopupTextBox();
            this.lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_searchGrid
            // 
            this.m_searchGrid.Name = "m_searchGrid";
            // 
            // pictureIcon
            // 
            this.pictureIcon.Image = global::L2.CommonControls.Properties.Resources.InstMarketOpen;
            this.pictureIcon.Location = new System.Drawing.Point(2, 4);
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.Size = new System.Drawing.Size(18, 18);
            this.pictureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureIcon.TabStop = false;
            // 
            // textSearch
            // 
            this.textSearch.Location = new System.Drawing.Point(22, 3);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(80, 20);
            this.textSearch.TabIndex = 0;
            this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
            this.textSearch.Accepted += new L2.GeneralFunctionLibrary.Delegates.SingleParamDelegate<L2.CommonControls.Popup.PopupTextBox>(this.SearchAccepted);
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.AutoEllipsis = true;
            this.lblName.ForeColor = System.Drawing.Color.Yellow;
            this.lblName.Location = new System.Drawing.Point(106, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(140, 16);
            // 
            // InstrumentSearch
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pictureIcon);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.lblName);
            this.Name = "InstrumentSearch";
            this.Size = new System.Drawing.Size(250, 26);
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
