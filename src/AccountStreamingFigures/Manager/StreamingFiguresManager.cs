/*
 * Moves figure visibility between the repository and the facade as lists of figure names. Loading
 * reads the saved name lists for the default and physical views and raises StreamingFigureLoaded
 * once per name with visibility true. An empty saved list is replaced by a fixed fallback set.
 * Saving turns one view's states into the list of its visible names and writes that list to the
 * view's own repository slot. Failures in either direction are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.StreamingFigures;
using L2.CommonControls.AccountStreamingFigures.Facade;

namespace L2.CommonControls.AccountStreamingFigures.Manager
{
    internal class StreamingFiguresManager : IStreamingFiguresManager
    {
        private readonly IStreamingFiguresRepository _streamingFiguresRepository;
        private readonly ILogger _logger;

        public event EventHandler<StreamingFigureLoadedEventArgs> StreamingFigureLoaded;
        private void OnStreamingFigureLoaded(StreamingFigureLoadedEventArgs e)
        {
            EventHandler<StreamingFigureLoadedEventArgs> handler = StreamingFigureLoaded;
            if (handler != null) handler(this, e);
        }

        internal StreamingFiguresManager(IStreamingFiguresRepository streamingFiguresRepository, ILogger logger)
        {
            _streamingFiguresRepository = streamingFiguresRepository;
            _logger = logger;
        }

        public void LoadStreamingFigures()
        {
            try
            {
                List<string> defaultStreamingFigures = _streamingFiguresRepository.GetDefautStreamingFigures();
                // Only names are stored, and each name raised makes that figure visible; figures
                // that are not named keep their current state and are not hidden.
                if(defaultStreamingFigures.Count > 0)
                {
                    foreach(var name in defaultStreamingFigures)
                    {
                        OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.DefaultView, name, true));
                    }
                }
                else
                {
                    // Fallback for an empty saved list, so an empty list never means "show
                    // nothing" after a load.
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.DefaultView, "Funds", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.DefaultView, "Margin", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.DefaultView, "Equity", true));
                }

                // An exception in the default-view part skips the physical view as well, because
                // both share one try block.
                List<string> physicalStreamingFigures = _streamingFiguresRepository.GetPhysicalStreamingFigures();
                if(physicalStreamingFigures.Count > 0)
                {
                    foreach(var name in physicalStreamingFigures)
                    {
                        OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, name, true));
                    }
                }
                else
                {
                    // The physical fallback shows five figures; "Funds" here is the physical
                    // view's own key.
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, "Total Account Value", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, "Funds", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, "Value Of Holdings", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, "Available to Deal", true));
                    OnStreamingFigureLoaded(new StreamingFigureLoadedEventArgs(StreamingFigureViewType.PhysicalView, "Profit/Loss", true));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        public void SaveStreamingFigures(StreamingFigureViewType streamingFigureViewType, IEnumerable<StreamingFigureViewState> streamingFigureViewStates)
        {
            try
            {
                // A view with no visible figures saves an empty list, which the next load replaces
                // with the fallback set.
                List<string> StreamingFigureNames = GetStreamingFigureNames(streamingFigureViewStates);
                // Any other view type writes nothing.
                if(streamingFigureViewType == StreamingFigureViewType.DefaultView)
                {
                    _streamingFiguresRepository.SaveDefaultStreamingFigures(StreamingFigureNames);
                }
                else if (streamingFigureViewType == StreamingFigureViewType.PhysicalView)
                {
                    _streamingFiguresRepository.SavePhysicalStreamingFigures(StreamingFigureNames);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private static List<string> GetStreamingFigureNames(IEnumerable<StreamingFigureViewState> streamingFigureViewStates)
        {
            List<string> streamingFigures = new List<string>();
            foreach (StreamingFigureViewState streamingFigureViewState in streamingFigureViewStates)
            {
                // Hidden figures are skipped. For Funds (visible), Margin (hidden) and Equity
                // (visible) the result is [Funds, Equity], in enumeration order.
                if (streamingFigureViewState.IsVisible)
                {
                    // A duplicate name is kept once, at the position where it first appeared.
                    if (!streamingFigures.Contains(streamingFigureViewState.StreamingFigureName))
                    {
                        streamingFigures.Add(streamingFigureViewState.StreamingFigureName);
                    }
                }
            }
            return streamingFigures;
        }
    }
}
