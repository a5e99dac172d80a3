/*
 * Parses the small text forms used by formula links: a type with parameters, a sheet and cell
 * position, and a multiple with a minimum. It also reads the numbers in a cell rectangle across
 * all sheets of an AxCell. Each Split method first sets its outs to defaults and returns false
 * when the text does not fit, so the outs are meaningful only after a true result.
 */
using AxCELL50Lib;
using LANRIVEX.Cell;
using System;
using System.Collections.Generic;
using System.Linq;
using LANRIVEX.Common.Utils;

namespace BraroRia.Utils
{
    /// <summary>
    /// 公式链接相关操作
    /// </summary>
    class FormulaUtils
    {
        /// <summary>
        /// 分割类型和参数
        /// </summary>
        /// <param name="text">{类型;参数1;参数2}</param>
        /// <param name="type"></param>
        /// <param name="parameters"></param>
        /// <returns>成功或者失败</returns>
        public static bool SplitTypeAndParameters(string text, out string type, out string[] parameters)
        {
            type = null;
            parameters = null;
            if (string.IsNullOrEmpty(text))
                return false;
            // The type is the text before the first '{'. The parameters are the text between that
            // brace and the last '}', split on ';'. For "sum{0&(1,2);3}" the type is "sum" and the
            // parameters are "0&(1,2)" and "3".
            var startIndex = text.IndexOf('{');
            if (startIndex == -1)
                return false;
            var endIndex = text.LastIndexOf('}');
            if (endIndex == -1)
                return false;
            if (startIndex >= endIndex)
                return false;
            type = text.CutByIndex(0, startIndex - 1);
            // If the cut gives null, the split runs on an empty string and yields one empty
            // parameter. Parameters are already set when an empty type makes the method return
            // false.
            parameters = (text.CutByIndex(startIndex + 1, endIndex - 1) ?? string.Empty).Split(";".ToCharArray());
            if (string.IsNullOrEmpty(type))
                return false;
            return true;
        }

        /// <summary>
        /// 分割表格位置
        /// </summary>
        /// <param name="text">0&(0,0)</param>
        /// <param name="sheet"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns>成功或者失败</returns>
        public static bool SplitPosition(string text, out int sheet, out int col, out int row)
        {
            sheet = 0;
            col = 0;
            row = 0;
            if (string.IsNullOrEmpty(text))
                return false;
            // Takes the first '&', '(', ',' and ')' without checking their order; "0&(1,2)" gives
            // sheet 0, col 1 and row 2.
            var ampersandIndex = text.IndexOf('&');
            var leftBracketIndex = text.IndexOf('(');
            var commaIndex = text.IndexOf(',');
            var rightBracketIndex = text.IndexOf(')');
            if (ampersandIndex == -1 || leftBracketIndex == -1 || commaIndex == -1 || rightBracketIndex == -1)
                return false;
            if (!int.TryParse(text.CutByIndex(0, ampersandIndex - 1), out sheet))
                return false;
            if (!int.TryParse(text.CutByIndex(leftBracketIndex + 1, commaIndex - 1), out col))
                return false;
            if (!int.TryParse(text.CutByIndex(commaIndex + 1, rightBracketIndex - 1), out row))
                return false;
            return true;
        }

        /// <summary>
        /// 分割倍数和最小值的公式
        /// </summary>
        /// <param name="text">8.00<0.5</param>
        /// <param name="multiple"></param>
        /// <param name="minValue"></param>
        /// <returns>成功或者失败</returns>
        public static bool SplitMultipleAndMinValue(string text, out double multiple, out double minValue)
        {
            multiple = 0;
            minValue = 0;
            if (string.IsNullOrEmpty(text))
                return false;
            // Exactly one '<' is accepted: "8.00<0.5" gives multiple 8 and minValue 0.5, while
            // "8<0.5<1" fails.
            var texts = text.Split("<".ToCharArray());
            if (texts == null || texts.Length != 2)
                return false;
            if (!double.TryParse(texts[0], out multiple))
                return false;
            if (!double.TryParse(texts[1], out minValue))
                return false;
            return true;
        }
        
        /// <summary>
        /// 获取某个范围内的数据(去空)
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        public static double[] GetCellNumberList(AxCell cell, int startCol, int startRow, int endCol, int endRow)
        {
            var values = new List<double>();
            var sheetCount = cell.GetTotalSheets();
            // The same rectangle is read on every sheet, and all numbers go into one array, sheet
            // by sheet and row by row. Empty and non-numeric cells are skipped.
            for (int sheet = 0; sheet < sheetCount; sheet++)
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        double f;
                        var v = cell.GetCellString(col, row, sheet);
                        if (!string.IsNullOrEmpty(v))
                        {
                            if (double.TryParse(v, out f))
                            {
                                values.Add(f);
                            }
                        }
                        // Jumps to the end column of a merged range; the covered cells of a merged
                        // block are empty, so the block is read only once, from its top-left cell.
                        var endCp = CellUtils.GetMergeRangeEndPosition(cell, sheet, col, row);
                        col = endCp.Col;
                    }
                }
            }
            return values.ToArray();
        }
    }
}
