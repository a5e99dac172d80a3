/*
 * Bundles the spreadsheet control with a sheet, column and row for one formula run;
 * CheckIsCurrentCell compares a position against the control's current cell.
 */
using AxCELL50Lib;

namespace BraroRia.Formulas
{
	public class ExecuteParameter
	{
		public AxCell Cell
		{
			get;
			set;
		}

		public int Sheet
		{
			get;
			set;
		}

		public int Col
		{
			get;
			set;
		}

		public int Row
		{
			get;
			set;
		}

		public bool CheckIsCurrentCell(int sheet, int col, int row)
		{
			return Cell.GetCurSheet() == sheet &&
				Cell.GetCurrentCol() == col &&
				Cell.GetCurrentRow() == row;
		}
	}
}
