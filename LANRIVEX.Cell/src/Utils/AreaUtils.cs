/*
 * Yields the area's positions lazily, one new CellPosition per cell, computed only while
 * enumerated; an area whose end lies before its start yields nothing, e.g. StartRow 5 with EndRow
 * 4.
 */
using System.Collections.Generic;
using LANRIVEX.Cell.Models;

namespace LANRIVEX.Cell.Utils
{
    /// <summary>
    /// 区域工具
    /// </summary>
    internal static class AreaUtils
    {
        /// <summary>
        /// 区域内的各格，按行从上到下、每行从左到右
        /// </summary>
        public static IEnumerable<CellPosition> Walk(CellArea area)
        {
            for (int row = area.StartRow; row <= area.EndRow; row++)
            {
                for (int col = area.StartCol; col <= area.EndCol; col++)
                {
                    yield return new CellPosition { Sheet = area.Sheet, Col = col, Row = row };
                }
            }
        }
    }
}
