/*
 * Makes the check boxes in one grid row act as a single choice: when a check cell changes, each
 * other checked check-box cell in that row of the current sheet is cleared.
 */
using AxCELL50Lib;
using System.Windows.Forms;

namespace LANRIVEX.Cell
{
    public class CellHandlers
    {
        private AxCell _cell;

        public CellHandlers(AxCELL50Lib.AxCell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// Runs whatever the changed cell's new state is, and never touches the changed column
        /// itself.
        /// </summary>
        public void Cell_CheckCellChanged_CheckOneInRow(object sender, AxCELL50Lib._DCell2000Events_CheckCellChangedEvent e)
        {
            //單選方法
            int Sheet = _cell.GetCurSheet();
            int rowitem = e.row; 

            int cols = _cell.GetCols(Sheet);
            for (int j = 0; j < cols; j++)
            {                
                if (e.col != j && CellUtils.GetCellType(_cell, j, rowitem, Sheet) == LANRIVEX.Cell.Models.CellType.CheckBox)
                {
                    // Only boxes that are checked get written, so cells already clear are left
                    // alone.
                    if (CellUtils.GetCheckStatus(_cell, j, e.row, Sheet))
                    {
                        CellUtils.SetCheckStatus(_cell, j, rowitem, Sheet, false);
                    }
                }
            }
        }
    }
}
