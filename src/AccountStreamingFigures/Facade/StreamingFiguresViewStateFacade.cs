/*
 * Owns one shared set of figure view states, grouped by view type and keyed by figure name, and
 * tracks which view type is active. Saved visibility arrives from the manager as
 * StreamingFigureLoaded events and is applied to the matching states. Each state's own change
 * event then comes back here and is raised again as StreamingFigureVisibleChanged, but only for
 * the active view. Setting ActiveView raises ActiveViewChanged, and SaveStreamingFigures hands the
 * current states of both view types to the manager. The instance is created lazily through
 * Instance.
 */
using System.Collections.Generic;
using L2.CommonControls.AccountStreamingFigures.Manager;
using System;
using L2.GeneralFunctionLibrary.StreamingFigures;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.AccountStreamingFigures.Facade
{
    public class StreamingFiguresViewStateFacade : IStreamingFiguresViewStateFacade
    {
        /// <summary>
        /// Guards creation of the shared instance; it is static so every caller locks the same
        /// object.
        /// </summary>
        private static readonly object InstanceLock = new object();
        private readonly IStreamingFiguresManager _streamingFiguresManager;

        private readonly ResourcesAdapter _resourcesAdapter;

        /// <summary>
        /// The outer key is the view type and the inner key the figure name. Names must match the
        /// ones the manager loads and saves, because loading looks figures up by name.
        /// </summary>
        private readonly Dictionary<StreamingFigureViewType, Dictionary<string, StreamingFigureViewState>> _streamingFigureViewStates;
        private StreamingFigureViewType _activeView;

        /// <summary>
        /// Volatile, so a thread that sees a non-null reference outside the lock also sees a fully
        /// constructed object.
        /// </summary>
        private static volatile IStreamingFiguresViewStateFacade _instance;

        public event EventHandler<ActiveViewChangedEventArgs> ActiveViewChanged;
        private void OnActiveViewChanged(ActiveViewChangedEventArgs e)
        {
            EventHandler<ActiveViewChangedEventArgs> handler = ActiveViewChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<StreamingFigureVisibleChangedEventArgs> StreamingFigureVisibleChanged;
        private void OnStreamingFigureVisibleChanged(StreamingFigureVisibleChangedEventArgs e)
        {
            EventHandler<StreamingFigureVisibleChangedEventArgs> handler = StreamingFigureVisibleChanged;
            if (handler != null) handler(this, e);
        }
    

        private StreamingFiguresViewStateFacade(IStreamingFiguresManager streamingFiguresManager, ResourcesAdapter resourcesAdapter)
        {
            _streamingFiguresManager = streamingFiguresManager;
            _resourcesAdapter = resourcesAdapter;
            // Starts on the default view; nothing is raised here because no handler can be
            // attached yet.
            _activeView = StreamingFigureViewType.DefaultView;
            _streamingFigureViewStates = new Dictionary<StreamingFigureViewType, Dictionary<string, StreamingFigureViewState>>();

            //default - Funds Added
            Dictionary<string, StreamingFigureViewState> DefaultViewDefaultView = new Dictionary<string, StreamingFigureViewState>();
            // The order numbers given here decide on-screen order after sorting (0 to 7 for Funds
            // through Collateral). Each dictionary key and the name passed to its state must be
            // the same string.
            DefaultViewDefaultView.Add("Funds", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Funds", _resourcesAdapter.Funds, 0, _resourcesAdapter.FundsTooltip));
            DefaultViewDefaultView.Add("Margin", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Margin", _resourcesAdapter.Deposit, 1, _resourcesAdapter.DepositTooltip));
            DefaultViewDefaultView.Add("Equity", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Equity", _resourcesAdapter.Equity, 2, _resourcesAdapter.EquityTooltip));
            DefaultViewDefaultView.Add("Profit/Loss", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Profit/Loss", _resourcesAdapter.ProfitLoss, 3, _resourcesAdapter.ProfitLossTooltip));
            DefaultViewDefaultView.Add("Equity Used", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Equity Used", _resourcesAdapter.EquityUsed, 4, _resourcesAdapter.EquityUsedTooltip));
            DefaultViewDefaultView.Add("Available to Withdraw", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Available to Withdraw", _resourcesAdapter.AvailableToWithdraw, 5, _resourcesAdapter.AvailableToWithdrawTooltip));
            DefaultViewDefaultView.Add("Available to Deal", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Available to Deal", _resourcesAdapter.AvailableToDeal, 6, _resourcesAdapter.AvailableToDealTooltip));
            DefaultViewDefaultView.Add("Collateral", new StreamingFigureViewState(StreamingFigureViewType.DefaultView, "Collateral", _resourcesAdapter.Collateral, 7, _resourcesAdapter.CollateralTooltip));
            // Subscribing to every state funnels all visibility changes through one handler, which
            // filters them by active view.
            foreach (StreamingFigureViewState streamingFigureViewState in DefaultViewDefaultView.Values)
            {
                streamingFigureViewState.StreamingFigureVisibleChanged += StreamingFigureViewStateOnStreamingFigureVisibleChanged;
            }
            _streamingFigureViewStates.Add(StreamingFigureViewType.DefaultView, DefaultViewDefaultView);

            Dictionary<string, StreamingFigureViewState> PhysicalViewDefaultView = new Dictionary<string, StreamingFigureViewState>();
            PhysicalViewDefaultView.Add("Total Account Value", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Total Account Value", _resourcesAdapter.TotalAccountValue, 0, _resourcesAdapter.TotalAccountValueTooltip));
            // In the physical view the "Funds" key shows the cash balance text and tooltip; it is
            // the same key the manager's physical fallback uses.
            PhysicalViewDefaultView.Add("Funds", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Funds", _resourcesAdapter.CashBalance, 1, _resourcesAdapter.CashBalanceToolTip));
            PhysicalViewDefaultView.Add("Value Of Holdings", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Value Of Holdings", _resourcesAdapter.ValueOfHoldings, 2, _resourcesAdapter.ValueOfHoldingsTooltip));
            PhysicalViewDefaultView.Add("Available to Deal", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Available to Deal", _resourcesAdapter.AvailableToDeal, 3, _resourcesAdapter.AvailableToDealTooltip));
            PhysicalViewDefaultView.Add("Available to Withdraw", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Available to Withdraw", _resourcesAdapter.AvailableToWithdraw, 4, _resourcesAdapter.AvailableToWithdrawTooltip));
            PhysicalViewDefaultView.Add("Profit/Loss", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Profit/Loss", _resourcesAdapter.ProfitLoss, 5, _resourcesAdapter.ProfitLossTooltip));
            PhysicalViewDefaultView.Add("Unsettled Debit", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Unsettled Debit", _resourcesAdapter.UnsettledDebit, 6, _resourcesAdapter.UnsettledDebitTooltip));
            PhysicalViewDefaultView.Add("Unsettled Credit", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Unsettled Credit", _resourcesAdapter.UnsettledCredit, 7, _resourcesAdapter.UnsettledCreditTooltip));
            PhysicalViewDefaultView.Add("Collateral", new StreamingFigureViewState(StreamingFigureViewType.PhysicalView, "Collateral", _resourcesAdapter.Collateral, 8, _resourcesAdapter.CollateralTooltip));
            foreach (StreamingFigureViewState streamingFigureViewState in PhysicalViewDefaultView.Values)
            {
                streamingFigureViewState.StreamingFigureVisibleChanged += StreamingFigureViewStateOnStreamingFigureVisibleChanged;
            }
            _streamingFigureViewStates.Add(StreamingFigureViewType.PhysicalView, PhysicalViewDefaultView);


            // Load results reach these states only after LoadStreamingFigures is called on the
            // manager.
            _streamingFiguresManager.StreamingFigureLoaded += StreamingFiguresManagerOnStreamingFigureLoaded;

        }

        private void StreamingFigureViewStateOnStreamingFigureVisibleChanged(object sender, StreamingFigureVisibleChangedEventArgs args)
        {
            StreamingFigureViewType streamingFigureViewType = args.StreamingFigureViewType;
            string streamingFigureName = args.StreamingFigureName;
            bool isVisible = args.IsVisible;
            // Changes in an inactive view only update the state. For example, loading physical
            // figures while the default view is active raises nothing for them; a listener that
            // re-reads the list when that view becomes active picks them up.
            if (_activeView == args.StreamingFigureViewType)
            {
                OnStreamingFigureVisibleChanged(new StreamingFigureVisibleChangedEventArgs(streamingFigureViewType, streamingFigureName, isVisible));
            }
        }

        private void StreamingFiguresManagerOnStreamingFigureLoaded(object sender, StreamingFigureLoadedEventArgs args)
        {
            StreamingFigureViewType streamingFigureViewType = args.StreamingFigureViewType;
            string streamingFigureName = args.StreamingFigureName;
            bool isVisible = args.IsVisible;
            // Unknown view types or names, such as a saved name with no matching state, are
            // ignored instead of throwing.
            if (_streamingFigureViewStates.ContainsKey(streamingFigureViewType) &&
                _streamingFigureViewStates[streamingFigureViewType].ContainsKey(streamingFigureName))
            {
                // Setting IsVisible here re-enters
                // StreamingFigureViewStateOnStreamingFigureVisibleChanged through the state's
                // event; a value equal to the current one raises nothing.
                _streamingFigureViewStates[streamingFigureViewType][streamingFigureName].IsVisible = isVisible;
            }
        }

        public static IStreamingFiguresViewStateFacade Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from building two
                // facades.
                if (_instance == null)
                {
                    lock (InstanceLock)
                    {
                        if (_instance == null)
                        {
                            // This path builds its own manager, repository and resources; callers
                            // cannot supply others here.
                            _instance = new StreamingFiguresViewStateFacade(
                                new StreamingFiguresManager(StreamingFiguresRepository.Instance, new Logger(typeof(StreamingFiguresManager))), new ResourcesAdapter());
                        }
                    }
                }
                return _instance;
            }
        }

        public StreamingFigureViewType ActiveView
        {
            get { return _activeView; }
            set 
            {
                // Raised on every set, even when the value is unchanged, so listeners rebuild
                // their display each time.
                _activeView = value; 
                OnActiveViewChanged(new ActiveViewChangedEventArgs(_activeView));
            }
        }

        public StreamingFigureViewState GetStreamingFigureViewState(StreamingFigureViewType streamingFigureViewType, string streamingFigureName)
        {
            // Returns null instead of throwing for an unknown view type or name.
            if (!_streamingFigureViewStates.ContainsKey(streamingFigureViewType))
                return null;

            Dictionary<string, StreamingFigureViewState> streamingFigureViewStates = _streamingFigureViewStates[streamingFigureViewType];
            return streamingFigureViewStates.ContainsKey(streamingFigureName) 
                ? streamingFigureViewStates[streamingFigureName]
                : null;
        }

        public List<StreamingFigureViewState> GetStreamingFigureViewStates(StreamingFigureViewType streamingFigureViewType)
        {
            // Returns a new list on each call, so callers may sort or change it without reordering
            // the stored dictionary; the state objects in it are the shared ones, not copies.
            List<StreamingFigureViewState> result = new List<StreamingFigureViewState>();

            // An unknown view type gives an empty list, not null.
            if (!_streamingFigureViewStates.ContainsKey(streamingFigureViewType))
                return result;

            Dictionary<string, StreamingFigureViewState> streamingFigureViewStates = _streamingFigureViewStates[streamingFigureViewType];
            foreach (StreamingFigureViewState streamingFigureViewState in streamingFigureViewStates.Values)
            {
                result.Add(streamingFigureViewState);
            }
            return result;
        }

        public void LoadStreamingFigures()
        {
            // Results come back as StreamingFigureLoaded events handled above, not as a return
            // value.
            _streamingFiguresManager.LoadStreamingFigures();
        }

        public void SaveStreamingFigures()
        {
            // Both view types are written on every call; the manager keeps only the visible names.
            _streamingFiguresManager.SaveStreamingFigures(StreamingFigureViewType.DefaultView, GetStreamingFigureViewStates(StreamingFigureViewType.DefaultView));
            _streamingFiguresManager.SaveStreamingFigures(StreamingFigureViewType.PhysicalView, GetStreamingFigureViewStates(StreamingFigureViewType.PhysicalView));
        }
        
    }
}
