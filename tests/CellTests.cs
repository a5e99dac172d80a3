/*
 * Exercises CellUtils and the cell extension methods on cells made by CellUtils.CreateCell, either
 * empty from null or rebuilt from saved bytes. The tests cover variables, merged blocks, stepping
 * between positions, a content round trip, sheet copying, area rules, Excel export and import, and
 * the one-checkbox-per-row handler. Every test that needs a cell opens its own inside a using
 * block, so tests share no cell state. Positions are built with P, whose sheet defaults to 0, and
 * are compared with EqualPosition.
 */
using System.IO;
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using Xunit;

namespace NYEM2.Tests
{
    /// <summary>
    /// 表格：CellUtils 在替身表格上的用法（如 BraroRia 的处理器那样调用）
    /// </summary>
    public class CellTests
    {
        /// <summary>
        /// Arguments go column first, then row, so P(5, 2) is column 5, row 2 on sheet 0 unless a
        /// sheet is passed.
        /// </summary>
        private static CellPosition P(int col, int row, int sheet = 0) => new CellPosition { Col = col, Row = row, Sheet = sheet };

        [Fact]
        public void Variables_AreaCellPrefixAndDelete()
        {
            using (var cell = CellUtils.CreateCell(null))
            {
                // The area is column 2, rows 3 to 5, so GetCellPositions below yields three
                // positions with rows 3, 4 and 5.
                CellUtils.DefineAreaVar(cell, "编号[]", new CellArea { Sheet = 0, StartCol = 2, StartRow = 3, EndCol = 2, EndRow = 5 });
                CellUtils.DefineCellVar(cell, "平均合格率位置[0]", P(4, 4));
                CellUtils.DefineCellVar(cell, "合格率位置[0][0]", P(5, 1));
                CellUtils.DefineCellVar(cell, "合格率位置[0][1]", P(5, 2));
                // Defined straight on the cell rather than through CellUtils; it is reported as
                // VarType.String and is one of the three variables left at the end.
                cell.DefineStringVar("1,2,0", "{}");

                var rows = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
                Assert.Equal(new[] { 3, 4, 5 }, rows.ConvertAll(p => p.Row));
                // An unknown area name yields an empty list from GetCellPositions instead of an
                // exception.
                Assert.Empty(cell.GetCellPositions(cell.GetAreaVarArea("不存在[]")));
                Assert.True(P(4, 4).EqualPosition(cell.GetCellPositionByCellVar("平均合格率位置[0]")));
                // Only the two names that begin with 合格率位置[0] are counted; 平均合格率位置[0] does not
                // begin with that prefix.
                Assert.Equal(2, CellUtils.GetCellPositionsByCellVarNamePrefix(cell, "合格率位置[0]").Count);
                Assert.Equal("合格率位置[0][1]", CellUtils.GetCellVarName(cell, P(5, 2)));

                // EnumVar 的类型码按 VarType 解读
                var infos = CellUtils.GetVarInfos(cell);
                Assert.Equal(VarType.Area, infos.Find(v => v.Name == "编号[]").Type);
                Assert.Equal(VarType.String, infos.Find(v => v.Name == "1,2,0").Type);

                // 没有变量的单元格：删除不报错
                cell.DeleteVar(cell.GetIndex(cell.FindCellVar(9, 9, 0)));
                CellUtils.DeleteCellVar(cell, P(5, 2));
                CellUtils.DeleteVar(cell, "编号[]");
                Assert.Null(cell.GetAreaVarArea("编号[]"));
                // Five variables were defined and two removed, 合格率位置[0][1] by position and 编号[] by
                // name, leaving three.
                Assert.Equal(3, cell.GetVarCount());
            }
        }

