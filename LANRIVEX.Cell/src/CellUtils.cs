/*
 * Extension helpers that wrap the AxCell control's separate column, row and sheet arguments in
 * CellPosition and CellArea values. Position helpers resolve merged blocks through GetMergeRange,
 * so most results point at a block's top-left cell. Variable helpers turn the control's
 * boolean-plus-ref lookups into null when a variable is absent. Content helpers move whole tables
 * as byte arrays and create hidden controls that the caller disposes. Some helpers take sheet
 * first and others sheet last, while the control calls always end with the sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AxCELL50Lib;
using LANRIVEX.Cell.Models;
using LANRIVEX.Cell.Utils;

namespace LANRIVEX.Cell
{
    /// <summary>
    /// 表格操作工具：以 CellPosition/CellArea 读写单元格、合并、变量、颜色，内容读写和导入导出
    /// </summary>
    public static class CellUtils
    {
        /// <summary>
        /// 相邻位置方向
        /// </summary>
        public enum NextPositionDirection
        {
            /// <summary>
            /// 上
            /// </summary>
            Up,

            /// <summary>
            /// 左
            /// </summary>
            Left,

            /// <summary>
            /// 右
            /// </summary>
            Right,

            /// <summary>
            /// 右侧，与合并块顶行同行
            /// </summary>
            RightTop,

            /// <summary>
            /// 右侧，与合并块底行同行
            /// </summary>
            RightBottom,
        }

        /// <summary>
        /// 合并块的角
        /// </summary>
        public enum MergeRangePositionDirection
        {
            /// <summary>
            /// 左上角
            /// </summary>
            TopLeft,

            /// <summary>
            /// 右下角
            /// </summary>
            BottomRight,
        }

        #region 单元格内容

        /// <summary>
        /// Forwards to the control's column, row, sheet overload; a null position throws when its
        /// fields are read.
        /// </summary>
        public static void SetCellString(this AxCell cell, CellPosition position, string text)
        {
            cell.SetCellString(position.Col, position.Row, position.Sheet, text);
        }

        /// <summary>
        /// Reads the stored text of exactly this cell; the position is not moved to its merged
        /// block first.
        /// </summary>
        public static string GetCellString(this AxCell cell, CellPosition position)
        {
            return cell.GetCellString(position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// 单元格文字，正在编辑时取编辑中的文字
        /// </summary>
        public static string GetCellStringInEditing(AxCell cell, CellPosition position)
        {
            // Edit text is preferred. When GetEditText returns null, the stored text is read
            // instead, so a cell not being edited yields its saved content.
            return cell.GetEditText(position.Col, position.Row, position.Sheet) ?? cell.GetCellString(position);
        }

        /// <summary>
        /// 设置上角标记（超限）
        /// </summary>
        public static void SetCellShangJiaoImage(this AxCell cell, CellPosition position)
        {
            cell.SetCellCornerMark(position.Col, position.Row, position.Sheet, true);
        }

        /// <summary>
        /// 删除单元格的图片和上角标记
        /// </summary>
        public static void DeleteImage(this AxCell cell, CellPosition position)
        {
            cell.SetCellImage(position.Col, position.Row, position.Sheet, -1, 0, 0, 0);
        }

        public static void DrawGridLine(this AxCell cell, CellArea area, GridLineBorderType borderType, GridLineType lineType)
        {
            // Both enums are cast to int for the control, and the area's Sheet selects the page.
            cell.DrawGridLine(area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet, (int)borderType, (int)lineType);
        }

        public static void SetBackgroundColor(AxCell cell, CellPosition position, Color color)
        {
            // The colour is passed as ToArgb, so the alpha byte is part of the integer.
            cell.SetCellBackColor(position.Col, position.Row, position.Sheet, color.ToArgb());
        }

        public static void SetEmptyBackgroundColor(AxCell cell, CellPosition position)
        {
            // Passing 0 in place of a colour is how this helper clears the background.
            cell.SetCellBackColor(position.Col, position.Row, position.Sheet, 0);
        }

        public static void SetEmptyBackgroundColor(AxCell cell, CellArea area)
        {
            // Goes through GetCellPositions, so a merged block is cleared once through its
            // top-left cell, and a null area does nothing.
            foreach (var position in GetCellPositions(cell, area))
            {
                SetEmptyBackgroundColor(cell, position);
            }
        }

        public static void SetTextColor(AxCell cell, int sheet, int col, int row, Color color)
        {
            // Parameter order here is sheet, col, row, while the control takes col, row, sheet.
            cell.SetCellTextColor(col, row, sheet, color.ToArgb());
        }

        public static CellType GetCellType(AxCell cell, int col, int row, int sheet)
        {
            // The control's integer is cast without a range check, so an unknown code becomes an
            // unnamed CellType value.
            return (CellType)cell.GetCellType(col, row, sheet);
        }

        public static bool GetCheckStatus(AxCell cell, int col, int row, int sheet)
        {
            return cell.GetCellCheck(col, row, sheet);
        }

        /// <summary>
        /// 复选框状态；界面勾选即时生效，没有未提交的状态
        /// </summary>
        public static bool GetCheckStatusInEditing(AxCell cell, int col, int row, int sheet)
        {
            return cell.GetCellCheck(col, row, sheet);
        }

        public static void SetCheckStatus(AxCell cell, int col, int row, int sheet, bool check)
        {
            cell.SetCellCheck(col, row, sheet, check);
        }

        public static Model.InputType GetInputType(AxCell cell, int sheet, int col, int row)
        {
            // Sheet comes first, as in SetTextColor; the integer is cast directly to
            // Model.InputType.
            return (Model.InputType)cell.GetCellInput(col, row, sheet);
        }

        #endregion

        #region 位置与合并

        /// <summary>
        /// 区域内的单元格位置，按行从上到下、每行从左到右，合并块只取左上角一个；区域为 null 时为空列表
        /// </summary>
        public static List<CellPosition> GetCellPositions(this AxCell cell, CellArea area)
        {
            // A new list is built on each call, so callers may change it freely.
            var result = new List<CellPosition>();
            if (area == null)
            {
                return result;
            }

            // Remembers the top-left coordinates already taken. Every cell of one merged block
            // maps to the same top-left, so only the first hit is kept; a block over columns 2–3
            // of row 4 yields (2,4) once.
            var added = new HashSet<(int, int)>();
            foreach (var each in AreaUtils.Walk(area))
            {
                var position = cell.GetMergeRangePosition(each);
                if (added.Add((position.Col, position.Row)))
                {
                    result.Add(position);
                }
            }

            return result;
        }

        /// <summary>
        /// 某页（null 为所有页）的全部单元格位置
        /// </summary>
        public static IEnumerable<CellPosition> GetCellPositions(this AxCell cell, int? sheet)
        {
            // With sheet null the range is 0 to GetTotalSheets() − 1; a given sheet makes first
            // and last equal, so sheet 2 walks only sheet 2.
            int first = sheet ?? 0, last = sheet ?? cell.GetTotalSheets() - 1;
            // This is an iterator: nothing is read until enumeration, and each new enumeration
            // queries the control again.
            for (int s = first; s <= last; s++)
            {
                // Each sheet's area runs from column 1 and row 1 to GetCols − 1 and GetRows − 1,
                // and merged blocks collapse as in the area overload.
                foreach (var position in cell.GetCellPositions(new CellArea { Sheet = s, StartCol = 1, StartRow = 1, EndCol = cell.GetCols(s) - 1, EndRow = cell.GetRows(s) - 1 }))
                {
                    yield return position;
                }
            }
        }

        /// <summary>
        /// 从单元格所在合并块向某方向走 step 格的位置（取所在合并块的左上角）
        /// </summary>
        public static CellPosition GetNextPosition(this AxCell cell, CellPosition position, NextPositionDirection direction, int step = 1)
        {
            // Both corners are needed because Up and Left step from the top-left while the Right
            // variants step past the right edge.
            var begin = cell.GetMergeRangePosition(position, MergeRangePositionDirection.TopLeft);
            var end = cell.GetMergeRangePosition(position, MergeRangePositionDirection.BottomRight);
            // The result stays on the starting sheet.
            var next = new CellPosition { Sheet = position.Sheet };
            // Example, a block at columns 2–4 and rows 5–6 with step 1: Up gives (2,4), Left
            // (1,5), Right and RightTop (5,5), RightBottom (5,6).
            switch (direction)
            {
                case NextPositionDirection.Up:
                    next.Col = begin.Col;
                    next.Row = begin.Row - step;
                    break;
                case NextPositionDirection.Left:
                    next.Col = begin.Col - step;
                    next.Row = begin.Row;
                    break;
                case NextPositionDirection.Right:
                case NextPositionDirection.RightTop:
                    next.Col = end.Col + step;
                    next.Row = begin.Row;
                    break;
                case NextPositionDirection.RightBottom:
                    next.Col = end.Col + step;
                    next.Row = end.Row;
                    break;
                default:
                    // Any other value, such as an integer cast to the enum, throws.
                    throw new ArgumentOutOfRangeException(nameof(direction));
            }

            // The stepped-to cell is snapped to the top-left of the block containing it, so
            // stepping into a merged block lands on its anchor.
            return cell.GetMergeRangePosition(next);
        }

        /// <summary>
        /// 单元格所在合并块的角；未合并时为单元格本身
        /// </summary>
        public static CellPosition GetMergeRangePosition(this AxCell cell, CellPosition position, MergeRangePositionDirection direction)
        {
            // The zeros are placeholders; the control returns the corners through the ref
            // parameters.
            int col1 = 0, row1 = 0, col2 = 0, row2 = 0;
            cell.GetMergeRange(position.Col, position.Row, position.Sheet, ref col1, ref row1, ref col2, ref row2);
            // Sheet is copied from the input because the control reports only columns and rows.
            return direction == MergeRangePositionDirection.TopLeft
                ? new CellPosition { Sheet = position.Sheet, Col = col1, Row = row1 }
                : new CellPosition { Sheet = position.Sheet, Col = col2, Row = row2 };
        }

        /// <summary>
        /// 单元格所在合并块的左上角
        /// </summary>
        public static CellPosition GetMergeRangePosition(this AxCell cell, CellPosition position)
        {
            return cell.GetMergeRangePosition(position, MergeRangePositionDirection.TopLeft);
        }

        /// <summary>
        /// 单元格所在合并块的右下角
        /// </summary>
        public static CellPosition GetMergeRangeEndPosition(this AxCell cell, int sheet, int col, int row)
        {
            // Takes sheet, col, row as integers, unlike the CellPosition overloads.
            return cell.GetMergeRangePosition(new CellPosition { Sheet = sheet, Col = col, Row = row }, MergeRangePositionDirection.BottomRight);
        }

        public static void MergeCells(this AxCell cell, CellPosition begin, CellPosition end)
        {
            // Only begin.Sheet is passed; end.Sheet is not read.
            cell.MergeCells(begin.Col, begin.Row, end.Col, end.Row, begin.Sheet);
        }

        /// <summary>
        /// 取消合并，返回原合并块的区域
        /// </summary>
        public static CellArea UnMergeCells(this AxCell cell, CellPosition position)
        {
            int col1 = 0, row1 = 0, col2 = 0, row2 = 0;
            // The control reports the former block through ref parameters, and the helper returns
            // them as an area on the same sheet.
            cell.UnmergeCells(position.Col, position.Row, position.Sheet, ref col1, ref row1, ref col2, ref row2);
            return new CellArea { Sheet = position.Sheet, StartCol = col1, StartRow = row1, EndCol = col2, EndRow = row2 };
        }

        public static bool CheckAreaIncludePosition(CellArea area, CellPosition position)
        {
            // Inclusive on all four edges and false across sheets; an area over columns 2–4
            // contains column 4 but not column 5.
            return area.Sheet == position.Sheet
                   && position.Col >= area.StartCol && position.Col <= area.EndCol
                   && position.Row >= area.StartRow && position.Row <= area.EndRow;
        }

        public static bool CheckAreaOverlap(CellArea area1, CellArea area2)
        {
            // Two inclusive ranges overlap when each starts no later than the other ends. Columns
            // 1–3 and 3–5 overlap at column 3; columns 1–3 and 4–6 do not.
            return area1.Sheet == area2.Sheet
                   && area1.StartCol <= area2.EndCol && area2.StartCol <= area1.EndCol
                   && area1.StartRow <= area2.EndRow && area2.StartRow <= area1.EndRow;
        }

        /// <summary>
        /// Excel 列名，1 为 A，27 为 AA
        /// </summary>
        public static string GetExcelColumnName(this int col)
        {
            // Zero or negative input skips the loop and returns an empty string.
            var name = string.Empty;
            // Bijective base 26: subtracting 1 first makes 26 map to "Z" and not "A0". Trace for
            // 28: (27 % 26) gives "B" and col becomes 1, then (0 % 26) gives "A", for "AB".
            for (; col > 0; col = (col - 1) / 26)
            {
                name = (char)('A' + (col - 1) % 26) + name;
            }

            return name;
        }

        #endregion

        #region 当前单元格与选择区

        /// <summary>
        /// 当前页的选择区
        /// </summary>
        public static CellArea GetSelectedArea(this AxCell cell)
        {
            int col1 = 0, row1 = 0, col2 = 0, row2 = 0;
            // The corners come back through ref parameters, and the sheet is taken as the current
            // one.
            cell.GetSelectRange(ref col1, ref row1, ref col2, ref row2);
            return new CellArea { Sheet = cell.GetCurSheet(), StartCol = col1, StartRow = row1, EndCol = col2, EndRow = row2 };
        }

        public static CellPosition GetCurrentPosition(AxCell cell)
        {
            // Built from three separate control calls, all on the current sheet.
            return new CellPosition { Sheet = cell.GetCurSheet(), Col = cell.GetCurrentCol(), Row = cell.GetCurrentRow() };
        }

        /// <summary>
        /// 转到单元格所在页并设为当前单元格
        /// </summary>
        public static void Goto(AxCell cell, CellPosition position)
        {
            // MoveToCell takes no sheet argument, so the sheet is switched first.
            cell.SetCurSheet(position.Sheet);
            cell.MoveToCell(position.Col, position.Row);
        }

        /// <summary>
        /// 选中单元格所在的合并块
        /// </summary>
        public static void SelectRange(AxCell cell, CellPosition position)
        {
            // Both corners of the block are looked up, so the whole merged block is selected; an
            // unmerged cell selects only itself.
            var end = cell.GetMergeRangePosition(position, MergeRangePositionDirection.BottomRight);
            var begin = cell.GetMergeRangePosition(position);
            cell.SelectRange(begin.Col, begin.Row, end.Col, end.Row);
        }

        public static void SelectRange(AxCell cell, CellArea area)
        {
            // area.Sheet is not passed, because the control call takes no sheet.
            cell.SelectRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow);
        }

        #endregion

        #region 变量

        public static List<VarInfo> GetVarInfos(AxCell cell)
        {
            var result = new List<VarInfo>();
            // Indexes run from 0 to GetVarCount − 1. Entries where EnumVar returns false are
            // skipped, so the list can be shorter than the count.
            for (int i = 0, count = cell.GetVarCount(); i < count; i++)
            {
                string name = null;
                int type = 0;
                if (cell.EnumVar(i, ref name, ref type))
                {
                    // The type integer is cast straight to VarType.
                    result.Add(new VarInfo { Name = name, Type = (VarType)type });
                }
            }

            return result;
        }

        public static string GetStringVarContent(AxCell cell, string name)
        {
            string value = null;
            // null means the variable is missing. An existing variable can still hold an empty
            // string, which IsJian treats the same as missing.
            return cell.GetStringVar(name, ref value) ? value : null;
        }

        public static void DefineCellVar(AxCell cell, string name, CellPosition position)
        {
            // Converts the position into the control's col, row, sheet order.
            cell.DefineCellVar(name, position.Col, position.Row, position.Sheet);
        }

        public static void DefineAreaVar(AxCell cell, string name, CellArea area)
        {
            // Converts the area into the control's start, end, sheet order.
            cell.DefineAreaVar(name, area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet);
        }

        /// <summary>
        /// 单元格变量的位置，不存在时为 null
        /// </summary>
        public static CellPosition GetCellPositionByCellVar(this AxCell cell, string name)
        {
            int col = 0, row = 0, sheet = 0;
            // Returns null when GetCellVar reports false, and the ref values are discarded in that
            // case.
            return cell.GetCellVar(name, ref col, ref row, ref sheet) ? new CellPosition { Col = col, Row = row, Sheet = sheet } : null;
        }

        /// <summary>
        /// 名称以 prefix 开头的单元格变量的位置
        /// </summary>
        public static List<CellPosition> GetCellPositionsByCellVarNamePrefix(AxCell cell, string prefix)
        {
            var result = new List<CellPosition>();
            foreach (var varInfo in GetVarInfos(cell))
            {
                // Only cell-type variables count; a null prefix becomes empty, which matches every
                // cell variable.
                if (varInfo.Type == VarType.Cell && varInfo.Name.StartsWith(prefix ?? string.Empty))
                {
                    // Each match is looked up again by name to get its position.
                    result.Add(cell.GetCellPositionByCellVar(varInfo.Name));
                }
            }

            return result;
        }

        /// <summary>
        /// 区域变量的区域，不存在时为 null
        /// </summary>
        public static CellArea GetAreaVarArea(this AxCell cell, string name)
        {
            int col1 = 0, row1 = 0, col2 = 0, row2 = 0, sheet = 0;
            // Returns null when GetAreaVar reports false; otherwise the five ref values form the
            // area.
            return cell.GetAreaVar(name, ref col1, ref row1, ref col2, ref row2, ref sheet)
                ? new CellArea { Sheet = sheet, StartCol = col1, StartRow = row1, EndCol = col2, EndRow = row2 }
                : null;
        }

        /// <summary>
        /// 通过单元格变量写文字，变量不存在时不写
        /// </summary>
        public static void SetCellStringByCellVar(this AxCell cell, string name, string text)
        {
            // A missing variable is a silent no-op, so callers need no existence check.
            var position = cell.GetCellPositionByCellVar(name);
            if (position != null)
            {
                cell.SetCellString(position, text);
            }
        }

        /// <summary>
        /// 单元格上的单元格变量名，没有时为空
        /// </summary>
        public static string GetCellVarName(AxCell cell, CellPosition position)
        {
            return cell.FindCellVar(position.Col, position.Row, position.Sheet);
        }

        public static void DeleteVar(AxCell cell, string name)
        {
            // Deletion works by index, found through GetIndex(name).
            cell.DeleteVar(cell.GetIndex(name));
        }

        /// <summary>
        /// 删除单元格上的全部单元格变量
        /// </summary>
        public static void DeleteCellVar(AxCell cell, CellPosition position)
        {
            // The lookup repeats after each deletion until no name remains, so every variable on
            // the cell is removed in turn.
            for (var name = GetCellVarName(cell, position); !string.IsNullOrEmpty(name); name = GetCellVarName(cell, position))
            {
                DeleteVar(cell, name);
            }
        }

        public static void DeleteAllVar(AxCell cell)
        {
            // Deletes index 0 repeatedly until the count reaches zero.
            while (cell.GetVarCount() > 0)
            {
                cell.DeleteVar(0);
            }
        }

        #endregion

        #region 内容与导入导出

        public static void SetContent(AxCell cell, byte[] content)
        {
            cell.SetContent(content);
        }

        public static byte[] GetContent(AxCell cell)
        {
            return cell.GetContent();
        }

        public static void SetModified(AxCell cell, bool modified)
        {
            cell.SetModified(modified);
        }

        /// <summary>
        /// 新建一个载入了内容的表格（不显示，用完须释放）
        /// </summary>
        public static AxCell CreateCell(byte[] content)
        {
            // The control is created without being placed on a form. The caller owns it and must
            // dispose it, as MergeCell does with using.
            var cell = new AxCell();
            cell.SetContent(content);
            return cell;
        }

        /// <summary>
        /// 把多份内容的表页依次合成一份（变量取第一份的）
        /// </summary>
        public static byte[] MergeCell(List<byte[]> contents)
        {
            // The first content is the base, and all later contents are appended to it.
            using (var cell = CreateCell(contents.Count > 0 ? contents[0] : null))
            {
                // One temporary file path is reused for every part and deleted in finally, even
                // when an insert throws.
                var tempFile = Path.GetTempFileName();
                try
                {
                    for (int i = 1; i < contents.Count; i++)
                    {
                        using (var part = CreateCell(contents[i]))
                        {
                            // Each part is written to the temp file because sheets are inserted
                            // from a file. cell.GetTotalSheets() is read again for each part, so
                            // it grows as parts are added.
                            part.SaveFile(tempFile, 0);
                            cell.InsertSheetFromFile(tempFile, 0, part.GetTotalSheets(), cell.GetTotalSheets());
                        }
                    }
                }
                finally
                {
                    File.Delete(tempFile);
                }

                // Content is read before the using block disposes the base control.
                return cell.GetContent();
            }
        }

        public static void ImportExcel(AxCell cell, string filePath)
        {
            cell.ImportExcel(filePath);
        }

        public static void ExportExcel(AxCell cell, string filePath)
        {
            cell.ExportExcel(filePath);
        }

        /// <summary>
        /// 导出 PDF，colour 为 false 时黑白
        /// </summary>
        public static void ExportPdf(AxCell cell, string filePath, bool colour)
        {
            // The colour flag is passed through unchanged.
            cell.ExportPdf(filePath, colour);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="singleColour">单色打印</param>
        /// <param name="preview">预览（调用方总是 true）</param>
        public static void PrintView(AxCell cell, bool singleColour, bool preview)
        {
            // The flag is inverted: singleColour true passes false to PrintPreview.
            cell.PrintPreview(!singleColour);
        }

        #endregion
    }
}
