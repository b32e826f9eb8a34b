/*
 * Internal contract for loading and saving streaming-figure states. Loaded figures arrive through
 * the StreamingFigureLoaded event rather than as a return value, and each save covers one view
 * type with its states.
 */
using L2.CommonControls.AccountStreamingFigures.Facade;
using System;
using System.Collections.Generic;

namespace L2.CommonControls.AccountStreamingFigures.Manager
{
    internal interface IStreamingFiguresManager
    {
        event EventHandler<StreamingFigureLoadedEventArgs> StreamingFigureLoaded;

        void LoadStreamingFigures();

        void SaveStreamingFigures(StreamingFigureViewType streamingFigureViewType, IEnumerable<StreamingFigureViewState> streamingFigureViewStates);
    }
}
