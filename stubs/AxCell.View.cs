// 替身说明：表格控件替身（见 AxCell.cs 开头）的界面部分：朴素地画出表格，鼠标选择，键盘移动和输入。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        internal const int ColW = 80, RowH = 24;
        private const int HeadW = 40, HeadH = 22, TabH = 24, GridTop = TabH + HeadH;

        private TextBox _editor;
        private bool _editing;
        private int _editCol, _editRow, _editSheet;
        private bool _dragging;

        private void InitView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            AutoScroll = true;
            _editor = new TextBox { Visible = false, BorderStyle = BorderStyle.FixedSingle, Multiline = true };
            _editor.KeyDown += Editor_KeyDown;
            Controls.Add(_editor);
        }

        /// <summary>
        /// 重画；可在任意线程调用
        /// </summary>
        public void ReDraw()
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke((Action)ReDraw);
                return;
            }
            var s = Sheet(_curSheet);
            if (s != null) AutoScrollMinSize = new Size(HeadW + s.Cols * ColW + ColW, GridTop + s.Rows * RowH + RowH);
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ReDraw();
        }

        #region 画表格

        /// <summary>
        /// 范围内各单元格（合并块算一个）的左上角行列与矩形，矩形以第 1 列第 1 行左上角为原点
        /// </summary>
        internal IEnumerable<(int col, int row, RectangleF rect)> Blocks(int sheet, int col1, int row1, int col2, int row2)
        {
            var done = new HashSet<int[]>();
            for (int r = row1; r <= row2; r++)
                for (int c = col1; c <= col2; c++)
                {
                    var m = FindMerge(c, r, sheet);
                    if (m == null)
                        yield return (c, r, new RectangleF((c - 1) * ColW, (r - 1) * RowH, ColW, RowH));
                    else if (done.Add(m))
                        yield return (m[0], m[1], new RectangleF((m[0] - 1) * ColW, (m[1] - 1) * RowH, (m[2] - m[0] + 1) * ColW, (m[3] - m[1] + 1) * RowH));
                }
        }

        /// <summary>
        /// 画一个表页的一部分：背景、文字、图片标记、复选框和表格线。屏幕、打印预览共用
        /// </summary>
        internal void PaintSheet(Graphics g, int sheet, float ox, float oy, int col1, int row1, int col2, int row2, bool colour, Color lineColor)
        {
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var linePen = new Pen(lineColor))
                foreach (var (col, row, rc) in Blocks(sheet, col1, row1, col2, row2))
                {
                    var r = new RectangleF(rc.X + ox, rc.Y + oy, rc.Width, rc.Height);
                    var c = Get(col, row, sheet);
                    if (colour && c != null && c.BackColor != 0)
                        using (var b = new SolidBrush(Color.FromArgb(c.BackColor))) g.FillRectangle(b, r);
                    g.DrawRectangle(linePen, r.X, r.Y, r.Width, r.Height);
                    if (c == null) continue;
                    PaintPicture(g, c, r);
                    var text = GetCellString(col, row, sheet);
                    var tr = RectangleF.Inflate(r, -3, -1);
                    if (c.CellType == 4)
                    {
                        ControlPaint.DrawCheckBox(g, (int)tr.X, (int)(tr.Y + (tr.Height - 13) / 2), 13, 13, c.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                        tr = new RectangleF(tr.X + 16, tr.Y, Math.Max(0, tr.Width - 16), tr.Height);
                    }
                    format.Alignment = c.Number.HasValue ? StringAlignment.Far : StringAlignment.Near;
                    using (var b = new SolidBrush(colour && c.TextColor != 0 ? Color.FromArgb(c.TextColor) : ForeColor))
                        g.DrawString(text, Font, b, tr, format);
                    if (c.Image >= 0)
                        using (var p = new Pen(c.Image == 0 ? Color.Red : Color.Blue, 2))
                        {
                            var x = r.Right - 14;
                            var y = r.Y + (r.Height - 10) / 2;
                            g.DrawEllipse(p, x, y, 10, 10);
                            if (c.Image == 0) g.DrawLine(p, x + 2, y + 2, x + 8, y + 8);
                        }
                    if (c.CornerMark) g.FillPolygon(Brushes.Red, new[] { new PointF(r.Right - 8, r.Y), new PointF(r.Right, r.Y), new PointF(r.Right, r.Y + 8) });
                    if (!string.IsNullOrEmpty(c.Tip)) g.FillPolygon(Brushes.OrangeRed, new[] { new PointF(r.X, r.Y), new PointF(r.X + 6, r.Y), new PointF(r.X, r.Y + 6) });
                    if (c.Borders != null)
                    {
                        var pts = new[] { (r.Left, r.Top, r.Left, r.Bottom), (r.Left, r.Top, r.Right, r.Top), (r.Right, r.Top, r.Right, r.Bottom), (r.Left, r.Bottom, r.Right, r.Bottom) };
                        for (int i = 0; i < 4; i++)
                        {
                            int t = c.Borders[i];
                            if (t < 2) continue;
                            using (var p = new Pen(Color.Black, t == 3 ? 2 : t == 4 ? 3 : 1))
                            {
                                if (t >= 5) p.DashStyle = t == 5 ? DashStyle.Dash : t == 6 ? DashStyle.Dot : DashStyle.DashDot;
                                g.DrawLine(p, pts[i].Item1, pts[i].Item2, pts[i].Item3, pts[i].Item4);
                            }
                        }
                    }
                }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var s = Sheet(_curSheet);
            if (s == null) return;
            var g = e.Graphics;
            float ox = AutoScrollPosition.X + HeadW, oy = AutoScrollPosition.Y + GridTop;
            int c1 = Math.Max(1, (int)(-AutoScrollPosition.X / ColW)), r1 = Math.Max(1, (int)(-AutoScrollPosition.Y / RowH));
            int c2 = c1 + ClientSize.Width / ColW + 1, r2 = r1 + ClientSize.Height / RowH + 1;
            PaintSheet(g, _curSheet, ox, oy, c1, r1, c2, r2, true, Color.LightGray);

            // 选择区与当前单元格
            int a1 = 0, b1 = 0, a2 = 0, b2 = 0;
            GetMergeRange(_curCol, _curRow, _curSheet, ref a1, ref b1, ref a2, ref b2);
            using (var sel = new SolidBrush(Color.FromArgb(50, Color.RoyalBlue)))
                g.FillRectangle(sel, ox + (_selCol1 - 1) * ColW, oy + (_selRow1 - 1) * RowH, (_selCol2 - _selCol1 + 1) * ColW, (_selRow2 - _selRow1 + 1) * RowH);
            using (var cur = new Pen(Color.RoyalBlue, 2))
                g.DrawRectangle(cur, ox + (a1 - 1) * ColW, oy + (b1 - 1) * RowH, (a2 - a1 + 1) * ColW, (b2 - b1 + 1) * RowH);

            // 行号、列标
            using (var head = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, GridTop);
                g.FillRectangle(SystemBrushes.Control, 0, 0, HeadW, ClientSize.Height);
                for (int c = c1; c <= c2; c++)
                {
                    var r = new RectangleF(ox + (c - 1) * ColW, TabH, ColW, HeadH);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(ColumnName(c), Font, Brushes.Black, r, head);
                }
                for (int row = r1; row <= r2; row++)
                {
                    var r = new RectangleF(0, oy + (row - 1) * RowH, HeadW, RowH);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(row.ToString(), Font, Brushes.Black, r, head);
                }
                g.FillRectangle(SystemBrushes.Control, 0, 0, HeadW, GridTop);

                // 表页标签
                for (int i = 0; i < _sheets.Count; i++)
                {
                    var r = TabRect(i);
                    g.FillRectangle(i == _curSheet ? Brushes.White : SystemBrushes.ControlLight, r);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(_sheets[i].Label, Font, Brushes.Black, r, head);
                }
            }
        }

        private static string ColumnName(int col)
        {
            var name = string.Empty;
            for (; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        private Rectangle TabRect(int index) => new Rectangle(HeadW + index * 90, 0, 90, TabH - 1);

        #endregion

        #region 鼠标与键盘

        /// <summary>
        /// 屏幕坐标处的单元格（合并块取左上角），不在表格内时返回 false
        /// </summary>
        private bool HitCell(Point p, out int col, out int row)
        {
            col = (p.X - AutoScrollPosition.X - HeadW) / ColW + 1;
            row = (p.Y - AutoScrollPosition.Y - GridTop) / RowH + 1;
            if (p.X < HeadW || p.Y < GridTop) return false;
            int c = 0, d = 0;
            GetMergeRange(col, row, _curSheet, ref col, ref row, ref c, ref d);
            return true;
        }

        private bool CanEdit(int col, int row)
        {
            var input = GetCellInput(col, row, _curSheet);
            return !WorkbookReadonly && input != 1 && input != 5 && !GetCellLocked(col, row, _curSheet);
        }

        private void SetCurrent(int col, int row)
        {
            MoveToCell(col, row);
            AllowMove?.Invoke(this, new _DCell2000Events_AllowMoveEvent());
            SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent());
        }

        private void ScrollToCurrent()
        {
            if (!IsHandleCreated || InvokeRequired) return;
            int x = (_curCol - 1) * ColW, y = (_curRow - 1) * RowH;
            int sx = -AutoScrollPosition.X, sy = -AutoScrollPosition.Y;
            int w = ClientSize.Width - HeadW - ColW, h = ClientSize.Height - GridTop - RowH;
            if (x < sx) sx = x; else if (x > sx + w) sx = x - w;
            if (y < sy) sy = y; else if (y > sy + h) sy = y - h;
            AutoScrollPosition = new Point(Math.Max(0, sx), Math.Max(0, sy));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            for (int i = 0; i < _sheets.Count; i++)
                if (TabRect(i).Contains(e.Location))
                {
                    SetCurSheet(i);
                    return;
                }
            if (!HitCell(e.Location, out var col, out var row)) return;
            EndEdit(true);
            SetCurrent(col, row);
            _dragging = true;
            if (GetCellType(col, row, _curSheet) == 4 && CanEdit(col, row))
            {
                SetCellCheck(col, row, _curSheet, !GetCellCheck(col, row, _curSheet));
                CheckCellChanged?.Invoke(this, new _DCell2000Events_CheckCellChangedEvent(col, row));
            }
            MouseLClick?.Invoke(this, new _DCell2000Events_MouseLClickEvent());
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging || !HitCell(e.Location, out var col, out var row)) return;
            int a1 = 0, b1 = 0, a2 = 0, b2 = 0;
            GetMergeRange(col, row, _curSheet, ref a1, ref b1, ref a2, ref b2);
            SelectRange(Math.Min(_curCol, a1), Math.Min(_curRow, b1), Math.Max(_curCol, a2), Math.Max(_curRow, b2));
            SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent());
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!HitCell(e.Location, out var col, out var row)) return;
            MouseDClick?.Invoke(this, new _DCell2000Events_MouseDClickEvent(col, row));
            if (GetCellType(col, row, _curSheet) != 4) BeginEdit(null);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) is Keys.Up or Keys.Down or Keys.Left or Keys.Right or Keys.Enter or Keys.Tab || base.IsInputKey(keyData);
        }

        /// <summary>
        /// 输入的字符都归表格（开始编辑），不作为窗体的菜单助记键
        /// </summary>
        protected override bool IsInputChar(char charCode) => !char.IsControl(charCode) || base.IsInputChar(charCode);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDownEvent?.Invoke(this, new _DCell2000Events_KeyDownEvent((int)e.KeyCode, (e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0)));
            int a1 = 0, b1 = 0, a2 = 0, b2 = 0;
            GetMergeRange(_curCol, _curRow, _curSheet, ref a1, ref b1, ref a2, ref b2);
            switch (e.KeyCode)
            {
                case Keys.Up: SetCurrent(_curCol, b1 - 1); break;
                case Keys.Down: case Keys.Enter: SetCurrent(_curCol, b2 + 1); break;
                case Keys.Left: SetCurrent(a1 - 1, _curRow); break;
                case Keys.Right: case Keys.Tab: SetCurrent(a2 + 1, _curRow); break;
                case Keys.F2: BeginEdit(null); break;
                case Keys.Space when GetCellType(_curCol, _curRow, _curSheet) == 4 && CanEdit(_curCol, _curRow):
                    SetCellCheck(_curCol, _curRow, _curSheet, !GetCellCheck(_curCol, _curRow, _curSheet));
                    CheckCellChanged?.Invoke(this, new _DCell2000Events_CheckCellChangedEvent(_curCol, _curRow));
                    break;
                case Keys.Delete:
                    if (WorkbookReadonly) break;
                    for (int r = _selRow1; r <= _selRow2; r++)
                        for (int c = _selCol1; c <= _selCol2; c++)
                            if (CanEdit(c, r) && Get(c, r, _curSheet) != null) SetCellString(c, r, _curSheet, string.Empty);
                    EditFinish?.Invoke(this, new _DCell2000Events_EditFinishEvent());
                    break;
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar) && !(e.KeyChar == ' ' && GetCellType(_curCol, _curRow, _curSheet) == 4)) BeginEdit(e.KeyChar.ToString());
        }

        private void BeginEdit(string first)
        {
            if (!CanEdit(_curCol, _curRow) || GetCellType(_curCol, _curRow, _curSheet) == 4) return;
            int a1 = 0, b1 = 0, a2 = 0, b2 = 0;
            GetMergeRange(_curCol, _curRow, _curSheet, ref a1, ref b1, ref a2, ref b2);
            _editCol = a1;
            _editRow = b1;
            _editSheet = _curSheet;
            _editing = true;
            _editor.Bounds = new Rectangle(AutoScrollPosition.X + HeadW + (a1 - 1) * ColW, AutoScrollPosition.Y + GridTop + (b1 - 1) * RowH, (a2 - a1 + 1) * ColW + 1, (b2 - b1 + 1) * RowH + 1);
            _editor.Text = first ?? GetCellString(a1, b1, _curSheet);
            _editor.Visible = true;
            _editor.Focus();
            _editor.SelectionStart = _editor.Text.Length;
        }

        /// <summary>
        /// 结束单元格编辑；commit 为 true 时把输入写入单元格并触发 EditFinish
        /// </summary>
        private void EndEdit(bool commit)
        {
            if (!_editing) return;
            if (InvokeRequired)
            {
                Invoke((Action)(() => EndEdit(commit)));
                return;
            }
            _editing = false;
            var focused = _editor.Focused;
            _editor.Visible = false;
            // 焦点回到表格：Mono 的容器总把焦点转给它记下的活动控件（隐藏的编辑框），移出再放回以清除该记录
            Controls.Remove(_editor);
            Controls.Add(_editor);
            if (focused) Focus();
            if (!commit) return;
            if (_editor.Text != GetCellString(_editCol, _editRow, _editSheet))
            {
                SaveUndo();
                SetCellString(_editCol, _editRow, _editSheet, _editor.Text);
            }
            EditFinish?.Invoke(this, new _DCell2000Events_EditFinishEvent());
        }

        /// <summary>
        /// 提交正在编辑的输入
        /// </summary>
        public void SaveEdit() => EndEdit(true);

        /// <summary>
        /// 正在编辑该单元格时返回编辑框中的文字，否则返回 null
        /// </summary>
        public string GetEditText(int col, int row, int sheet)
        {
            return _editing && _editCol == col && _editRow == row && _editSheet == sheet ? _editor.Text : null;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                EndEdit(false);
                Focus();
            }
            else if (e.KeyCode == Keys.Enter && !e.Alt)
            {
                e.SuppressKeyPress = true;
                EndEdit(true);
                Focus();
                int a1 = 0, b1 = 0, a2 = 0, b2 = 0;
                GetMergeRange(_curCol, _curRow, _curSheet, ref a1, ref b1, ref a2, ref b2);
                SetCurrent(_curCol, b2 + 1);
            }
        }

        #endregion
    }
}
