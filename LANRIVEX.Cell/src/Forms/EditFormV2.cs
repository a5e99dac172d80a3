/*
 * Hosts an editable grid with an edit toolbar, a row/column toolbar, a sheet toolbar, a context
 * menu and an optional read-only second grid beside it. Toolbar buttons and menu items call the
 * same public methods. Selection edits go through Edit, which reads the selection, saves an undo
 * snapshot, applies the change and may raise OnCellFormatChanged. Cut and copied cells live in a
 * static field shared by every instance. The format painter keeps its copied range until the next
 * left mouse-up on the grid. Grid events are re-raised as this form's events, with the form and
 * the grid as the first arguments.
 */
using AxCELL50Lib;
using LANRIVEX.Cell.Model;
using LANRIVEX.Cell.Models;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANRIVEX.Cell.Forms
{
    /// <summary>
    /// 表格编辑窗体：持有表格控件，带编辑工具栏、添加行列按钮、表页按钮和右键菜单，
    /// 并把表格的事件转发出去。编辑都作用于当前页的选择区，每次编辑都可撤销。
    /// </summary>
    public class EditFormV2 : Form
    {
        /// <summary>
        /// 复制、剪切下来的单元格，各表格共用
        /// </summary>
        private static object _clipboard;

        private readonly AxCell _cell = new AxCell { Dock = DockStyle.Fill };
        /// <summary>
        /// Created on the first OpenCell2 call, and disposed and nulled by CloseCell2, so it is
        /// null whenever the right panel is collapsed.
        /// </summary>
        private AxCell _cell2;
        /// <summary>
        /// Panel2 starts collapsed, so the main grid takes the full width until a second grid is
        /// opened.
        /// </summary>
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill, Panel2Collapsed = true };
        private readonly ToolStrip _tool1 = new ToolStrip();
        private readonly ToolStrip _tool2 = new ToolStrip();
        private readonly ToolStrip _sheetTool = new ToolStrip { Dock = DockStyle.Bottom };
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        /// <summary>
        /// 格式刷取下的格式，下一次在表格上选择后刷到选择区
        /// </summary>
        private object _formatBrush;

        /// <summary>
        /// Raised after each load, once undo history has been cleared, and after each undo or redo
        /// that reports success.
        /// </summary>
        public event Action<EditFormV2, AxCell> OnCellOpened;
        /// <summary>
        /// Raised after cut, All or Format pastes, format painting, lock changes and clears that
        /// include format; not after text, formula or image clears, or after adding an image.
        /// </summary>
        public event Action<EditFormV2, AxCell> OnCellFormatChanged;
        /// <summary>
        /// Carries the index the sheet had; it is raised after the sheet is gone.
        /// </summary>
        public event Action<EditFormV2, AxCell, int> OnCellSheetDeleted;
        /// <summary>
        /// The int is the new sheet's index, which is always the last position; the nullable int is
        /// the source sheet for a copy and null for a blank sheet.
        /// </summary>
        public event Action<EditFormV2, AxCell, int, int?> OnCellSheetAdded;
        public event Action<EditFormV2, AxCell, _DCell2000Events_SheetChangedEvent> OnCellSheetChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_SelChangedEvent> OnCellSelectChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_CheckCellChangedEvent> OnCellCheckCellChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_EditFinishEvent> OnCellEditFinish;
        public event Action<EditFormV2, AxCell, _DCell2000Events_MouseLClickEvent> OnCellMouseLClick;
        public event Action<EditFormV2, AxCell, _DCell2000Events_MouseDClickEvent> OnCellMouseDClick;
        public event Action<EditFormV2, AxCell, _DCell2000Events_AllowMoveEvent> OnCellCellMove;
        public event Action<EditFormV2, AxCell, _DCell2000Events_KeyDownEvent> OnCellKeyDown;

        public EditFormV2()
        {
            Text = "表格";
            Size = new Size(900, 600);

            // EditItems is called twice because a ToolStripItem can belong to only one strip, so
            // the toolbar and the menu each need their own items, wired to the same actions.
            _tool1.Items.AddRange(EditItems(false));
            _menu.Items.AddRange(EditItems(true));
            _tool2.Items.AddRange(new[] { Item(false, "增加行", AddRow), Item(false, "增加列", AddCol) });
            _sheetTool.Items.AddRange(new[]
            {
                Item(false, "添加页", AddSheet),
                Item(false, "复制页", CopySheet),
                Item(false, "删除页", () =>
                {
                    // DeleteSheet itself shows no prompt; the question is asked here, before it
                    // runs.
                    if (MessageBox.Show(this, "确定删除当前页？", "删除页", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DeleteSheet();
                    }
                }),
                Item(false, "重命名页", ShowRenameSheet),
            });
            // Docked controls are laid out from the last added to the first, so _tool1 sits at the
            // very top above _tool2, _sheetTool takes the bottom, and _split, added first, fills
            // what is left.
            _split.Panel1.Controls.Add(_cell);
            Controls.Add(_split);
            Controls.Add(_sheetTool);
            Controls.Add(_tool2);
            Controls.Add(_tool1);
            // The menu hangs on the grid only; MenuEnabled later sets or removes it.
            _cell.ContextMenuStrip = _menu;

            _cell.ContentLoaded += (o, e) =>
            {
                // History is cleared on every load, so undo cannot step back into content that was
                // there before.
                _cell.ClearUndo();
                OnCellOpened?.Invoke(this, _cell);
            };
            _cell.SheetChanged += (o, e) => OnCellSheetChanged?.Invoke(this, _cell, e);
            _cell.SelChanged += (o, e) => OnCellSelectChanged?.Invoke(this, _cell, e);
            // 单选规则先执行，事件收到时同一行的其他复选框已清除
            _cell.CheckCellChanged += new CellHandlers(_cell).Cell_CheckCellChanged_CheckOneInRow;
            _cell.CheckCellChanged += (o, e) => OnCellCheckCellChanged?.Invoke(this, _cell, e);
            _cell.EditFinish += (o, e) => OnCellEditFinish?.Invoke(this, _cell, e);
            _cell.MouseLClick += (o, e) => OnCellMouseLClick?.Invoke(this, _cell, e);
            _cell.MouseDClick += (o, e) => OnCellMouseDClick?.Invoke(this, _cell, e);
            _cell.AllowMove += (o, e) => OnCellCellMove?.Invoke(this, _cell, e);
            _cell.KeyDownEvent += (o, e) => OnCellKeyDown?.Invoke(this, _cell, e);
            _cell.MouseUp += (o, e) =>
            {
                // Left mouse-up ends a selection drag, so an armed brush lands on the new
                // selection; a right-click is ignored, so opening the menu does not use up the
                // brush.
                if (e.Button == MouseButtons.Left)
                {
                    PaintFormat();
                }
            };
        }

        #region 工具栏与菜单

        /// <summary>
        /// 编辑工具栏和右键菜单的项，调用同样的方法
        /// </summary>
        private ToolStripItem[] EditItems(bool menu)
        {
            // Group children are always built as menu items, whatever menu is, because they sit in
            // a drop-down. The 全部 clear passes 15, the sum of the 1, 2, 4 and 8 that the text,
            // formula, image and format clears pass, and acts on the selection only.
            return new[]
            {
                Item(menu, "撤销", UnDo),
                Item(menu, "重做", ReDo),
                new ToolStripSeparator(),
                Item(menu, "剪切", Cut),
                Item(menu, "复制", Copy),
                Item(menu, "粘贴", Paste),
                Item(menu, "选择性粘贴", PasteWhat),
                Item(menu, "全选", SelectAllCell),
                new ToolStripSeparator(),
                Item(menu, "格式刷", FormatPainter),
                Item(menu, "锁定/解锁", SetLockOrUnlock),
                Group(menu, "清除", Item(true, "文字", ClearCellText), Item(true, "图片", ClearCellImage), Item(true, "公式", ClearCellFormula),
                    Item(true, "格式", ClearCellFormat), Item(true, "全部", () => Clear(15, true))),
                Group(menu, "插入图片", Item(true, "来自文件", AddImageFromFile), Item(true, "截取屏幕", AddImageFromCutScreen)),
                Group(menu, "图形", Item(true, "三角形", CellAddSjx), Item(true, "圆形", CellAddYx), Item(true, "方形", CellAddFx),
                    Item(true, "正斜线", CellAddZxx), Item(true, "反斜线", CellAddFxx)),
            };
        }

        private static ToolStripItem Item(bool menu, string text, Action action)
        {
            // The flag picks a menu item for the context menu or a button for a toolbar; the click
            // ignores sender and args and just runs action.
            var item = menu ? new ToolStripMenuItem(text) : (ToolStripItem)new ToolStripButton(text);
            item.Click += (o, e) => action();
            return item;
        }

        private static ToolStripItem Group(bool menu, string text, params ToolStripItem[] items)
        {
            // A drop-down button on a toolbar or a submenu item in the menu; both expose
            // DropDownItems.
            var group = menu ? new ToolStripMenuItem(text) : (ToolStripDropDownItem)new ToolStripDropDownButton(text);
            group.DropDownItems.AddRange(items);
            return group;
        }

        #endregion

        #region 窗体设置

        /// <summary>
        /// Returns the main grid, never the comparison grid.
        /// </summary>
        public AxCell GetCell()
        {
            return _cell;
        }

        /// <summary>
        /// 能否添加、复制、删除、重命名表页
        /// </summary>
        public bool AllowEditSheet
        {
            // Hides only the sheet toolbar; the sheet methods stay callable from code.
            set { _sheetTool.Visible = value; }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        public bool MenuEnabled
        {
            // Setting false detaches the menu, so right-clicking the grid shows nothing.
            set { _cell.ContextMenuStrip = value ? _menu : null; }
        }

        /// <summary>
        /// 编辑工具栏
        /// </summary>
        public void SetTool1Visible(bool visible)
        {
            _tool1.Visible = visible;
        }

        /// <summary>
        /// 增加行、增加列按钮
        /// </summary>
        public void SetTool2Visible(bool visible)
        {
            _tool2.Visible = visible;
        }

        /// <summary>
        /// 行号、列标。表格总是显示它们，不能隐藏
        /// </summary>
        public void SetColRowNumberVisible(bool visible)
        {
        }

        /// <summary>
        /// 在右侧打开第二个表格（只读，供对照）
        /// </summary>
        public void OpenCell2(byte[] content)
        {
            // The comparison grid is built once and reused; later calls only replace its content.
            if (_cell2 == null)
            {
                _cell2 = new AxCell { Dock = DockStyle.Fill, WorkbookReadonly = true };
                _split.Panel2.Controls.Add(_cell2);
            }
            _cell2.SetContent(content);
            _split.Panel2Collapsed = false;
            // The splitter goes to half the container width, e.g. 450 for a 900-pixel split.
            _split.SplitterDistance = _split.Width / 2;
        }

        public void CloseCell2()
        {
            // Collapse first, then dispose and null, so the next OpenCell2 builds a fresh grid.
            _split.Panel2Collapsed = true;
            _cell2?.Dispose();
            _cell2 = null;
        }

        #endregion

        #region 编辑

        /// <summary>
        /// 对当前页的选择区做一次可撤销的编辑
        /// </summary>
        private void Edit(Action<CellArea> edit, bool formatChanged)
        {
            // The area is read once and handed to edit, so the lambda never has to query the
            // selection itself.
            var area = _cell.GetSelectedArea();
            // The snapshot comes before the change, so one Undo restores the state from just
            // before this edit; if edit throws, the snapshot stays saved.
            _cell.SaveUndo();
            edit(area);
            // Listeners hear about a format change only after the edit is finished.
            if (formatChanged)
            {
                OnCellFormatChanged?.Invoke(this, _cell);
            }
        }

        private object CopyArea(CellArea area)
        {
            // Copies the whole area on its sheet; the result is opaque here and only ever goes
            // back into PasteRange.
            return _cell.CopyRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet);
        }

        public void Cut()
        {
            // Copy and clear run inside one Edit, so a single undo brings the cut cells back; 15
            // clears all four parts.
            Edit(area =>
            {
                _clipboard = CopyArea(area);
                _cell.ClearRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet, 15);
            }, true);
        }

        public void Copy()
        {
            // Copying changes nothing in the grid, so it skips Edit and saves no undo; it
            // overwrites the clipboard shared by every form.
            _clipboard = CopyArea(_cell.GetSelectedArea());
        }

        public void Paste()
        {
            Paste(PasteType.All);
        }

        /// <summary>
        /// 选择性粘贴
        /// </summary>
        public void PasteWhat()
        {
            using (var form = new PasteWhatForm())
            {
                // Cancel or closing leaves both the clipboard and the grid untouched.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Paste(form.SelectedType);
                }
            }
        }

        /// <summary>
        /// 只粘贴某一部分
        /// </summary>
        public void Paste(PasteType pasteType)
        {
            // Nothing has been copied or cut in any form yet, so the paste does nothing and saves
            // no undo snapshot.
            if (_clipboard == null)
            {
                return;
            }
            // Only All and Format count as format changes; formula or value pastes do not raise
            // OnCellFormatChanged.
            Edit(area => _cell.PasteRange(_clipboard, area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet, (int)pasteType),
                pasteType == PasteType.All || pasteType == PasteType.Format);
        }

        public void SelectAllCell()
        {
            var sheet = _cell.GetCurSheet();
            // Uses the same bounds as ClearCellAll uses per sheet: column 1, row 1 up to each
            // count minus one.
            _cell.SelectRange(1, 1, _cell.GetCols(sheet) - 1, _cell.GetRows(sheet) - 1);
        }

        private void Clear(int parts, bool formatChanged)
        {
            // parts chooses what ClearRange removes; each public clear method passes one value and
            // says whether format is affected.
            Edit(area => _cell.ClearRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet, parts), formatChanged);
        }

        public void ClearCellText()
        {
            Clear(1, false);
        }

        public void ClearCellFormula()
        {
            Clear(2, false);
        }

        public void ClearCellImage()
        {
            Clear(4, false);
        }

        public void ClearCellFormat()
        {
            Clear(8, true);
        }

        /// <summary>
        /// 清除整个表格（每一页）的内容及格式，一次撤销可恢复
        /// </summary>
        public void ClearCellAll()
        {
            Edit(_ =>
            {
                // Every sheet is cleared under the single snapshot Edit saved, so one undo
                // restores them all; the selection Edit passes in is ignored.
                for (int sheet = 0; sheet < _cell.GetTotalSheets(); sheet++)
                {
                    _cell.ClearRange(1, 1, _cell.GetCols(sheet) - 1, _cell.GetRows(sheet) - 1, sheet, 15);
                }
            }, true);
        }

        /// <summary>
        /// 取下选择区的格式，下一次选择后刷上
        /// </summary>
        public void FormatPainter()
        {
            // The full range is copied, but PaintFormat pastes it as PasteType.Format, so only its
            // format is used; nothing changes yet, so no undo is saved.
            _formatBrush = CopyArea(_cell.GetSelectedArea());
            // The hand cursor shows that the brush is armed until PaintFormat uses it.
            _cell.Cursor = Cursors.Hand;
        }

        private void PaintFormat()
        {
            // The brush is taken and the field cleared before pasting, so each arming paints
            // exactly one selection.
            var brush = _formatBrush;
            if (brush == null)
            {
                return;
            }
            _formatBrush = null;
            _cell.Cursor = Cursors.Default;
            // Edit saves the snapshot, so one undo removes the painted format.
            Edit(area => _cell.PasteRange(brush, area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet, (int)PasteType.Format), true);
        }

        /// <summary>
        /// 当前单元格未锁定时锁定选择区，否则解锁
        /// </summary>
        public void SetLockOrUnlock()
        {
            // Only the current cell decides the direction. For example, if it is unlocked, every
            // cell in the selection gets locked, including cells that are already locked.
            var locked = !_cell.GetCellLocked(_cell.GetCurrentCol(), _cell.GetCurrentRow(), _cell.GetCurSheet());
            Edit(area =>
            {
                for (int row = area.StartRow; row <= area.EndRow; row++)
                {
                    for (int col = area.StartCol; col <= area.EndCol; col++)
                    {
                        _cell.SetCellLocked(col, row, area.Sheet, locked);
                    }
                }
            }, true);
        }

        /// <summary>
        /// 撤销、重做换掉了整个内容，按重新打开通知
        /// </summary>
        public void UnDo()
        {
            // A false result, meaning nothing was undone, raises no event.
            if (_cell.Undo())
            {
                OnCellOpened?.Invoke(this, _cell);
            }
        }

        public void ReDo()
        {
            if (_cell.Redo())
            {
                OnCellOpened?.Invoke(this, _cell);
            }
        }

        private void AddRow()
        {
            var sheet = _cell.GetCurSheet();
            _cell.SaveUndo();
            // Adds one row at the end of the current sheet, e.g. 20 rows become 21; this bypasses
            // Edit, so no format event is raised.
            _cell.SetRows(_cell.GetRows(sheet) + 1, sheet);
        }

        private void AddCol()
        {
            var sheet = _cell.GetCurSheet();
            _cell.SaveUndo();
            // Same as AddRow for columns: 10 columns become 11, with an undo snapshot and no
            // event.
            _cell.SetCols(_cell.GetCols(sheet) + 1, sheet);
        }

        #endregion

        #region 图片与图形

        /// <summary>
        /// 图片放进选择区左上角的单元格
        /// </summary>
        private void AddImage(Image image)
        {
            // Only the top-left cell is used: a selection from column 2 row 3 to column 5 row 6
            // puts the picture in column 2 row 3.
            Edit(area => _cell.SetCellPicture(area.StartCol, area.StartRow, area.Sheet, image), false);
        }

        public void AddImageFromFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif|所有文件|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The loaded image is disposed as soon as AddImage returns.
                using (var image = Image.FromFile(dialog.FileName))
                {
                    AddImage(image);
                }
            }
        }

        /// <summary>
        /// 截取屏幕：在全屏截图上拖出一块，Esc 取消
        /// </summary>
        public void AddImageFromCutScreen()
        {
            // VirtualScreen spans all monitors and can start at negative coordinates, e.g. X =
            // -1920 when a monitor sits left of the primary.
            var bounds = SystemInformation.VirtualScreen;
            using (var shot = new Bitmap(bounds.Width, bounds.Height))
            {
                using (var g = Graphics.FromImage(shot))
                {
                    // Copies the whole desktop to bitmap origin 0,0, so bitmap pixel (x, y) is
                    // screen point (bounds.X + x, bounds.Y + y).
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                var start = Point.Empty;
                var rect = Rectangle.Empty;
                // The borderless overlay covers exactly bounds and shows the shot as its
                // background, so its client coordinates equal bitmap pixels.
                using (var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = bounds, TopMost = true, ShowInTaskbar = false, BackgroundImage = shot, Cursor = Cursors.Cross, KeyPreview = true })
                {
                    // Any button press records start, but only left-button drags update rect.
                    form.MouseDown += (o, e) => start = e.Location;
                    form.MouseMove += (o, e) =>
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // Min and Max normalise any drag direction. Dragging from (300, 200)
                            // to (100, 50) gives left 100, top 50, width 200 and height 150.
                            rect = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
                            form.Invalidate();
                        }
                    };
                    // Releasing the button ends the dialog; a plain click, or a drag of 1 pixel or
                    // less in either direction, leaves rect too small and cancels.
                    form.MouseUp += (o, e) => form.DialogResult = rect.Width > 1 && rect.Height > 1 ? DialogResult.OK : DialogResult.Cancel;
                    // Only the red outline is drawn here; the screenshot is painted as the
                    // background image.
                    form.Paint += (o, e) => e.Graphics.DrawRectangle(Pens.Red, rect);
                    form.KeyDown += (o, e) =>
                    {
                        if (e.KeyCode == Keys.Escape)
                        {
                            form.DialogResult = DialogResult.Cancel;
                        }
                    };
                    // Returning here skips the crop; the using blocks still dispose the overlay
                    // and the screenshot.
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }
                // Crops rect from the screenshot, which is still open; rect is already in bitmap
                // pixels because the overlay sits at bounds.
                using (var part = shot.Clone(rect, shot.PixelFormat))
                {
                    AddImage(part);
                }
            }
        }

        /// <summary>
        /// 画一个默认图形（与单元格同比例，透明底）放进单元格
        /// </summary>
        private void AddShape(Action<Graphics, Pen> draw)
        {
            // Every shape is drawn on a 160 by 48 canvas and centred on x = 80, half its width.
            using (var bitmap = new Bitmap(160, 48))
            {
                using (var g = Graphics.FromImage(bitmap))
                using (var pen = new Pen(Color.Black, 2))
                {
                    // Anti-aliasing smooths the slanted and curved edges.
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    draw(g, pen);
                }
                AddImage(bitmap);
            }
        }

        /// <summary>
        /// 三角形
        /// </summary>
        public void CellAddSjx()
        {
            // Apex (80, 3) and base from x 58 to 102 at y 45 make the triangle 44 wide and 42
            // high, centred at x 80.
            AddShape((g, pen) => g.DrawPolygon(pen, new[] { new Point(80, 3), new Point(102, 45), new Point(58, 45) }));
        }

        /// <summary>
        /// 圆形
        /// </summary>
        public void CellAddYx()
        {
            // The 42 by 42 box from (59, 3) spans x 59 to 101 and y 3 to 45, centred at x 80.
            AddShape((g, pen) => g.DrawEllipse(pen, 59, 3, 42, 42));
        }

        /// <summary>
        /// 方形
        /// </summary>
        public void CellAddFx()
        {
            // Uses the same box as the circle, so the two shapes line up.
            AddShape((g, pen) => g.DrawRectangle(pen, 59, 3, 42, 42));
        }

        /// <summary>
        /// 正斜线（左下到右上）
        /// </summary>
        public void CellAddZxx()
        {
            // Runs from bottom-left (0, 48) to top-right (160, 0), corner to corner.
            AddShape((g, pen) => g.DrawLine(pen, 0, 48, 160, 0));
        }

        /// <summary>
        /// 反斜线（左上到右下）
        /// </summary>
        public void CellAddFxx()
        {
            AddShape((g, pen) => g.DrawLine(pen, 0, 0, 160, 48));
        }

        #endregion

        #region 表页

        /// <summary>
        /// 在最后添加一张空白页
        /// </summary>
        public void AddSheet()
        {
            // The current count is the index of the new last sheet: with 3 sheets (0 to 2), the
            // new one is index 3.
            var index = _cell.GetTotalSheets();
            _cell.SaveUndo();
            _cell.InsertSheet(index, 1);
            // Listeners are told before the view switches; null marks a blank sheet with no
            // source.
            OnCellSheetAdded?.Invoke(this, _cell, index, null);
            _cell.SetCurSheet(index);
        }

        /// <summary>
        /// 在最后添加当前页的副本
        /// </summary>
        public void CopySheet()
        {
            var from = _cell.GetCurSheet();
            var index = _cell.GetTotalSheets();
            _cell.SaveUndo();
            _cell.CopySheet(from, index);
            // The copy is labelled by its 1-based position, e.g. index 3 becomes 第4页, rather than
            // by its source's label.
            _cell.SetSheetLabel(index, $"第{index + 1}页");
            OnCellSheetAdded?.Invoke(this, _cell, index, from);
            _cell.SetCurSheet(index);
        }

        /// <summary>
        /// 删除当前页，只剩一页时不删
        /// </summary>
        public void DeleteSheet()
        {
            // With one sheet left, the call returns without saving undo or raising an event.
            if (_cell.GetTotalSheets() < 2)
            {
                return;
            }
            var index = _cell.GetCurSheet();
            _cell.SaveUndo();
            _cell.DeleteSheet(index);
            OnCellSheetDeleted?.Invoke(this, _cell, index);
        }

        public void RenameSheet(string label)
        {
            // The label is not checked here; ShowRenameSheet trims it and rejects blanks before
            // calling.
            _cell.SaveUndo();
            _cell.SetSheetLabel(_cell.GetCurSheet(), label);
        }

        private void ShowRenameSheet()
        {
            using (var form = new Form { Text = "重命名页", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(240, 80), MinimizeBox = false, MaximizeBox = false })
            {
                // The box starts with the current label, so the user edits it rather than retyping
                // it.
                var box = new TextBox { Text = _cell.GetSheetLabel(_cell.GetCurSheet()), Location = new Point(12, 12), Width = 216 };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(153, 45) };
                form.Controls.AddRange(new Control[] { box, ok });
                form.AcceptButton = ok;
                // Closing the window gives Cancel; blank or whitespace-only input is ignored, and
                // the trimmed text is what gets saved.
                if (form.ShowDialog(this) == DialogResult.OK && box.Text.Trim().Length > 0)
                {
                    RenameSheet(box.Text.Trim());
                }
            }
        }

        #endregion
    }
}
