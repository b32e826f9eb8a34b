/*
 * Declares a facade over per-view display state for streaming figures. One of two view types is
 * active at a time, and state is looked up per view and figure name. Load and Save bracket
 * persistence, and events report changes to the active view or to a figure's visibility.
 */
using System;
using System.Collections.Generic;

namespace L2.CommonControls.AccountStreamingFigures.Facade
{
    public interface IStreamingFiguresViewStateFacade
    {
        event EventHandler<ActiveViewChangedEventArgs> ActiveViewChanged;
        event EventHandler<StreamingFigureVisibleChangedEventArgs> StreamingFigureVisibleChanged;

        StreamingFigureViewType ActiveView { get; set; }

        StreamingFigureViewState GetStreamingFigureViewState(StreamingFigureViewType streamingFigureViewType, string streamingFigureName);

        List<StreamingFigureViewState> GetStreamingFigureViewStates(StreamingFigureViewType streamingFigureViewType);

        void LoadStreamingFigures();

        void SaveStreamingFigures();
    }

    /// <summary>
    /// Two views are defined, and both lookup methods take one of them to pick which set of figure
    /// states to read.
    /// </summary>
    public enum StreamingFigureViewType
    {
        DefaultView,
        PhysicalView
    }
}
