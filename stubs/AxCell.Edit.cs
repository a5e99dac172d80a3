// 替身说明：表格控件替身（见 AxCell.cs 开头）的编辑部分：区域的复制、粘贴与清除，撤销/重做快照，
// 单元格锁定标记、从 Excel 导入的公式文字、单元格图片（PNG 保存在单元格里，拉伸画满单元格）。
// 这些是界面上的编辑：锁定、禁止输入、只读的单元格和只读工作簿不被粘贴、清除改动。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        internal partial class CellData
        {
            public string Formula;
            public bool Locked;
            public byte[] Picture;
        }

        /// <summary>
        /// 复制下来的一块单元格
        /// </summary>
        private class CellBlock
        {
            public CellData[,] Cells;
        }

        /// <summary>单元格内容的部分：1 文字和数值（含复选状态），2 公式，4 图片，8 格式</summary>
        private const int PartText = 1, PartFormula = 2, PartImage = 4, PartFormat = 8;

        private static readonly CellData Blank = new CellData();

        private readonly Stack<byte[]> _undo = new Stack<byte[]>();
        private readonly Stack<byte[]> _redo = new Stack<byte[]>();

        private static void WriteEditParts(BinaryWriter w, CellData c)
        {
            WriteString(w, c.Formula);
            w.Write(c.Locked);
            w.Write(c.Picture?.Length ?? -1);
            if (c.Picture != null) w.Write(c.Picture);
        }

        private static void ReadEditParts(BinaryReader r, CellData c)
        {
            c.Formula = ReadString(r);
            c.Locked = r.ReadBoolean();
            var length = r.ReadInt32();
            if (length >= 0) c.Picture = r.ReadBytes(length);
        }

        private static void PaintPicture(Graphics g, CellData c, RectangleF r)
        {
            if (c.Picture == null) return;
            using (var ms = new MemoryStream(c.Picture))
            using (var image = Image.FromStream(ms))
                g.DrawImage(image, r);
        }

        private static void CopyParts(CellData from, CellData to, int parts)
        {
            if ((parts & PartText) != 0)
            {
                to.Text = from.Text;
                to.Number = from.Number;
                to.Checked = from.Checked;
            }
            if ((parts & PartFormula) != 0) to.Formula = from.Formula;
            if ((parts & PartImage) != 0)
            {
                to.Image = from.Image;
                to.Picture = from.Picture;
                to.CornerMark = from.CornerMark;
            }
            if ((parts & PartFormat) != 0)
            {
                to.NumType = from.NumType;
                to.DateStyle = from.DateStyle;
                to.BackColor = from.BackColor;
                to.TextColor = from.TextColor;
                to.Borders = (int[])from.Borders?.Clone();
            }
        }

        /// <summary>
        /// 界面编辑能否改动该单元格
        /// </summary>
        private bool Editable(int col, int row, int sheet)
        {
            var input = GetCellInput(col, row, sheet);
            return !WorkbookReadonly && input != 1 && input != 5 && !GetCellLocked(col, row, sheet);
        }

        #region 复制、粘贴、清除

        /// <summary>
        /// 复制区域，返回复制下来的块（交给 PasteRange）
        /// </summary>
        public object CopyRange(int col1, int row1, int col2, int row2, int sheet)
        {
            EndEdit(true);
            var block = new CellBlock { Cells = new CellData[col2 - col1 + 1, row2 - row1 + 1] };
            for (int c = col1; c <= col2; c++)
                for (int r = row1; r <= row2; r++)
                    block.Cells[c - col1, r - row1] = Get(c, r, sheet)?.Clone();
            return block;
        }

        /// <summary>
        /// 把复制下来的块粘贴到区域，区域大于块时重复铺满。pasteType：0 全部，1 公式（连同数值），2 数值和文字，3 格式
        /// </summary>
        public void PasteRange(object block, int col1, int row1, int col2, int row2, int sheet, int pasteType)
        {
            if (!(block is CellBlock b) || Sheet(sheet) == null) return;
            int parts = new[] { PartText | PartFormula | PartImage | PartFormat, PartText | PartFormula, PartText, PartFormat }[pasteType];
            int w = b.Cells.GetLength(0), h = b.Cells.GetLength(1);
            int cols = Math.Max(1, (col2 - col1 + 1) / w) * w, rows = Math.Max(1, (row2 - row1 + 1) / h) * h;
            EndEdit(true);
            for (int c = 0; c < cols; c++)
                for (int r = 0; r < rows; r++)
                {
                    var from = b.Cells[c % w, r % h];
                    if ((from == null && Get(col1 + c, row1 + r, sheet) == null) || !Editable(col1 + c, row1 + r, sheet)) continue;
                    var to = Use(col1 + c, row1 + r, sheet);
                    if (to != null) CopyParts(from ?? Blank, to, parts);
                }
            Changed();
        }

        /// <summary>
        /// 清除区域的某些部分。parts：1 文字和数值，2 公式，4 图片，8 格式，可相加
        /// </summary>
        public void ClearRange(int col1, int row1, int col2, int row2, int sheet, int parts)
        {
            EndEdit(false);
            for (int c = col1; c <= col2; c++)
                for (int r = row1; r <= row2; r++)
                {
                    var cell = Get(c, r, sheet);
                    if (cell != null && Editable(c, r, sheet)) CopyParts(Blank, cell, parts);
                }
            Changed();
        }

        #endregion

        #region 锁定、图片

        /// <summary>
        /// 锁定的单元格不能在界面上输入
        /// </summary>
        public void SetCellLocked(int col, int row, int sheet, bool locked) => Set(col, row, sheet, c => c.Locked = locked);

        public bool GetCellLocked(int col, int row, int sheet) => Get(col, row, sheet)?.Locked ?? false;

        /// <summary>
        /// 单元格图片，null 清除
        /// </summary>
        public void SetCellPicture(int col, int row, int sheet, Image image)
        {
            if (!Editable(col, row, sheet)) return;
            byte[] png = null;
            if (image != null)
                using (var ms = new MemoryStream())
                {
                    image.Save(ms, ImageFormat.Png);
                    png = ms.ToArray();
                }
            Set(col, row, sheet, c => c.Picture = png);
        }

        #endregion

        #region 撤销、重做

        /// <summary>
        /// 清空撤销、重做记录（载入内容后）
        /// </summary>
        public void ClearUndo()
        {
            _undo.Clear();
            _redo.Clear();
        }

        /// <summary>
        /// 编辑前记下当前内容，供撤销
        /// </summary>
        public void SaveUndo()
        {
            EndEdit(true);
            _undo.Push(GetContent());
            _redo.Clear();
        }

        /// <summary>
        /// 撤销到上一次 SaveUndo 时的内容，没有可撤销时返回 false
        /// </summary>
        public bool Undo() => Restore(_undo, _redo);

        public bool Redo() => Restore(_redo, _undo);

        private bool Restore(Stack<byte[]> from, Stack<byte[]> to)
        {
            if (from.Count == 0) return false;
            EndEdit(false);
            to.Push(GetContent());
            var book = Parse(from.Pop());
            _sheets = book.Sheets;
            _vars = book.Vars;
            _landscape = book.Landscape;
            _margin = book.Margin;
            _curSheet = Math.Min(_curSheet, _sheets.Count - 1);
            Changed();
            return true;
        }

        #endregion
    }
}
