/*
 * Orders figure states by ascending DisplayOrder and places null entries first; equal orders
 * compare as 0, and List.Sort does not keep their original order.
 */
using System;
using System.Collections.Generic;
using L2.CommonControls.AccountStreamingFigures.Facade;

namespace L2.CommonControls.AccountStreamingFigures
{
    class StreamingFigureViewStateComparer : IComparer<StreamingFigureViewState>
    {
        public int Compare(StreamingFigureViewState leftViewState, StreamingFigureViewState rightViewState)
        {
            if (leftViewState == null && rightViewState == null) return 0;
            if (leftViewState == null) return -1;
            if (rightViewState == null) return 1;
            return leftViewState.DisplayOrder.CompareTo(rightViewState.DisplayOrder);
        }
    }
}
