/*
 * Holds one figure's fixed display data (view type, key name, display text, order and tooltip) and
 * its changeable visibility flag. Setting IsVisible to a new value raises
 * StreamingFigureVisibleChanged with the view type, the name and the new value. The facade
 * subscribes to every state it creates and forwards those changes for the active view, which is
 * how visibility edits reach the display.
 */
using System;

namespace L2.CommonControls.AccountStreamingFigures.Facade
{
    public class StreamingFigureViewState
    {
        private bool _isVisible;
        private readonly StreamingFigureViewType _streamingFigureViewType;
        private readonly string _streamingFigureName;
        private readonly string _displayName;
        private readonly int _displayOrder;
        private readonly string _toolTip;

        public event EventHandler<StreamingFigureVisibleChangedEventArgs> StreamingFigureVisibleChanged;
        private void OnStreamingFigureVisibleChanged(StreamingFigureVisibleChangedEventArgs e)
        {
            // Copies the delegate before the null check, so a handler removed between the check
            // and the call cannot cause a null invocation.
            EventHandler<StreamingFigureVisibleChangedEventArgs> handler = StreamingFigureVisibleChanged;
            if (handler != null) handler(this, e);
        }

        public StreamingFigureViewState(StreamingFigureViewType streamingFigureStreamingFigureViewType, string streamingFigureName, string displayName, int displayOrder, string toolTip)
        {
            _streamingFigureViewType = streamingFigureStreamingFigureViewType;
            _streamingFigureName = streamingFigureName;
            _displayName = displayName;
            _displayOrder = displayOrder;
            _toolTip = toolTip;
        }

        public StreamingFigureViewType StreamingFigureViewType
        {
            get { return _streamingFigureViewType; }
        }

        public string StreamingFigureName
        {
            get { return _streamingFigureName; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }
        
        public int DisplayOrder
        {
            get { return _displayOrder; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Equal values return early, so setting the same value again raises no event;
                // repeated loads or clears therefore produce no redundant updates.
                if(_isVisible == value)
                    return;

                _isVisible = value;

                OnStreamingFigureVisibleChanged(new StreamingFigureVisibleChangedEventArgs(_streamingFigureViewType, _streamingFigureName, _isVisible));
            }
        }
    }
}
