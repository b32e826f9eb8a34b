/*
 * Keeps a balance view in step with the shared figure view-state facade. On construction, and
 * whenever the facade's active view changes, it clears the view and adds back every figure state
 * of that view, sorted by DisplayOrder and each with its current visibility. When one figure's
 * visibility changes in the active view, the facade's event leads it to update just that figure.
 * Clear and UpdateCheckState change visibility only on the state objects, and the view follows
 * through that same event chain. Event handlers, Clear and UpdateCheckState log their exceptions
 * instead of throwing them.
 */
using System;
using L2.CommonControls.AccountStreamingFigures.Facade;
using L2.GeneralFunctionLibrary.Logger;
using System.Collections.Generic;

namespace L2.CommonControls.AccountStreamingFigures.Balances
{
    internal class BalanceController : IDisposable
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null.
        /// </summary>
        private IBalanceView _balanceView;
        private readonly IStreamingFiguresViewStateFacade _streamingFiguresViewStateFacade;
        private readonly ILogger _logger;
        /// <summary>
        /// Needed because the facade hands figures back in dictionary enumeration order, which is
        /// not display order.
        /// </summary>
        private readonly IComparer<StreamingFigureViewState> _streamingFigureViewStateComparer;

        private bool _disposed;

        public BalanceController(IBalanceView balanceView, IStreamingFiguresViewStateFacade streamingFiguresViewStateFacade, ILogger logger)
        {
            if (balanceView == null) throw new ArgumentNullException("balanceView");
            if (streamingFiguresViewStateFacade == null) throw new ArgumentNullException("streamingFiguresViewStateFacade");
            if (logger == null) throw new ArgumentNullException("logger");

            _streamingFigureViewStateComparer = new StreamingFigureViewStateComparer();
            _balanceView = balanceView;
            _logger = logger;
            _streamingFiguresViewStateFacade = streamingFiguresViewStateFacade;
            // These handlers stay attached until Dispose is called; the finalizer path does not
            // remove them.
            _streamingFiguresViewStateFacade.ActiveViewChanged += StreamingFiguresViewStateFacadeOnActiveViewChanged;
            _streamingFiguresViewStateFacade.StreamingFigureVisibleChanged += StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged;
            // Fills the view for whichever view type is active at construction time.
            List<StreamingFigureViewState> streamingFigureViewStates = _streamingFiguresViewStateFacade.GetStreamingFigureViewStates(_streamingFiguresViewStateFacade.ActiveView);
            UpdateStreamingFigureView(streamingFigureViewStates);
        }

        void StreamingFiguresViewStateFacadeOnActiveViewChanged(object sender, ActiveViewChangedEventArgs args)
        {
            try
            {
                // Uses the view type from the event args; the facade assigns ActiveView before
                // raising the event, so the two agree.
                List<StreamingFigureViewState> streamingFigureViewStates = _streamingFiguresViewStateFacade.GetStreamingFigureViewStates(args.StreamingFigureViewType);
                UpdateStreamingFigureView(streamingFigureViewStates);
            }
            catch(Exception ex)
            {
                // Logging instead of rethrowing keeps a view failure from escaping back into the
                // facade's ActiveView setter.
                _logger.Error(ex);
            }
        }

        private void UpdateStreamingFigureView(List<StreamingFigureViewState> streamingFigureViewStates)
        {
            try
            {
                // Clears first, so that switching view types leaves none of the previous view's
                // figures; the list is rebuilt, not diffed.
                _balanceView.ClearStreamingFigures();
                // Sorts in place. The list is a fresh copy from GetStreamingFigureViewStates, so
                // the facade's stored order is untouched. For the default view this gives Funds
                // (0), Margin (1), Equity (2) … Collateral (7).
                streamingFigureViewStates.Sort(_streamingFigureViewStateComparer);
                foreach (StreamingFigureViewState streamingFigureViewState in streamingFigureViewStates)
                {
                    // Every figure is added, hidden ones included, with its current visibility
                    // passed alongside.
                    _balanceView.AddStreamingFigure(streamingFigureViewState, streamingFigureViewState.IsVisible);
                }
            }
            catch(Exception ex)
            {
                _logger.Error(ex);
            }
        }
        
        private void StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged(object sender, StreamingFigureVisibleChangedEventArgs args)
        {
            try
            {
                // The facade raises this only for the active view; an unknown name returns null,
                // which is passed on to the view as is.
                StreamingFigureViewState streamingFigureViewState = _streamingFiguresViewStateFacade.GetStreamingFigureViewState(args.StreamingFigureViewType, args.StreamingFigureName);
                // Uses the flag carried by the event rather than reading the state again.
                _balanceView.UpdateStreamingFigure(streamingFigureViewState, args.IsVisible);
            }
            catch (Exception ex)
            {
                // Without this catch, an exception would travel back up through the IsVisible
                // setter that started the change.
                _logger.Error(ex);
            }
        }

        public void Clear()
        {
            try
            {
                if (_streamingFiguresViewStateFacade == null)
                {
                    throw new InvalidOperationException("Streaming Figures View State Facade can't be null");
                }
                // Hides every figure of the active view. Each real change raises the state's
                // event, which the facade forwards, so the view updates figure by figure through
                // the visibility handler. Figures that are already hidden raise nothing.
                StreamingFigureViewType streamingFigureViewType = _streamingFiguresViewStateFacade.ActiveView;
                List<StreamingFigureViewState> streamingFigureViewStates = _streamingFiguresViewStateFacade.GetStreamingFigureViewStates(streamingFigureViewType);
                foreach (StreamingFigureViewState streamingFigureViewState in streamingFigureViewStates)
                {
                    streamingFigureViewState.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        public void UpdateCheckState(StreamingFigureViewState streamingFigureViewState, bool isChecked)
        {
            try
            {
                if (streamingFigureViewState == null)
                {
                    throw new ArgumentNullException("streamingFigureViewState");
                }
                // This raises the visibility chain only when the value actually changes; a null
                // argument is logged, not thrown to the caller.
                streamingFigureViewState.IsVisible = isChecked;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #region IDisposable Implementation

        ~BalanceController()
        {
            // Finalizer path: only the view reference is dropped, and the facade events stay
            // subscribed.
            Dispose(false);
        }
                
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposeManaged)
        {
            // Repeated calls do nothing.
            if (_disposed) return;
            if (disposeManaged)
            {
                if (_streamingFiguresViewStateFacade != null)
                {
                    _streamingFiguresViewStateFacade.ActiveViewChanged -= StreamingFiguresViewStateFacadeOnActiveViewChanged;
                    _streamingFiguresViewStateFacade.StreamingFigureVisibleChanged -= StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged;
                }
            }
            _balanceView = null;
            _disposed = true;
        }

        #endregion
    }
}
