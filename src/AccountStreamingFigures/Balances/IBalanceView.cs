/*
 * Contract for a view that holds a set of streaming figures. It takes a view state plus a checked
 * flag on add and update, and only the view state on removal.
 */
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.AccountStreamingFigures.Facade;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace L2.CommonControls.AccountStreamingFigures.Balances
{
    public interface IBalanceView
    {
        void AddStreamingFigure(StreamingFigureViewState streamingFigureViewState,bool isChecked);
        void UpdateStreamingFigure(StreamingFigureViewState streamingFigureViewState,bool isChecked);
        void RemoveStreamingFigure(StreamingFigureViewState streamingFigureViewState);
        void ClearStreamingFigures();

    }
    
}