        [Fact]
        public void MergedBlocks_OnePositionPerBlock()
        {
            using (var cell = CellUtils.CreateCell(null))
            {
                cell.MergeCells(P(2, 2), P(3, 3));
                // Columns 1 to 3 over rows 2 and 3 hold six cells, but the merged block counts
                // once through (2, 2), plus (1, 2) and (1, 3), giving three.
                var positions = cell.GetCellPositions(new CellArea { StartCol = 1, StartRow = 2, EndCol = 3, EndRow = 3 });
                Assert.Equal(3, positions.Count);
                // Any cell inside a merge, here (3, 3), maps back to the block's top-left corner.
                Assert.True(P(2, 2).EqualPosition(cell.GetMergeRangePosition(P(3, 3))));
                // GetMergeRangeEndPosition takes sheet, column, row in that order; from (2, 2) it
                // returns the bottom-right corner (3, 3).
                Assert.True(P(3, 3).EqualPosition(cell.GetMergeRangeEndPosition(0, 2, 2)));
                // A cell outside any merge is its own end position.
                Assert.True(P(4, 4).EqualPosition(cell.GetMergeRangeEndPosition(0, 4, 4)));

                // Unmerging works from any cell of the block and returns the freed area, whose
                // four cells are then listed one by one.
                var area = cell.UnMergeCells(P(3, 2));
                Assert.Equal(4, cell.GetCellPositions(area).Count);
            }
        }

        [Fact]
        public void NextPosition_StepsFromTheMergedBlock()
        {
            using (var cell = CellUtils.CreateCell(null))
            {
                cell.MergeCells(P(2, 2), P(2, 3));
                Assert.True(P(3, 2).EqualPosition(cell.GetNextPosition(P(2, 2), CellUtils.NextPositionDirection.Right)));
                Assert.True(P(4, 3).EqualPosition(cell.GetNextPosition(P(2, 2), CellUtils.NextPositionDirection.RightBottom, 2)));
                // Up from the block's lower cell (2, 3) leaves the whole block and lands on row 1,
                // not on row 2 inside it.
                Assert.True(P(2, 1).EqualPosition(cell.GetNextPosition(P(2, 3), CellUtils.NextPositionDirection.Up)));
                // Up from just below the block lands on its top-left (2, 2), not on (2, 3).
                Assert.True(P(2, 2).EqualPosition(cell.GetNextPosition(P(2, 4), CellUtils.NextPositionDirection.Up)));
            }
        }

        [Fact]
        public void Content_RoundTrip()
        {
            byte[] content;
            using (var cell = CellUtils.CreateCell(null))
            {
                cell.InsertSheet(1, 1);
                cell.SetSheetLabel(1, "报验单");
                cell.SetCellString(P(2, 3, 1), "合格");
                // SetCellNote and GetCellNote take column, row and sheet as separate arguments, in
                // the same order as P.
                cell.SetCellNote(2, 3, 1, "a101");
                cell.SetCellImage(4, 4, 0, 0, 2, 2, 2);
                cell.MergeCells(P(1, 1, 1), P(3, 1, 1));
                CellUtils.DefineAreaVar(cell, "结果[]", new CellArea { Sheet = 1, StartCol = 1, StartRow = 2, EndCol = 3, EndRow = 2 });
                // The variable's name repeats the column, row and sheet of the cell that holds the
                // note above.
                cell.DefineStringVar("2,3,1", "{\"SNote\":\"a101\"}");
                // The saved bytes carry sheets, labels, text, notes, images, merges and variables,
                // which the second block checks one by one.
                content = CellUtils.GetContent(cell);
            }

            using (var cell = CellUtils.CreateCell(content))
            {
                // A cell freshly loaded from bytes counts as unmodified.
                Assert.False(cell.CheckModified());
                Assert.Equal("报验单", cell.GetSheetLabel(1));
                Assert.Equal("合格", cell.GetCellString(2, 3, 1));
                Assert.Equal("a101", cell.GetCellNote(2, 3, 1));
                Assert.Equal(0, cell.GetCellImageIndex(4, 4, 0));
                // A cell without an image reports -1.
                Assert.Equal(-1, cell.GetCellImageIndex(5, 5, 0));
                Assert.True(P(3, 1, 1).EqualPosition(cell.GetMergeRangeEndPosition(1, 1, 1)));
                Assert.Equal(3, cell.GetCellPositions(cell.GetAreaVarArea("结果[]")).Count);
                Assert.Equal("{\"SNote\":\"a101\"}", CellUtils.GetStringVarContent(cell, "2,3,1"));
                // Reading far outside the used range, even on a sheet that does not exist, gives
                // an empty string rather than an exception.
                Assert.Equal(string.Empty, cell.GetCellString(99, 99, 9));
            }
        }

