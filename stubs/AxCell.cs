// 替身说明：本文件是 COM 表格控件 AxCELL50Lib.AxCell（ActiveX 包装）的托管替身，不是原控件。
// ActiveX 在 Mono 下无法显示，这里用普通 UserControl 在内存中完成调用方用到的功能：工作表、单元格文字与数值、
// 批注、提示、数字格式、图片标记、颜色、合并、选择区、命名变量（字符串/单元格/区域）、内容读写、修改标记和事件。
// 内容 byte[] 与文件是本替身自己的格式，读不了原控件保存的内容。坐标：列、行从 1 开始，页从 0 开始；越界读取不抛异常。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    /// <summary>
    /// 表格控件替身
    /// </summary>
    public partial class AxCell : UserControl
    {
        internal partial class CellData
        {
            public string Text;
            public double? Number;
            public string Note;
            public string Tip;
            public int NumType;
            public int DateStyle;
            public int Image = -1;
            public bool CornerMark;
            public int BackColor;
            public int TextColor;
            public int CellType;
            public int InputType;
            public bool Checked;
            public int[] Borders;

            public CellData Clone()
            {
                var c = (CellData)MemberwiseClone();
                c.Borders = Borders == null ? null : (int[])Borders.Clone();
                return c;
            }
        }

        internal class SheetData
        {
            public string Label;
            public int Cols = 10;
            public int Rows = 20;
            public Dictionary<long, CellData> Cells = new Dictionary<long, CellData>();
            public List<int[]> Merges = new List<int[]>();

            public SheetData Clone()
            {
                var s = new SheetData { Label = Label, Cols = Cols, Rows = Rows };
                foreach (var kv in Cells) s.Cells[kv.Key] = kv.Value.Clone();
                foreach (var m in Merges) s.Merges.Add((int[])m.Clone());
                return s;
            }
        }

        /// <summary>
        /// 解析出来的一份内容
        /// </summary>
        private class Book
        {
            public List<SheetData> Sheets = new List<SheetData>();
            public List<VarData> Vars = new List<VarData>();
            public int CurSheet;
            public bool Landscape;
            public int Margin = 50;
        }

        internal class VarData
        {
            public string Name;
            public int Type;
            public string Value;
            public int Sheet, Col1, Row1, Col2, Row2;
        }

        /// <summary>变量类型码：1 字符串，2 单元格，3 区域</summary>
        private const int VarString = 1, VarCell = 2, VarArea = 3;

        private const string ContentMagic = "AXCELL-STANDIN-1";

        internal List<SheetData> _sheets = new List<SheetData>();
        internal List<VarData> _vars = new List<VarData>();
        private int _curSheet, _curCol = 1, _curRow = 1;
        private int _selCol1 = 1, _selRow1 = 1, _selCol2 = 1, _selRow2 = 1;
        private bool _modified;
        internal bool _landscape;
        internal int _margin = 50;

        public event EventHandler<_DCell2000Events_SheetChangedEvent> SheetChanged;
        public event EventHandler<_DCell2000Events_SelChangedEvent> SelChanged;
        public event EventHandler<_DCell2000Events_CheckCellChangedEvent> CheckCellChanged;
        public event EventHandler<_DCell2000Events_EditFinishEvent> EditFinish;
        public event EventHandler<_DCell2000Events_MouseLClickEvent> MouseLClick;
        public event EventHandler<_DCell2000Events_MouseDClickEvent> MouseDClick;
        public event EventHandler<_DCell2000Events_AllowMoveEvent> AllowMove;
        public event EventHandler<_DCell2000Events_KeyDownEvent> KeyDownEvent;

        /// <summary>
        /// 载入内容（SetContent、OpenFile）之后触发，外层编辑窗体据此刷新
        /// </summary>
        public event EventHandler ContentLoaded;

        public AxCell()
        {
            _sheets.Add(NewSheet(0));
            InitView();
        }

        /// <summary>
        /// 只读时界面不能输入，接口调用不受影响
        /// </summary>
        public bool WorkbookReadonly { get; set; }

        #region 工作表

        private static SheetData NewSheet(int index)
        {
            return new SheetData { Label = $"第{index + 1}页" };
        }

        private SheetData Sheet(int sheet)
        {
            return sheet >= 0 && sheet < _sheets.Count ? _sheets[sheet] : null;
        }

        public int GetTotalSheets() => _sheets.Count;

        public int GetCurSheet() => _curSheet;

        public void SetCurSheet(int sheet)
        {
            if (Sheet(sheet) == null || sheet == _curSheet) return;
            var old = _curSheet;
            EndEdit(true);
            _curSheet = sheet;
            _curCol = _curRow = _selCol1 = _selRow1 = _selCol2 = _selRow2 = 1;
            ReDraw();
            SheetChanged?.Invoke(this, new _DCell2000Events_SheetChangedEvent(sheet, old));
        }

        public void SetSheetLabel(int sheet, string label)
        {
            var s = Sheet(sheet);
            if (s == null) return;
            s.Label = label;
            Changed();
        }

        public string GetSheetLabel(int sheet) => Sheet(sheet)?.Label ?? string.Empty;

        /// <summary>
        /// 列数，含第 0 列（行号列），调用方从 0 循环到它之前
        /// </summary>
        public int GetCols(int sheet) => (Sheet(sheet)?.Cols ?? 0) + 1;

        /// <summary>
        /// 行数，含第 0 行（列标行）
        /// </summary>
        public int GetRows(int sheet) => (Sheet(sheet)?.Rows ?? 0) + 1;

        public void SetCols(int cols, int sheet)
        {
            var s = Sheet(sheet);
            if (s == null) return;
            s.Cols = Math.Max(1, cols - 1);
            Changed();
        }

        public void SetRows(int rows, int sheet)
        {
            var s = Sheet(sheet);
            if (s == null) return;
            s.Rows = Math.Max(1, rows - 1);
            Changed();
        }

        /// <summary>
        /// 在 at 处插入 count 张空表页，其后表页上的单元格变量、区域变量随之后移
        /// </summary>
        public void InsertSheet(int at, int count)
        {
            at = Math.Max(0, Math.Min(at, _sheets.Count));
            for (int i = 0; i < count; i++) _sheets.Insert(at + i, NewSheet(at + i));
            foreach (var v in _vars)
                if (v.Type != VarString && v.Sheet >= at) v.Sheet += count;
            if (_curSheet >= at && _sheets.Count > count) _curSheet += count;
            Changed();
        }

        /// <summary>
        /// 删除 sheet 起的 count 张表页，表页上的单元格变量、区域变量一并删除，其后的前移
        /// </summary>
        public void DeleteSheet(int sheet, int count)
        {
            if (Sheet(sheet) == null) return;
            count = Math.Min(count, _sheets.Count - sheet);
            EndEdit(false);
            _sheets.RemoveRange(sheet, count);
            _vars.RemoveAll(v => v.Type != VarString && v.Sheet >= sheet && v.Sheet < sheet + count);
            foreach (var v in _vars)
                if (v.Type != VarString && v.Sheet >= sheet + count) v.Sheet -= count;
            if (_sheets.Count == 0) _sheets.Add(NewSheet(0));
            if (_curSheet >= _sheets.Count) _curSheet = _sheets.Count - 1;
            Changed();
        }

        public void DeleteSheet(int sheet) => DeleteSheet(sheet, 1);

        /// <summary>
        /// 复制表页的格子内容（不含变量）。调用方有两种用法：
        /// second 等于表页数时为 (源页, 新页序号)，在末尾追加 first 的副本；
        /// 两者都是已有表页时为 (目标页, 源页)，把 second 的内容复制到 first。
        /// </summary>
        public void CopySheet(int first, int second)
        {
            if (second == _sheets.Count && Sheet(first) != null)
            {
                _sheets.Add(_sheets[first].Clone());
            }
            else if (Sheet(first) != null && Sheet(second) != null && first != second)
            {
                var label = _sheets[first].Label;
                _sheets[first] = _sheets[second].Clone();
                _sheets[first].Label = label;
            }
            else
            {
                return;
            }
            Changed();
        }

        #endregion

        #region 单元格

        private static long Key(int col, int row) => ((long)row << 20) | (uint)col;

        private CellData Get(int col, int row, int sheet)
        {
            CellData c = null;
            Sheet(sheet)?.Cells.TryGetValue(Key(col, row), out c);
            return c;
        }

        /// <summary>
        /// 取得（必要时新建）单元格，超出表页范围时扩大表页；位置无效时返回 null
        /// </summary>
        private CellData Use(int col, int row, int sheet)
        {
            var s = Sheet(sheet);
            if (s == null || col < 1 || row < 1) return null;
            if (!s.Cells.TryGetValue(Key(col, row), out var c)) s.Cells[Key(col, row)] = c = new CellData();
            s.Cols = Math.Max(s.Cols, col);
            s.Rows = Math.Max(s.Rows, row);
            return c;
        }

        private void Set(int col, int row, int sheet, Action<CellData> set)
        {
            var c = Use(col, row, sheet);
            if (c == null) return;
            set(c);
            Changed();
        }

        public void SetCellString(int col, int row, int sheet, string text)
        {
            Set(col, row, sheet, c => { c.Text = text; c.Number = null; });
        }

        /// <summary>
        /// 文字；数值按数字格式显示（5 为百分比）
        /// </summary>
        public string GetCellString(int col, int row, int sheet)
        {
            var c = Get(col, row, sheet);
            if (c == null) return string.Empty;
            if (c.Number.HasValue)
                return c.NumType == 5 ? $"{Math.Round(c.Number.Value * 100, 10)}%" : c.Number.Value.ToString();
            return c.Text ?? string.Empty;
        }

        public void SetCellDouble(int col, int row, int sheet, double value)
        {
            Set(col, row, sheet, c => { c.Number = value; c.Text = null; });
        }

        public double GetCellDouble(int col, int row, int sheet)
        {
            var c = Get(col, row, sheet);
            if (c?.Number != null) return c.Number.Value;
            double.TryParse(c?.Text, out var v);
            return v;
        }

        public void SetCellNote(int col, int row, int sheet, string note) => Set(col, row, sheet, c => c.Note = note);

        public string GetCellNote(int col, int row, int sheet) => Get(col, row, sheet)?.Note ?? string.Empty;

        public void SetCellTip(int col, int row, int sheet, string tip) => Set(col, row, sheet, c => c.Tip = tip);

        public string GetCellTip(int col, int row, int sheet) => Get(col, row, sheet)?.Tip ?? string.Empty;

        public void SetCellNumType(int col, int row, int sheet, int type) => Set(col, row, sheet, c => c.NumType = type);

        public int GetCellNumType(int col, int row, int sheet) => Get(col, row, sheet)?.NumType ?? 0;

        public void SetCellDateStyle(int col, int row, int sheet, int style) => Set(col, row, sheet, c => c.DateStyle = style);

        public int GetCellDateStyle(int col, int row, int sheet) => Get(col, row, sheet)?.DateStyle ?? 0;

        /// <summary>
        /// 单元格图片：image 为图片序号（0 为不合格标记），-1 清除（连同右上角标记）；其余参数为显示方式，替身不区分
        /// </summary>
        public void SetCellImage(int col, int row, int sheet, int image, int style, int hAlign, int vAlign)
        {
            Set(col, row, sheet, c => { c.Image = image; c.CornerMark &= image >= 0; });
        }

        /// <summary>
        /// 没有图片时为 -1
        /// </summary>
        public int GetCellImageIndex(int col, int row, int sheet) => Get(col, row, sheet)?.Image ?? -1;

        /// <summary>
        /// 右上角标记（超限标记）
        /// </summary>
        public void SetCellCornerMark(int col, int row, int sheet, bool mark) => Set(col, row, sheet, c => c.CornerMark = mark);

        public bool GetCellCornerMark(int col, int row, int sheet) => Get(col, row, sheet)?.CornerMark ?? false;

        /// <summary>
        /// 背景色（ARGB），0 为无
        /// </summary>
        public void SetCellBackColor(int col, int row, int sheet, int argb) => Set(col, row, sheet, c => c.BackColor = argb);

        public int GetCellBackColor(int col, int row, int sheet) => Get(col, row, sheet)?.BackColor ?? 0;

        /// <summary>
        /// 文字颜色（ARGB），0 为默认
        /// </summary>
        public void SetCellTextColor(int col, int row, int sheet, int argb) => Set(col, row, sheet, c => c.TextColor = argb);

        public int GetCellTextColor(int col, int row, int sheet) => Get(col, row, sheet)?.TextColor ?? 0;

        /// <summary>
        /// 单元格类型码（4 为复选框）
        /// </summary>
        public void SetCellType(int col, int row, int sheet, int type) => Set(col, row, sheet, c => c.CellType = type);

        public int GetCellType(int col, int row, int sheet) => Get(col, row, sheet)?.CellType ?? 0;

        /// <summary>
        /// 输入类型码（1 为禁止输入，5 为只读）
        /// </summary>
        public void SetCellInput(int col, int row, int sheet, int type) => Set(col, row, sheet, c => c.InputType = type);

        public int GetCellInput(int col, int row, int sheet) => Get(col, row, sheet)?.InputType ?? 0;

        /// <summary>
        /// 复选框状态；接口设置不触发 CheckCellChanged，界面上勾选才触发
        /// </summary>
        public void SetCellCheck(int col, int row, int sheet, bool check) => Set(col, row, sheet, c => c.Checked = check);

        public bool GetCellCheck(int col, int row, int sheet) => Get(col, row, sheet)?.Checked ?? false;

        /// <summary>
        /// 画区域表格线。borderType：0 全部，1 外框，2 左，3 右，4 上，5 下；lineType：1 无线，2 细，3 中，4 粗，5-7 虚线类
        /// </summary>
        public void DrawGridLine(int col1, int row1, int col2, int row2, int sheet, int borderType, int lineType)
        {
            for (int r = row1; r <= row2; r++)
                for (int c = col1; c <= col2; c++)
                {
                    var cell = Use(c, r, sheet);
                    if (cell == null) continue;
                    cell.Borders = cell.Borders ?? new int[4];
                    // 左、上、右、下
                    bool all = borderType == 0, outer = borderType == 1;
                    if (all || (outer && c == col1) || (borderType == 2 && c == col1)) cell.Borders[0] = lineType;
                    if (all || (outer && r == row1) || (borderType == 4 && r == row1)) cell.Borders[1] = lineType;
                    if (all || (outer && c == col2) || (borderType == 3 && c == col2)) cell.Borders[2] = lineType;
                    if (all || (outer && r == row2) || (borderType == 5 && r == row2)) cell.Borders[3] = lineType;
                }
            Changed();
        }

        #endregion

        #region 合并

        private int[] FindMerge(int col, int row, int sheet)
        {
            var s = Sheet(sheet);
            if (s == null) return null;
            foreach (var m in s.Merges)
                if (col >= m[0] && col <= m[2] && row >= m[1] && row <= m[3]) return m;
            return null;
        }

        /// <summary>
        /// 合并区域，与之相交的原合并块并入新块
        /// </summary>
        public void MergeCells(int col1, int row1, int col2, int row2, int sheet)
        {
            var s = Sheet(sheet);
            if (s == null) return;
            int[] m = { Math.Min(col1, col2), Math.Min(row1, row2), Math.Max(col1, col2), Math.Max(row1, row2) };
            for (bool grown = true; grown;)
            {
                grown = false;
                foreach (var o in s.Merges.ToArray())
                    if (o[0] <= m[2] && o[2] >= m[0] && o[1] <= m[3] && o[3] >= m[1])
                    {
                        s.Merges.Remove(o);
                        int[] n = { Math.Min(m[0], o[0]), Math.Min(m[1], o[1]), Math.Max(m[2], o[2]), Math.Max(m[3], o[3]) };
                        grown |= n[0] != m[0] || n[1] != m[1] || n[2] != m[2] || n[3] != m[3];
                        m = n;
                    }
            }
            if (m[0] != m[2] || m[1] != m[3]) s.Merges.Add(m);
            Use(m[2], m[3], sheet);
            Changed();
        }

        /// <summary>
        /// 取消单元格所在的合并块；返回原块范围，未合并时为单元格本身
        /// </summary>
        public void UnmergeCells(int col, int row, int sheet, ref int col1, ref int row1, ref int col2, ref int row2)
        {
            GetMergeRange(col, row, sheet, ref col1, ref row1, ref col2, ref row2);
            var m = FindMerge(col, row, sheet);
            if (m == null) return;
            Sheet(sheet).Merges.Remove(m);
            Changed();
        }

        /// <summary>
        /// 单元格所在合并块的范围；未合并时为单元格本身，返回是否合并
        /// </summary>
        public bool GetMergeRange(int col, int row, int sheet, ref int col1, ref int row1, ref int col2, ref int row2)
        {
            var m = FindMerge(col, row, sheet);
            col1 = m?[0] ?? col;
            row1 = m?[1] ?? row;
            col2 = m?[2] ?? col;
            row2 = m?[3] ?? row;
            return m != null;
        }

        #endregion

        #region 当前单元格与选择区

        public int GetCurrentCol() => _curCol;

        public int GetCurrentRow() => _curRow;

        /// <summary>
        /// 移到当前表页的某个单元格并滚动到可见
        /// </summary>
        public void MoveToCell(int col, int row)
        {
            EndEdit(true);
            _curCol = Math.Max(1, col);
            _curRow = Math.Max(1, row);
            _selCol1 = _selCol2 = _curCol;
            _selRow1 = _selRow2 = _curRow;
            ScrollToCurrent();
            ReDraw();
        }

        public void SelectRange(int col1, int row1, int col2, int row2)
        {
            _selCol1 = Math.Max(1, Math.Min(col1, col2));
            _selRow1 = Math.Max(1, Math.Min(row1, row2));
            _selCol2 = Math.Max(col1, col2);
            _selRow2 = Math.Max(row1, row2);
            ReDraw();
        }

        /// <summary>
        /// 当前表页的选择区
        /// </summary>
        public void GetSelectRange(ref int col1, ref int row1, ref int col2, ref int row2)
        {
            col1 = _selCol1;
            row1 = _selRow1;
            col2 = _selCol2;
            row2 = _selRow2;
        }

        #endregion

        #region 变量

        private VarData FindVar(string name) => name == null ? null : _vars.Find(v => v.Name == name);

        private VarData DefineVar(string name, int type)
        {
            var v = FindVar(name);
            if (v == null) _vars.Add(v = new VarData { Name = name });
            v.Type = type;
            Changed();
            return v;
        }

        public void DefineStringVar(string name, string value) => DefineVar(name, VarString).Value = value;

        /// <summary>
        /// 读字符串变量，不存在时返回 false
        /// </summary>
        public bool GetStringVar(string name, ref string value)
        {
            var v = FindVar(name);
            if (v == null || v.Type != VarString) return false;
            value = v.Value;
            return true;
        }

        public void DefineCellVar(string name, int col, int row, int sheet)
        {
            var v = DefineVar(name, VarCell);
            v.Col1 = v.Col2 = col;
            v.Row1 = v.Row2 = row;
            v.Sheet = sheet;
        }

        public bool GetCellVar(string name, ref int col, ref int row, ref int sheet)
        {
            var v = FindVar(name);
            if (v == null || v.Type != VarCell) return false;
            col = v.Col1;
            row = v.Row1;
            sheet = v.Sheet;
            return true;
        }

        public void DefineAreaVar(string name, int col1, int row1, int col2, int row2, int sheet)
        {
            var v = DefineVar(name, VarArea);
            v.Col1 = col1;
            v.Row1 = row1;
            v.Col2 = col2;
            v.Row2 = row2;
            v.Sheet = sheet;
        }

        /// <summary>
        /// 区域变量的范围，sheet 为所在表页；不存在时各值为 0 并返回 false
        /// </summary>
        public bool GetAreaVar(string name, ref int col1, ref int row1, ref int col2, ref int row2, ref int sheet)
        {
            var v = FindVar(name);
            bool ok = v != null && v.Type == VarArea;
            col1 = ok ? v.Col1 : 0;
            row1 = ok ? v.Row1 : 0;
            col2 = ok ? v.Col2 : 0;
            row2 = ok ? v.Row2 : 0;
            sheet = ok ? v.Sheet : 0;
            return ok;
        }

        /// <summary>
        /// 变量序号，不存在时为 -1
        /// </summary>
        public int GetIndex(string name) => name == null ? -1 : _vars.FindIndex(v => v.Name == name);

        /// <summary>
        /// 按序号删除变量，序号无效时不做任何事
        /// </summary>
        public void DeleteVar(int index)
        {
            if (index < 0 || index >= _vars.Count) return;
            _vars.RemoveAt(index);
            Changed();
        }

        public int GetVarCount() => _vars.Count;

        public bool EnumVar(int index, ref string name, ref int type)
        {
            if (index < 0 || index >= _vars.Count) return false;
            name = _vars[index].Name;
            type = _vars[index].Type;
            return true;
        }

        /// <summary>
        /// 单元格上的单元格变量名，没有时为空串
        /// </summary>
        public string FindCellVar(int col, int row, int sheet)
        {
            return _vars.Find(v => v.Type == VarCell && v.Col1 == col && v.Row1 == row && v.Sheet == sheet)?.Name ?? string.Empty;
        }

        #endregion

        #region 内容

        /// <summary>
        /// 修改标记；任何内容改动都会置上，载入内容后清除
        /// </summary>
        public bool CheckModified() => _modified;

        public void SetModified(bool modified) => _modified = modified;

        private void Changed()
        {
            _modified = true;
            ReDraw();
        }

        public byte[] GetContent()
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms, Encoding.UTF8))
                {
                    w.Write(ContentMagic);
                    w.Write(_curSheet);
                    w.Write(_landscape);
                    w.Write(_margin);
                    w.Write(_sheets.Count);
                    foreach (var s in _sheets) WriteSheet(w, s);
                    w.Write(_vars.Count);
                    foreach (var v in _vars)
                    {
                        w.Write(v.Name ?? string.Empty);
                        w.Write(v.Type);
                        WriteString(w, v.Value);
                        foreach (var i in new[] { v.Sheet, v.Col1, v.Row1, v.Col2, v.Row2 }) w.Write(i);
                    }
                }
                return ms.ToArray();
            }
        }

        private static void WriteString(BinaryWriter w, string s)
        {
            w.Write(s != null);
            if (s != null) w.Write(s);
        }

        private static string ReadString(BinaryReader r) => r.ReadBoolean() ? r.ReadString() : null;

        private static void WriteSheet(BinaryWriter w, SheetData s)
        {
            w.Write(s.Label ?? string.Empty);
            w.Write(s.Cols);
            w.Write(s.Rows);
            w.Write(s.Merges.Count);
            foreach (var m in s.Merges) foreach (var i in m) w.Write(i);
            w.Write(s.Cells.Count);
            foreach (var kv in s.Cells)
            {
                var c = kv.Value;
                w.Write(kv.Key);
                WriteString(w, c.Text);
                w.Write(c.Number.HasValue);
                if (c.Number.HasValue) w.Write(c.Number.Value);
                WriteString(w, c.Note);
                WriteString(w, c.Tip);
                foreach (var i in new[] { c.NumType, c.DateStyle, c.Image, c.BackColor, c.TextColor, c.CellType, c.InputType }) w.Write(i);
                w.Write(c.CornerMark);
                w.Write(c.Checked);
                w.Write(c.Borders != null);
                if (c.Borders != null) foreach (var i in c.Borders) w.Write(i);
                WriteEditParts(w, c);
            }
        }

        private static SheetData ReadSheet(BinaryReader r)
        {
            var s = new SheetData { Label = r.ReadString(), Cols = r.ReadInt32(), Rows = r.ReadInt32() };
            for (int n = r.ReadInt32(); n > 0; n--) s.Merges.Add(new[] { r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32() });
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                var key = r.ReadInt64();
                var c = new CellData { Text = ReadString(r) };
                if (r.ReadBoolean()) c.Number = r.ReadDouble();
                c.Note = ReadString(r);
                c.Tip = ReadString(r);
                c.NumType = r.ReadInt32();
                c.DateStyle = r.ReadInt32();
                c.Image = r.ReadInt32();
                c.BackColor = r.ReadInt32();
                c.TextColor = r.ReadInt32();
                c.CellType = r.ReadInt32();
                c.InputType = r.ReadInt32();
                c.CornerMark = r.ReadBoolean();
                c.Checked = r.ReadBoolean();
                if (r.ReadBoolean()) c.Borders = new[] { r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32() };
                ReadEditParts(r, c);
                s.Cells[key] = c;
            }
            return s;
        }

        /// <summary>
        /// 解析内容；空内容为一张空表页的工作簿，其他格式抛出 InvalidDataException
        /// </summary>
        private static Book Parse(byte[] content)
        {
            var book = new Book();
            if (content != null && content.Length > 0)
            try
            {
                using (var r = new BinaryReader(new MemoryStream(content), Encoding.UTF8))
                {
                    if (r.ReadString() != ContentMagic) throw new InvalidDataException();
                    book.CurSheet = r.ReadInt32();
                    book.Landscape = r.ReadBoolean();
                    book.Margin = r.ReadInt32();
                    for (int n = r.ReadInt32(); n > 0; n--) book.Sheets.Add(ReadSheet(r));
                    for (int n = r.ReadInt32(); n > 0; n--)
                    {
                        var v = new VarData { Name = r.ReadString(), Type = r.ReadInt32(), Value = ReadString(r) };
                        v.Sheet = r.ReadInt32();
                        v.Col1 = r.ReadInt32();
                        v.Row1 = r.ReadInt32();
                        v.Col2 = r.ReadInt32();
                        v.Row2 = r.ReadInt32();
                        book.Vars.Add(v);
                    }
                }
            }
            catch (Exception e) when (!(e is InvalidDataException))
            {
                throw new InvalidDataException("表格内容格式无法识别", e);
            }
            if (book.Sheets.Count == 0) book.Sheets.Add(NewSheet(0));
            return book;
        }

        /// <summary>
        /// 载入内容，替换全部表页和变量，清除修改标记
        /// </summary>
        public void SetContent(byte[] content)
        {
            var book = Parse(content);
            EndEdit(false);
            _sheets = book.Sheets;
            _vars = book.Vars;
            _landscape = book.Landscape;
            _margin = book.Margin;
            _curSheet = Math.Max(0, Math.Min(book.CurSheet, _sheets.Count - 1));
            _curCol = _curRow = _selCol1 = _selRow1 = _selCol2 = _selRow2 = 1;
            _modified = false;
            ReDraw();
            ContentLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 打开本替身格式的文件，password 不使用
        /// </summary>
        public int OpenFile(string path, string password)
        {
            SetContent(File.ReadAllBytes(path));
            return 1;
        }

        /// <summary>
        /// 以本替身格式保存，type 不使用
        /// </summary>
        public int SaveFile(string path, int type)
        {
            File.WriteAllBytes(path, GetContent());
            return 1;
        }

        /// <summary>
        /// 把文件中自 fromSheet 起的 count 张表页插入到 at 处，其后表页上的单元格变量、区域变量后移
        /// </summary>
        public int InsertSheetFromFile(string path, int fromSheet, int count, int at)
        {
            var book = Parse(File.ReadAllBytes(path));
            count = Math.Max(0, Math.Min(count, book.Sheets.Count - fromSheet));
            at = Math.Max(0, Math.Min(at, _sheets.Count));
            InsertSheet(at, count);
            for (int i = 0; i < count; i++) _sheets[at + i] = book.Sheets[fromSheet + i];
            Changed();
            return 1;
        }

        #endregion
    }
}
