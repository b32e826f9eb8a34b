/*
 * Shows a read-only grid of other instruments whose symbol shares the first three dot-separated
 * parts of the current instrument's symbol. The rows are filtered to OTC entries that fit the
 * current account's type. Setting Instrument, or a change of account identity, reruns the search
 * through InstrumentDefinitionService and rebuilds the rows. Clicking a row, or pressing Return or
 * Tab on a selection, raises InstrumentChangedEvent. An Instrument set before the handle exists is
 * held back and applied in OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.Instruments;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Logger;
using System.Reflection;

namespace L2.CommonControls.BetInput.Controls
{
    public partial class PeriodPromptGrid : UserControl
    {
        #region Consts & Declarations

        private InstrumentDefinitionClass _instrument;
        /// <summary>
        /// Holds an instrument set before the handle existed. OnLoad applies it only if Instrument
        /// is still null.
        /// </summary>
        private InstrumentDefinitionClass _cachedInstrument;

        /// <summary>
        /// True while rows are added or selected in code, so dataGrid_SelectionChanged does not
        /// treat those changes as user choices.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Symbols already added in this pass, used to skip duplicates. It is cleared together with
        /// the grid rows.
        /// </summary>
        private readonly List<string> _epics = new List<string>();
        /// <summary>
        /// Caps the result rows. Reaching the cap stops the loop and adds a trailing "..." row.
        /// </summary>
        const int MaxResultRows = 100;
        #endregion

        #region Events

        public event SingleParamDelegate<InstrumentDefinitionClass> InstrumentChangedEvent;

        #endregion

        #region Constructor

        public PeriodPromptGrid()
        {
            if (Assembly.GetEntryAssembly() == null) 
                return;
            
            InitializeComponent();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return _instrument;
            }
            // With no entry assembly, the setter ignores the value entirely.
            set
            {
                if (Assembly.GetEntryAssembly() == null)
                    return;
                
                if (!IsHandleCreated)
                {
                    _cachedInstrument = value;
                }
                else if (_instrument != value)
                {
                    _instrument = value;
                    UpdateSearch();
                }
            }
        }

        #endregion

        #region Event Handlers

        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Placeholder rows have no Tag, so clicking them does nothing. The found instrument is
            // also stored in the control's Tag, and the event fires only when the lookup returned
            // one.
            string epic = dataGrid.Rows[e.RowIndex].Tag as string;
            if (!string.IsNullOrEmpty(epic))
            {
                InstrumentDefinitionClass instrument;
                InstrumentDefinitionService.Instance.GetInstrument(epic, out instrument);
                Tag = instrument;
                if (InstrumentChangedEvent != null && instrument != null)
                {
                    InstrumentChangedEvent(instrument);
                }
            }
        }

        private void dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyData == Keys.Return || e.KeyData == Keys.Tab) && dataGrid.SelectedRows.Count > 0)
            {
                // Raises the instrument that dataGrid_SelectionChanged last stored, and suppresses
                // the key so Return or Tab is not also handled as normal input.
                if (InstrumentChangedEvent != null)
                {
                    InstrumentChangedEvent(_instrument);
                }
                e.SuppressKeyPress = true;
            }
        }

        private void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_updating && dataGrid.SelectedRows.Count > 0)
            {
                string epic = dataGrid.SelectedRows[0].Tag as string;
                if (!string.IsNullOrEmpty(epic))
                {
                    InstrumentDefinitionClass instrument;

                    InstrumentDefinitionService.Instance.GetInstrument(epic, out instrument);
                    // Only updates the field; InstrumentChangedEvent waits for a click or key
                    // press.
                    _instrument = instrument;
                }
            }
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // By load time the handle exists, so a cached instrument assigned here goes through
            // the setter and triggers UpdateSearch.
            Instrument = Instrument ?? _cachedInstrument;
            BetInputIdentityCoordinator.Instance.AccountIdentifierChanged += InstanceOnAccountIdentifierChanged;
        }

        private void InstanceOnAccountIdentifierChanged(object obj, AccountIdentifierChangedEventArgs args)
        {
            // The identity event may arrive off the UI thread, so the method re-enters itself
            // through Invoke.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    InstanceOnAccountIdentifierChanged(obj, args);
                }));
            }
            else
            {
                // Reruns the last prefix search so the rows are filtered again for the new
                // account's type.
                var resultList=InstrumentDefinitionService.Instance.SearchForSymbolBegining(filter1);
                UpdateResults(resultList);
            }
        }

        private void UpdateSearch()
        {
            if (_instrument != null)
            {
                string[] symbolParts = _instrument.Symbol.Split('.');
                // Symbols with three parts or fewer leave the grid as it was. For example,
                // "A.B.C.D" gives the prefix "A.B.C", and "A.B.C" gives no search.
                if (symbolParts.Length > 3)
                {
                    filter1 = string.Format("{0}.{1}.{2}",
                                            symbolParts[0],
                                            symbolParts[1],
                                            symbolParts[2]);

                    IList<SymbolSearchResultElement> resultList=InstrumentDefinitionService.Instance.SearchForSymbolBegining(filter1);
                    UpdateResults(resultList);
                }
            }
            else
            {
                ClearGrid();
            }
        }

        private bool GridContainsEpic(string epic)
        {
            return _epics.Contains(epic);
        }

        private void ClearGrid()
        {
            dataGrid.Rows.Clear();
            _epics.Clear();
        }

        private int AddRowToGrid(string epic, string symbol, string period,string siteType)
        {
            _epics.Add(epic);
            return dataGrid.Rows.Add(symbol,
                                     PeriodFormatter.ParseAndFormatPeriod(period),siteType);
        }

        /// <summary>
        /// Prefix from the most recent UpdateSearch, reused when the account identity changes.
        /// </summary>
        private string filter1;

        private void UpdateResults(IEnumerable<SymbolSearchResultElement> coll)
        {
            if (coll == null)
                return;

            if (!IsHandleCreated)
                return;
            try
            {
                // The grid is cleared before the null-instrument check, so with no instrument the
                // grid ends up empty and the parent width is not changed.
                ClearGrid();
                if (_instrument != null)
                {
                    foreach (SymbolSearchResultElement element in coll)
                    {
                        if (GridContainsEpic(element.Symbol))
                        {
                            continue;
                        }

                        if (!element.IsOTC)
                        {
                            continue;
                        }
                        IAbstractIdentifier<IAccountDetails> accountIdentity = BetInputIdentityCoordinator.Instance.AccountIdentifier;

                        // Filters apply only once account details are loaded. Each flag that is
                        // true must be matched by the element, so an account with two flags keeps
                        // only elements having both.
                        if(accountIdentity !=  null && accountIdentity.IsLoaded && accountIdentity.Details != null)
                        {
                            if (accountIdentity.Details.IsBettingAccount)
                            {
                                if (!element.IsBetting)
                                    continue;
                            }

                            if (accountIdentity.Details.IsCFDAccount)
                            {
                                if (!element.IsCFD)
                                    continue;
                            }

                            if (accountIdentity.Details.IsPhysicalAccount)
                            {
                                if (!element.IsPhysical)
                                    continue;
                            }
                        }


                        string[] symbolParts = element.Symbol.Split('.');
                        // The fourth dot-separated symbol part fills Prompt, and the fifth
                        // '#'-separated description part is formatted as Period. Missing parts
                        // become empty strings.
                        string[] strategyDescriptionParts = element.StrategyDescription.Split('#');
                        
                        var siteType=element.SiteType;
                        // Removes every '+' from the site type; for example, "A+B+" becomes "AB".
                        while (siteType.Contains("+"))
                        {
                            int x = siteType.IndexOf("+");
                            siteType = siteType.Substring(0, x) + (x < siteType.Length - 1 ? siteType.Substring(x + 1) : string.Empty);
                        }

                        _updating = true;
                        int rowIndex = AddRowToGrid(element.Symbol,
                                                    symbolParts.Length > 3
                                                        ? symbolParts[3]
                                                        : string.Empty,
                                                    strategyDescriptionParts.Length > 4
                                                        ? strategyDescriptionParts[4]
                                                        : string.Empty,
                                                        siteType);
                        dataGrid.Rows[rowIndex].Tag = element.Symbol;
                        _updating = false;

                        if (dataGrid.Rows.Count >= MaxResultRows)
                        {
                            break;
                        }
                    }
                    // With no matching rows, a single placeholder row is added with a null Tag, so
                    // clicks and selection ignore it.
                    if (dataGrid.Rows.Count == 0)
                    {
                        _updating = true;
                        dataGrid.Rows.Add(string.Empty, @"No results found.",string.Empty);
                        dataGrid.Rows[0].Tag = null;
                        _updating = false;
                    }
                    else
                    {
                        // Rows are sorted by the Prompt column before the "..." row is added,
                        // which keeps that row last. At the cap the grid then holds 101 rows.
                        dataGrid.Sort(Prompt, ListSortDirection.Ascending);
                        _updating = true;
                        if (dataGrid.Rows.Count >= MaxResultRows)
                            dataGrid.Rows.Add(string.Empty, @"...",string.Empty);

                        // Reselects the row for the current instrument while _updating is true, so
                        // the selection handler does not fire for it.
                        foreach (DataGridViewRow row in dataGrid.Rows)
                        {
                            string epic = row.Tag as string;
                            if (!string.IsNullOrEmpty(epic)
                                && epic == _instrument.Symbol)
                            {
                                row.Selected = true;
                                break;
                            }
                        }
                        _updating = false;
                    }

                    int totalGridWidth = 0;
                    foreach (DataGridViewColumn col in dataGrid.Columns)
                    {
                        if (col.Visible)
                            totalGridWidth += col.Width;
                    }
                    // The parent is widened to fit the columns plus the scroll bar and 4 more. For
                    // example, visible columns of 20, 30 and 10 give 60 plus the scroll bar width
                    // plus 4.
                    totalGridWidth += SystemInformation.VerticalScrollBarWidth + 4;
                    Parent.Width = totalGridWidth;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error in PeriodPromptGrid::UpdateResults", ex);
            }
        }

        #endregion
    }
}
