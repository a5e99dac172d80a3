/*
 * Exercises EditFormV2's editing commands through the cell control that GetCell returns. Each test
 * builds its own form in a using block, so no state is shared between tests. Cell calls take
 * column, row and sheet index in that order, with sheet 0 the first page. Each test sets content
 * directly on the cell, picks a selection or cursor position, runs a form command and checks the
 * resulting cell state. Together they cover copy, cut and paste, undo and redo, the separate clear
 * commands, value-only paste, sheet events, and unticking the other checkboxes in a row.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Cell.Forms;
using LANRIVEX.Cell.Model;
using Xunit;

namespace NYEM2.Tests
{
    /// <summary>
    /// 表格编辑窗体 EditFormV2：各项编辑作用于当前页选择区，表页事件，复选框单选规则
    /// </summary>
    public class EditFormTests
    {
        [Fact]
        public void CopyThenPaste_MovesTextsToNewSelection()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                cell.SetCellString(1, 1, 0, "a");
                cell.SetCellString(2, 1, 0, "b");
                // Selects columns 1 to 2 of row 1, so the copied block is two cells wide and one
                // row high.
                cell.SelectRange(1, 1, 2, 1);
                form.Copy();
                // The single cell becomes the paste anchor, so the block lands at columns 3 and 4
                // of row 4.
                cell.MoveToCell(3, 4);
                form.Paste();
                Assert.Equal("a", cell.GetCellString(3, 4, 0));
                Assert.Equal("b", cell.GetCellString(4, 4, 0));
                // The source keeps its text, showing that Copy leaves it in place.
                Assert.Equal("a", cell.GetCellString(1, 1, 0));
            }
        }

        [Fact]
        public void Cut_ClearsTheSource()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                cell.SetCellString(1, 1, 0, "a");
                // With no range selected beforehand, the test expects Cut to act on the cell at
                // column 1, row 1.
                form.Cut();
                Assert.Equal("", cell.GetCellString(1, 1, 0));
                cell.MoveToCell(2, 2);
                form.Paste();
                Assert.Equal("a", cell.GetCellString(2, 2, 0));
            }
        }

        [Fact]
        public void UnDo_Restores_ReDo_Reapplies()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                cell.SetCellString(1, 1, 0, "a");
                // Clearing the text is the undoable step, and the value set directly on the cell
                // is what UnDo must bring back.
                form.ClearCellText();
                form.UnDo();
                Assert.Equal("a", cell.GetCellString(1, 1, 0));
                form.ReDo();
                Assert.Equal("", cell.GetCellString(1, 1, 0));
            }
        }

        [Fact]
        public void EachClear_RemovesOnlyItsKind()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                cell.SetCellString(1, 1, 0, "a");
                cell.SetCellImage(1, 1, 0, 0, 0, 0, 0);
                cell.SetCellBackColor(1, 1, 0, -65536);
                // Clearing the format resets the back color to 0 but keeps image index 0, so the
                // image survives until ClearCellImage makes the index -1.
                form.ClearCellFormat();
                Assert.Equal(0, cell.GetCellBackColor(1, 1, 0));
                Assert.Equal(0, cell.GetCellImageIndex(1, 1, 0));
                form.ClearCellImage();
                Assert.Equal(-1, cell.GetCellImageIndex(1, 1, 0));
                Assert.Equal("a", cell.GetCellString(1, 1, 0));
                // Clearing formulas leaves plain text untouched; only ClearCellText empties it.
                form.ClearCellFormula();
                Assert.Equal("a", cell.GetCellString(1, 1, 0));
                form.ClearCellText();
                Assert.Equal("", cell.GetCellString(1, 1, 0));
            }
        }

        [Fact]
        public void PasteValuesOnly_KeepsTargetFormat()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                cell.SetCellString(1, 1, 0, "new");
                cell.SetCellBackColor(1, 1, 0, -65536);
                cell.SetCellString(2, 2, 0, "old");
                cell.SetCellBackColor(2, 2, 0, -16776961);
                // Nothing has been selected or moved yet, so the test expects the copied cell to
                // be column 1, row 1.
                form.Copy();
                cell.MoveToCell(2, 2);
                // TextAndNumber pastes only the value, so cell (2,2) takes the text "new" but
                // keeps its own back color.
                form.Paste(PasteType.TextAndNumber);
                Assert.Equal("new", cell.GetCellString(2, 2, 0));
                Assert.Equal(-16776961, cell.GetCellBackColor(2, 2, 0));
            }
        }

        [Fact]
        public void SheetEdits_RaiseAddedAndDeleted()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                var added = new List<(int, int?)>();
                var deleted = new List<int>();
                // Each added event records the new sheet index and the sheet it was copied from,
                // or null when the sheet starts empty.
                form.OnCellSheetAdded += (f, c, index, from) => added.Add((index, from));
                form.OnCellSheetDeleted += (f, c, index) => deleted.Add(index);
                cell.SetCellString(1, 1, 0, "a");

                // CopySheet duplicates sheet 0 into index 1, so the text set on sheet 0 appears on
                // sheet 1 too.
                form.CopySheet();
                Assert.Equal("a", cell.GetCellString(1, 1, 1));
                form.AddSheet();
                form.DeleteSheet();

                // Trace: CopySheet gives (1, 0), AddSheet appends index 2 with no source, and
                // DeleteSheet removes index 2, which leaves two sheets.
                Assert.Equal(new List<(int, int?)> { (1, 0), (2, null) }, added);
                Assert.Equal(new[] { 2 }, deleted);
                Assert.Equal(2, cell.GetTotalSheets());
            }
        }

        [Fact]
        public void CheckboxTick_ClearsTheOtherBoxesInItsRow()
        {
            using (var form = new EditFormV2())
            {
                var cell = form.GetCell();
                // Columns 2 to 4 of row 3 get cell type 4, which makes them the boxes this test
                // ticks.
                for (int col = 2; col <= 4; col++)
                {
                    cell.SetCellType(col, 3, 0, 4);
                }
                // Column 4 starts ticked so that the test can see it cleared.
                cell.SetCellCheck(4, 3, 0, true);
                var ticked = new List<int>();
                form.OnCellCheckCellChanged += (f, c, e) => ticked.Add(e.col);

                // 空格键勾选当前单元格，与界面操作同一路径
                cell.MoveToCell(2, 3);
                // Calls the protected Control.OnKeyDown through reflection, so Space reaches the
                // cell at column 2 the way a real key press would.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { new KeyEventArgs(Keys.Space) });

                Assert.True(cell.GetCellCheck(2, 3, 0));
                Assert.False(cell.GetCellCheck(4, 3, 0));
                // Only column 2 raises the change event; the automatic untick of column 4 is not
                // reported.
                Assert.Equal(new[] { 2 }, ticked);
            }
        }
    }
}
