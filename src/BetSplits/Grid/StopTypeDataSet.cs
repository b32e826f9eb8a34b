using System.Data;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>Typed data set of the stop types a split may take: the text shown (Display) and the code kept (Value).</summary>
    public class StopTypeDataSet : DataSet
    {
        public class StopTypeDataTable : DataTable
        {
            public StopTypeDataTable()
                : base("StopType")
            {
                DisplayColumn = Columns.Add("Display", typeof(string));
                ValueColumn = Columns.Add("Value", typeof(string));
            }

            public DataColumn DisplayColumn { get; private set; }
            public DataColumn ValueColumn { get; private set; }

            public void AddStopTypeRow(string display, string value)
            {
                Rows.Add(display, value);
            }
        }
    }
}
