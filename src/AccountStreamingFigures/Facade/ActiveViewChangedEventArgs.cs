/*
 * Carries the view type that became active when the facade's ActiveView is set; handlers use it to
 * fetch that view's figure states.
 */
using System;

namespace L2.CommonControls.AccountStreamingFigures.Facade
{
    public class ActiveViewChangedEventArgs : EventArgs
    {
        StreamingFigureViewType _streamingFigureViewType;

        public ActiveViewChangedEventArgs(StreamingFigureViewType streamingFigureViewType)
        {
            _streamingFigureViewType = streamingFigureViewType;
        }

        public StreamingFigureViewType StreamingFigureViewType
        {
            get { return _streamingFigureViewType; }
            set { _streamingFigureViewType = value; }
        }

    }
}
