/*
 * Immutable record of one visibility change: the view type, the figure key and the new flag. The
 * facade receives it from a state and raises a new copy only when that view type is active.
 */
using System;

namespace L2.CommonControls.AccountStreamingFigures.Facade
{
    public class StreamingFigureVisibleChangedEventArgs : EventArgs
    {
        private readonly StreamingFigureViewType _streamingFigureViewType;  
        private readonly string _streamingFigureName;
        private readonly bool _isVisible;

        public StreamingFigureVisibleChangedEventArgs(StreamingFigureViewType streamingFigureViewType, string streamingFigureName, bool isVisible)
        {
            _streamingFigureViewType = streamingFigureViewType;
            _streamingFigureName = streamingFigureName;
            _isVisible = isVisible;
        }

        public StreamingFigureViewType StreamingFigureViewType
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
