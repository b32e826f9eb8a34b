/*
 * A column policy for a positions DataTable: one method adds the columns, the other builds a row
 * from string elements using a ScaleFactorService.
 */
using System.Collections.Generic;
using System.Data;
using L2.Business;
using L2.Business.ScaleFactor;

namespace L2.CommonControls.MiniPositions
{
    public interface IMiniPositionsColsPolicy
    {
        void AddColumns(DataTable positionsDataTable);

        void CreateTableRow(DataTable positionsDataTable, Dictionary<string, string> tableElements,
                            ScaleFactorService scaleFactorService);
    }
}