        [Fact]
        public void CopySheet_BothMeanings()
        {
            using (var cell = CellUtils.CreateCell(null))
            {
                cell.SetCellString(1, 1, 0, "模板");
                // 汇总：(源页, 新页序号)，新页追加在末尾
                cell.CopySheet(0, 1);
                Assert.Equal(2, cell.GetTotalSheets());
                Assert.Equal("模板", cell.GetCellString(1, 1, 1));

                // 拷贝工作表：先插入目标页，再 (目标页, 源页)
                cell.SetCellString(1, 1, 1, "第二页");
                cell.InsertSheet(1, 1);
                cell.CopySheet(1, 0);
                // The inserted sheet 1 now holds the copy of sheet 0, and the former sheet 1 has
                // moved to index 2.
                Assert.Equal(3, cell.GetTotalSheets());
                Assert.Equal("模板", cell.GetCellString(1, 1, 1));
                Assert.Equal("第二页", cell.GetCellString(1, 1, 2));

                // Deleting sheet 1 shifts the later sheet down, so 第二页 is back at index 1.
                cell.DeleteSheet(1);
                Assert.Equal("第二页", cell.GetCellString(1, 1, 1));
            }
        }

        [Fact]
        public void AreaRules()
        {
            var area = new CellArea { Sheet = 0, StartCol = 2, StartRow = 2, EndCol = 4, EndRow = 5 };
            // Bounds are inclusive, so the far corner (4, 5) is inside.
            Assert.True(CellUtils.CheckAreaIncludePosition(area, P(4, 5)));
            // The same column and row on sheet 1 is outside, so the sheet is part of the check.
            Assert.False(CellUtils.CheckAreaIncludePosition(area, P(4, 5, 1)));
            // Sharing only the single corner cell (4, 5) already counts as overlap.
            Assert.True(CellUtils.CheckAreaOverlap(area, new CellArea { StartCol = 4, StartRow = 5, EndCol = 6, EndRow = 6 }));
            // Column 5 is one past EndCol 4, so there is no overlap even though the rows meet.
            Assert.False(CellUtils.CheckAreaOverlap(area, new CellArea { StartCol = 5, StartRow = 1, EndCol = 6, EndRow = 6 }));
            // Column numbers are 1-based, so 27 comes right after Z and becomes AA.
            Assert.Equal("AA", 27.GetExcelColumnName());
        }

        [Fact]
        public void Excel_ExportThenImport()
        {
            // The file gets a random name in the temp folder, and finally deletes it whether or
            // not the assertions pass.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            try
            {
                using (var cell = CellUtils.CreateCell(null))
                {
                    cell.SetCellString(2, 3, 0, "检验批");
                    cell.MergeCells(P(2, 3), P(3, 3));
                    CellUtils.ExportExcel(cell, file);
                }

                using (var cell = CellUtils.CreateCell(null))
                {
                    CellUtils.ImportExcel(cell, file);
                    Assert.Equal("检验批", cell.GetCellString(2, 3, 0));
                    // The merge survives the trip: from its top-left (2, 3) the end is (3, 3).
                    Assert.True(P(3, 3).EqualPosition(cell.GetMergeRangeEndPosition(0, 2, 3)));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CheckOneInRow_ClearsTheOtherBoxes()
        {
            using (var cell = CellUtils.CreateCell(null))
            {
                for (int col = 2; col <= 4; col++)
                {
                    cell.SetCellType(col, 3, 0, (int)CellType.CheckBox);
                }
                // Boxes 4 and 2 are both checked before the handler runs, so the row starts with
                // two checked.
                CellUtils.SetCheckStatus(cell, 4, 3, 0, true);
                CellUtils.SetCheckStatus(cell, 2, 3, 0, true);

                // The handler is called directly with an event for column 2, row 3, as if box 2
                // had just been checked; it keeps that box and clears the rest of the row.
                new CellHandlers(cell).Cell_CheckCellChanged_CheckOneInRow(cell, new _DCell2000Events_CheckCellChangedEvent(2, 3));

                Assert.True(CellUtils.GetCheckStatus(cell, 2, 3, 0));
                Assert.False(CellUtils.GetCheckStatus(cell, 4, 3, 0));
            }
        }
    }
}
