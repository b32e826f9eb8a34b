using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using L2.Business.Instruments;
using L2.CommonControls.Popup;

namespace L2.CommonControls
{
    /// <summary>
    /// The pop-up list of an instrument search: the instruments found, one per line (symbol and
    /// name, and the exchange when ShowMarketCommodity is set). A double click or Enter accepts
    /// the selected one.
    /// </summary>
    public class InstrumentSearchResults : UserControl, IPopupTextBoxContent
    {
        private const int RowHeight = 16;
        private const int MaxRows = 12;

        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BackColor = System.Drawing.Color.Black, ForeColor = System.Drawing.Color.White, BorderStyle = BorderStyle.FixedSingle };
        private List<SymbolSearchResultElement> _results = new List<SymbolSearchResultElement>();

        public InstrumentSearchResults()
        {
            Size = new System.Drawing.Size(250, RowHeight * MaxRows);
            Controls.Add(_list);
            _list.DoubleClick += (sender, e) => RaiseAccept();
            _list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) RaiseAccept(); };
        }

        public event EventHandler Accept;

        public PopupTextBox PopupTextBox { get; set; }

        /// <summary>Shows each instrument's exchange beside its name.</summary>
        public bool ShowMarketCommodity { get; set; }

        /// <summary>The list is as tall as its results, up to a limit.</summary>
        public bool ResizeResultsDynamically { get; set; }

        public IList<SymbolSearchResultElement> Results
        {
            get { return _results; }
        }

        /// <summary>The symbol of the selected result, or of the first when none is selected.</summary>
        public string SuggestedText
        {
            get
            {
                if (_results.Count == 0) return string.Empty;
                return _results[Math.Max(_list.SelectedIndex, 0)].Symbol;
            }
        }

        public void SetResults(IEnumerable<SymbolSearchResultElement> results)
        {
            _results = results.ToList();
            _list.Items.Clear();
            foreach (SymbolSearchResultElement result in _results)
            {
                string exchange = ShowMarketCommodity && result.Instrument.Exchange != null ? " (" + result.Instrument.Exchange.Name + ")" : string.Empty;
                _list.Items.Add(string.Format("{0}  {1}{2}", result.Symbol, result.Name, exchange));
            }
            if (_results.Count > 0) _list.SelectedIndex = 0;
            if (ResizeResultsDynamically) Height = RowHeight * Math.Max(1, Math.Min(_results.Count, MaxRows)) + 4;
        }

        private void RaiseAccept()
        {
            if (Accept != null) Accept(this, EventArgs.Empty);
        }
    }
}
