/*
 * Immutable payload the manager raises for each figure name read from storage or from its built-in
 * fallback: the view type, the figure key and the visibility to apply. The facade uses the view
 * type and name to find the matching state.
 */
using System;

namespace L2.CommonControls.AccountStreamingFigures.Manager
{
    public class StreamingFigureLoadedEventArgs : EventArgs
    {
        private readonly Facade.StreamingFigureViewType _streamingFigureViewType;
        private readonly string _streamingFigureName;
        private readonly bool _isVisible;

        public StreamingFigureLoadedEventArgs(Facade.StreamingFigureViewType streamingFigureViewType, string streamingFigureName, bool isVisible)
        {
            _streamingFigureViewType = streamingFigureViewType;
            _streamingFigureName = streamingFigureName;
            _isVisible = isVisible;
        }

        public Facade.StreamingFigureViewType StreamingFigureViewType
        {
            get { return _streamingFigureViewType; }
        }

        public string StreamingFigureName
        {
            get { return _streamingFigureName; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
        }
    }
}
