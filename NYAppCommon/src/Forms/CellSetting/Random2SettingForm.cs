/*
 * Edits, for the sheet currently shown in the `AxCell` control, the areas used by multi-group
 * evaluation formulas. Each area has its evaluation settings (one per link cell) and optional
 * cells for the 应测数, 合格数 and 合格率 variables; there is also one 平均合格率[] cell. On Shown, BindPingDing
 * parses every link formula on the current sheet into `_randomItems`, grouped by area. GridView1
 * lists the areas, and GridView2 lists the settings of whichever area row was last entered. Every
 * handler edits only `_randomItems` and `_averagePassRatePosition` in memory. SaveButton_Click
 * then strips all such formulas and variables from the sheet and writes them again from that
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Cell.Models;
using BraroRia;
using BraroRia.Links;
using BraroRia.Formulas;
using LANRIVEX.Cell;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Utils;

namespace NYAppCommon.Forms.CellSetting
{
    public partial class Random2SettingForm : Form
    {
        /// <summary>
        /// Spreadsheet control that every read, navigation and save goes through; it is set once in
        /// the constructor.
        /// </summary>
        AxCell _cell;
        /// <summary>
        /// Working copy of the areas, rebuilt by BindPingDing and kept sorted by sheet, start row,
        /// then start column. It is GridView1's DataSource whenever it is non-empty, so handlers
        /// that add or remove items must unbind and rebind the grid. It stays null until the form
        /// is first shown.
        /// </summary>
        private List<RandomAreaItem> _randomItems;
        /// <summary>
        /// Cell picked for the 平均合格率[] variable; null means none, and saving then deletes any
        /// existing definition of that variable.
        /// </summary>
        CellPosition _averagePassRatePosition;
        /// <summary>
        /// The cell is stored before InitializeComponent, but nothing reads it until Shown. The
        /// help button is shown here, although OnHelpButtonClicked cancels its click.
        /// </summary>
        public Random2SettingForm(AxCell cell)
        {
            this._cell = cell;
            InitializeComponent();
            this.helpProvider1.SetShowHelp(this, true);
            this.HelpButton = true;

            // Only the designer columns appear. GridView2's value columns bind to RandomSetting
            // properties through DataPropertyName. GridView1's columns are unbound, and their text
            // comes from GridView1_CellFormatting.
            GridView1.AutoGenerateColumns = false;
            GridView2.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Stores the position and shows it as the CellUtils.GetExcelColumnName text of its column
        /// followed by the row number; for a column named C at row 5 the box reads C5. Passing null
        /// clears both the field and the box.
        /// </summary>
        void SetAveragePassRatePosition(CellPosition position)
        {
            if (position != null)
            {
                this._averagePassRatePosition = position;
                AveragePassRatePositionTextBox.Text = string.Format("{0}{1}", CellUtils.GetExcelColumnName(_averagePassRatePosition.Col), _averagePassRatePosition.Row);
            }
            else
            {
                this._averagePassRatePosition = null;
                AveragePassRatePositionTextBox.Text = null;
            }
        }

        /// <summary>
        /// Collects every MultiplePingDingModel formula whose link cell lies on the given sheet.
        /// Formulas with the same sheet and the same four bounds are grouped into one
        /// RandomAreaItem, and each formula becomes one RandomSetting pointing at its link cell. If
        /// one link cell holds two formulas for the same area, that area gets two settings with the
        /// same LinkPosition. Formulas that do not parse, or that parse to another model type, are
        /// skipped.
        /// </summary>
        List<RandomAreaItem> GetAllPingDings(AxCell cell, int sheet)
        {
            var all = new List<RandomAreaItem>();
            var links = LinkUtils.GetCellLinkModels(cell);
            foreach (var link in links)
            {
                if (!link.Formula.HasLength())
                    continue;

                // The filter is on the link cell's sheet, not the area's sheet, so an area on
                // another sheet is still listed when its formulas sit on this one.
                if (link.Sheet != sheet)
                    continue;

                foreach (var f in link.Formula)
                {
                    var formula = Analyzer.AnalyzeModel(f);
                    if (formula != null)
                    {
                        if (formula is MultiplePingDingModel)
                        {

                            var pingDing = (MultiplePingDingModel)formula;
                            // Linear search over the areas found so far; a match needs all five of
                            // sheet, start column, start row, end column and end row to be equal.
                            var item = all.Find(m => m.RandomArea.Sheet == pingDing.Sheet && m.RandomArea.StartCol == pingDing.StartCol && m.RandomArea.StartRow == pingDing.StartRow &&
                                                m.RandomArea.EndCol == pingDing.EndCol && m.RandomArea.EndRow == pingDing.EndRow);

                            if (item == null)
                            {
                                item = new RandomAreaItem
                                {
                                    RandomArea = new CellArea { Sheet = pingDing.Sheet, StartCol = pingDing.StartCol, StartRow = pingDing.StartRow, EndCol = pingDing.EndCol, EndRow = pingDing.EndRow },
                                    Settings = new List<RandomSetting>()
                                };
                                // The three variable positions are looked up only once per area,
                                // when its item is first created. The variable names come from
                                // SinglePingDingModel helpers keyed by the area, which are the
                                // same names SaveButton_Click defines and deletes.
                                item.PassRateCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassRateVarName(item.RandomArea));
                                item.PassNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetPassNumberVarName(item.RandomArea));
                                item.CheckNumberCellPosition = CellUtils.GetCellPositionByCellVar(cell, SinglePingDingModel.GetCheckNumberVarName(item.RandomArea));
                                all.Add(item);
                            }


                            // Settings are appended in formula order; GridView1_CellEnter sorts
                            // them by position before showing them.
                            item.Settings.Add(new RandomSetting
                            {
                                AllowMaxValue = pingDing.AllowMaxValue,
                                AllowMinValue = pingDing.AllowMinValue,
                                LimitedMaxValue = pingDing.LimitedMaxValue,
                                LimitedMinValue = pingDing.LimitedMinValue,
                                OverweightMultiples = pingDing.OverweightMultiples,
                                LinkPosition = link.Position
                            });
                        }
                    }
                }

            }
            return all;
        }
        /// <summary>
        /// 绑定评定
        /// </summary>
        void BindPingDing()
        {
            // Replaces `_randomItems` wholesale from the cell, so any unsaved edits are discarded.
            // This runs on Shown and from CellChange and CellSheetChange.
            var sheet = _cell.GetCurSheet();
            // The grid is unbound before the list is replaced, so it never holds the old list.
            GridView1.DataSource = null;
            _randomItems = GetAllPingDings(_cell, sheet);
            // Orders by sheet, then start row, then start column. For example, areas starting at
            // (row 3, col 2), (row 3, col 1) and (row 1, col 5) sort as (1,5), (3,1), (3,2).
            _randomItems.Sort((x,y) => {
                if (x.RandomArea.Sheet == y.RandomArea.Sheet)
                {
                    if (x.RandomArea.StartRow == y.RandomArea.StartRow)
                    {
                        return x.RandomArea.StartCol - y.RandomArea.StartCol;
                    }
                    else
                    {
                        return x.RandomArea.StartRow - y.RandomArea.StartRow;
                    }
                }
                else
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
            });
            // The settings grid is emptied because its rows belonged to the old list; entering a
            // GridView1 cell binds it again.
            GridView2.DataSource = null;
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
            else
            {
                GridView1.DataSource = null;
            }
        }
        /// <summary>
        /// The 设置其他格 check box shows or hides the three position columns together with their link
        /// labels and AutoSetCheckBox. The splitter moves to 350 pixels when they are shown and to
        /// 150 when hidden, which gives GridView2 the rest of the width.
        /// </summary>
        void UpdateGridViewUIState()
        {
            GridView_PassNumber.Visible = ShowPassNumberCheckBox.Checked;
            GridView_PassRate.Visible = ShowPassNumberCheckBox.Checked;
            GridView_CheckNumber.Visible = ShowPassNumberCheckBox.Checked;
            splitContainer1.SplitterDistance = ShowPassNumberCheckBox.Checked ? 350 : 150;
            SetCheckNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassRateCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            AutoSetCheckBox.Visible = ShowPassNumberCheckBox.Checked;
        }

        /// <summary>
        /// Removes the given sheet cell from all three slots of every area. The Set…Cell handlers
        /// call this before each assignment, so one sheet cell is held by at most one slot across
        /// all areas. For example, choosing a cell as a 合格数 cell takes it away from any area that
        /// used it as a 应测数 cell.
        /// </summary>
        void ClearPositionIfExists(CellPosition position)
        {
            if (!_randomItems.HasLength())
                return;

            foreach (var item in _randomItems)
            {
                if (position.EqualPosition(item.CheckNumberCellPosition))
                {
                    item.CheckNumberCellPosition = null;

                }
                if (position.EqualPosition(item.PassNumberCellPosition))
                {
                    item.PassNumberCellPosition = null;
                }
                if (position.EqualPosition(item.PassRateCellPosition))
                {
                    item.PassRateCellPosition = null;
                }
            }
        }

        /// <summary>
        /// Only selected cells in the 评定位置 column mark a setting for removal; selecting a value
        /// cell alone removes nothing. The settings are taken out of the area on GridView1's
        /// current row, which is the area GridView1_CellEnter last bound to GridView2.
        /// </summary>
        void DeleteSetting()
        {
            if (GridView2.SelectedCells.Count == 0)
                return;
            var removeSettings = new List<RandomSetting>();
            foreach (DataGridViewCell cell in GridView2.SelectedCells)
            {
                var row = cell.OwningRow;
                var setting = (RandomSetting)row.DataBoundItem;
                // Column identity is compared by index, taken from the row's cell for the named
                // column.
                if (cell.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
                {
                    removeSettings.Add(setting);
                }
            }
            if (removeSettings.Count > 0)
            {
                // GridView2 is unbound while its list shrinks and is rebound only when settings
                // remain; an area left with no settings leaves the grid empty.
                GridView2.DataSource = null;
                var randomItem = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;
                if (randomItem.Settings != null)
                {
                    foreach (var t in removeSettings)
                    {
                        randomItem.Settings.Remove(t);
                    }
                }
                if (randomItem.Settings != null && randomItem.Settings.Count > 0)
                {
                    GridView2.DataSource = randomItem.Settings;
                }
            }
            // Redraws GridView2, including the case where nothing was removed.
            GridView2.Refresh();
        }

        #region Form events
        /// <summary>
        /// Loads the areas, then applies the column visibility for the check box's current state.
        /// Next it ticks the check box if any area already has one of the three cells. A change of
        /// Checked raises CheckedChanged, which applies the visibility again. Finally it reads the
        /// stored 平均合格率[] cell.
        /// </summary>
        private void Random2SettingForm_Shown(object sender, EventArgs e)
        {
            BindPingDing();
            UpdateGridViewUIState();
            var showRandomNumberCell = false;
            if (_randomItems != null)
            {
                foreach (var item in _randomItems)
                {
                    // This test is true when any of the three positions is non-null.
                    if (!(item.CheckNumberCellPosition == null && item.PassNumberCellPosition == null) || item.PassRateCellPosition != null)
                    {
                        showRandomNumberCell = true;
                        break;
                    }
                }
            }
            ShowPassNumberCheckBox.Checked = showRandomNumberCell;

            SetAveragePassRatePosition(CellUtils.GetCellPositionByCellVar(this._cell, "平均合格率[]"));

        }
        private void ShowPassNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGridViewUIState();
        }

        /// <summary>
        /// GridView1's columns are unbound, so each visible value is built here on every format
        /// pass. The area column shows start and end as column name plus row; a sheet index above 0
        /// adds a "[第N页]" prefix with N = sheet + 1. For example, an area on sheet 1 gets "[第2页]"
        /// in front, while sheet 0 gets no prefix. An unassigned position shows "-".
        /// </summary>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var model = (RandomAreaItem)row.DataBoundItem;

            if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                var text = string.Format("{0}{1}-{2}{3}", CellUtils.GetExcelColumnName(model.RandomArea.StartCol), model.RandomArea.StartRow, CellUtils.GetExcelColumnName(model.RandomArea.EndCol), model.RandomArea.EndRow);
                if (model.RandomArea.Sheet > 0)
                {
                    text = string.Format("[第{0}页]", model.RandomArea.Sheet + 1) + text;
                }
                e.Value = text;
            }
            if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var pos = model.CheckNumberCellPosition;
                string text;
                if (pos != null)
                {
                    text = string.Format("{0}{1}", CellUtils.GetExcelColumnName(pos.Col), pos.Row);
                    if (pos.Sheet > 0)
                    {
                        text = string.Format("[第{0}页]", pos.Sheet + 1) + text;
                    }
                }
                else
                {
                    text = "-";
                }
                e.Value = text;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var pos = model.PassRateCellPosition;
                string text;
                if (pos != null)
                {
                    text = string.Format("{0}{1}", CellUtils.GetExcelColumnName(pos.Col), pos.Row);
                    if (pos.Sheet > 0)
                    {
                        text = string.Format("[第{0}页]", pos.Sheet + 1) + text;
                    }
                }
                else
                {
                    text = "-";
                }
                e.Value = text;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var pos = model.PassNumberCellPosition;
                string text;
                if (pos != null)
                {
                    text = string.Format("{0}{1}", CellUtils.GetExcelColumnName(pos.Col), pos.Row);
                    if (pos.Sheet > 0)
                    {
                        text = string.Format("[第{0}页]", pos.Sheet + 1) + text;
                    }
                }
                else
                {
                    text = "-";
                }
                e.Value = text;
            }

        }
        /// <summary>
        /// Only the 评定位置 column needs formatting here; the other GridView2 columns show their bound
        /// property values. The same page prefix rule as GridView1 applies.
        /// </summary>
        private void GridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var model = (RandomSetting)row.DataBoundItem;
            // Skips rows with no bound item instead of dereferencing null.
            if (model == null)
            {
                return;
            }

            if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
            {
                var pos = model.LinkPosition;
                string text;
                if (pos != null)
                {
                    text = string.Format("{0}{1}", CellUtils.GetExcelColumnName(pos.Col), pos.Row);
                    if (pos.Sheet > 0)
                    {
                        text = string.Format("[第{0}页]", pos.Sheet + 1) + text;
                    }
                }
                else
                {
                    text = "-";
                }
                e.Value = text;

            }


        }




        /// <summary>
        /// Moves the sheet to the cell that the clicked column refers to and selects it; a null
        /// position does nothing. Clicking the area column, or any other column, jumps to the
        /// area's first position and selects the whole area. Focus is then returned to the grid, so
        /// the Delete key still reaches GridView1_KeyDown.
        /// </summary>
        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];


            var model = (RandomAreaItem)row.DataBoundItem;


            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var pos = model.PassNumberCellPosition;
                if (pos != null)
                {
                    CellUtils.Goto(_cell, pos);
                    CellUtils.SelectRange(_cell, pos);
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var pos = model.CheckNumberCellPosition;
                if (pos != null)
                {
                    CellUtils.Goto(_cell, pos);
                    CellUtils.SelectRange(_cell, pos);

                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var pos = model.PassRateCellPosition;
                if (pos != null)
                {
                    CellUtils.Goto(_cell, pos);
                    CellUtils.SelectRange(_cell, pos);

                }
            }
            else
            {
                CellUtils.Goto(_cell, model.RandomArea.GetFirstPosition());
                CellUtils.SelectRange(_cell, model.RandomArea);
            }

            gridView.Focus();
        }




        /// <summary>
        /// Only the 评定位置 column navigates; the other columns are edited in place, and the grid
        /// regains focus either way.
        /// </summary>
        private void GridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var model = (RandomSetting)row.DataBoundItem;
            if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
            {
                var pos = model.LinkPosition;
                if (pos != null)
                {
                    CellUtils.Goto(_cell, pos);
                    CellUtils.SelectRange(_cell, pos);
                }
            }

            gridView.Focus();
        }

        /// <summary>
        /// Fires whenever a GridView1 cell gets focus, including row changes; this is what keeps
        /// GridView2 showing the current area's settings. The settings are sorted in place by
        /// sheet, row, then column before binding. GridView2 is bound to the same list object, so
        /// edits made in GridView2 change the area's settings directly.
        /// </summary>
        private void GridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (GridView1.CurrentRow == null)
                return;
            var model = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;
            if (model == null)
                return;
            if (model.Settings != null)
            {
                model.Settings.Sort((x,y)=> {
                    if (x.LinkPosition.Sheet == y.LinkPosition.Sheet)
                    {
                        if (x.LinkPosition.Row == y.LinkPosition.Row)
                        {
                            return x.LinkPosition.Col - y.LinkPosition.Col;
                        }
                        else
                        {
                            return x.LinkPosition.Row - y.LinkPosition.Row;
                        }
                    }
                    else
                    {
                        return x.LinkPosition.Sheet - y.LinkPosition.Sheet;
                    }
                });
            }
            if (model.Settings != null && model.Settings.Count > 0)
            {
                GridView2.DataSource = model.Settings;
            }
            else
            {
                GridView2.DataSource = null;
            }
        }

        /// <summary>
        /// On right-click, a clicked cell that is already part of the selection keeps the whole
        /// selection, so Clear acts on all selected cells. Otherwise the selection is replaced by
        /// just the clicked cell. Header clicks, where an index is -1, are ignored.
        /// </summary>
        private void GridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var gridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    var row = gridView.Rows[e.RowIndex];
                    var columns = new List<int>
                    {
                        row.Cells[GridView_CheckNumber.Name].ColumnIndex,
                        row.Cells[GridView_PassNumber.Name].ColumnIndex,
                        row.Cells[GridView_PassRate.Name].ColumnIndex
                    };
                    var cell = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!gridView.SelectedCells.Contains(cell))
                    {
                        foreach (DataGridViewCell c in gridView.SelectedCells)
                        {
                            c.Selected = false;
                        }
                        cell.Selected = true;
                    }
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }


        }

        /// <summary>
        /// Same selection rule as GridView1, but only the 评定位置 column opens the menu, because
        /// DeleteSetting only acts on that column.
        /// </summary>
        private void GridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var gridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    var row = gridView.Rows[e.RowIndex];
                    if (e.ColumnIndex == row.Cells[GridView2_LinkPosition.Name].ColumnIndex)
                    {
                        var cell = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (!gridView.SelectedCells.Contains(cell))
                        {
                            foreach (DataGridViewCell c in gridView.SelectedCells)
                            {
                                c.Selected = false;
                            }
                            cell.Selected = true;
                        }
                        contextMenuStrip2.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }

                }
            }


        }
        /// <summary>
        /// For each selected cell, a position column clears that slot of its area, and the area
        /// column marks the whole area, with its settings, for removal. Changes stay in memory
        /// until SaveButton_Click, which removes the area's formulas from the sheet by rebuilding
        /// them all.
        /// </summary>
        void ClearSelect()
        {
            if (GridView1.SelectedCells.Count == 0)
                return;
            var removeItems = new List<RandomAreaItem>();
            foreach (DataGridViewCell cell in GridView1.SelectedCells)
            {
                var row = cell.OwningRow;
                var model = (RandomAreaItem)row.DataBoundItem;
                if (cell.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
                {
                    model.CheckNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
                {
                    model.PassNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
                {
                    model.PassRateCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
                {
                    removeItems.Add(model);
                }
            }
            if (removeItems.Count > 0)
            {
                // The grid is unbound before items are removed, so it never renders a list that is
                // changing. It is left unbound when no areas remain. GridView2 is cleared because
                // its rows may belong to a removed area; rebinding GridView1 raises CellEnter, which
                // binds it to the current area's settings again.
                GridView1.DataSource = null;
                GridView2.DataSource = null;
                foreach (var t in removeItems)
                {
                    _randomItems.Remove(t);
                }
                if (_randomItems.Count > 0)
                {
                    GridView1.DataSource = _randomItems;
                }
            }
            // Redraws the grid so cleared positions show "-".
            GridView1.Refresh();
        }
        private void Menu_Clear_Click(object sender, EventArgs e)
        {
            ClearSelect();
        }

        private void Menu_Setting_Clear_Click(object sender, EventArgs e)
        {
            DeleteSetting();
        }

        /// <summary>
        /// Assigns the selected sheet cells as 应测数 cells. A GridView1 selection is required, but
        /// which rows are selected does not matter: areas are matched by start row. A selection
        /// whose first cell is row 1, column 1 is treated as no selection.
        /// </summary>
        private void SetCheckNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            // Same-column mode uses only the first selected cell's column and sheet, and gives
            // every area the cell in that column on the area's start row. For example, column 8
            // with areas starting at rows 4 and 9 yields (8,4) and (8,9), each resolved to its
            // merge range through GetMergeRangePosition.
            if (AutoSetCheckBox.Checked)
            {
                if (positions.Count == 0)
                    throw new BizException("请先选中表格位置");
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var mergePosition = CellUtils.GetMergeRangePosition(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    ClearPositionIfExists(mergePosition);
                    item.CheckNumberCellPosition = mergePosition;
                }
            }
            else
            {
                // Each selected cell goes to every area whose start row equals its row; cells
                // matching no area are ignored. When two areas share a start row,
                // ClearPositionIfExists strips the cell from the first before giving it to the
                // second, so only the later area in list order keeps it.
                foreach (var pos in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == pos.Row)
                        {
                            ClearPositionIfExists(pos);
                            item.CheckNumberCellPosition = pos;
                        }
                    }
                }
            }

            GridView1.Refresh();
        }

        /// <summary>
        /// Same flow as SetCheckNumberCellLinkLabel_LinkClicked, filling PassNumberCellPosition
        /// instead.
        /// </summary>
        private void SetPassNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (AutoSetCheckBox.Checked)
            {
                if (positions.Count == 0)
                    throw new BizException("请先选中表格位置");
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var mergePosition = CellUtils.GetMergeRangePosition(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    ClearPositionIfExists(mergePosition);
                    item.PassNumberCellPosition = mergePosition;
                }
            }
            else
            {
                foreach (var pos in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == pos.Row)
                        {
                            ClearPositionIfExists(pos);
                            item.PassNumberCellPosition = pos;
                        }
                    }
                }
            }

            GridView1.Refresh();
        }

        /// <summary>
        /// Same flow as SetCheckNumberCellLinkLabel_LinkClicked, filling PassRateCellPosition
        /// instead.
        /// </summary>
        private void SetPassRateCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GridView1.SelectedCells.Count == 0)
                return;
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (AutoSetCheckBox.Checked)
            {
                if (positions.Count == 0)
                    throw new BizException("请先选中表格位置");
                var col = positions[0].Col;
                var sheet = positions[0].Sheet;
                foreach (var item in _randomItems)
                {
                    var mergePosition = CellUtils.GetMergeRangePosition(_cell, new CellPosition { Sheet = sheet, Col = col, Row = item.RandomArea.StartRow });
                    ClearPositionIfExists(mergePosition);
                    item.PassRateCellPosition = mergePosition;
                }
            }
            else
            {
                foreach (var pos in positions)
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.RandomArea.StartRow == pos.Row)
                        {
                            ClearPositionIfExists(pos);
                            item.PassRateCellPosition = pos;
                        }
                    }
                }
            }

            GridView1.Refresh();
        }

        /// <summary>
        /// Adds one setting per selected sheet cell to GridView1's current area. Defaults are min
        /// 0, max 0, both limits off, and 1.5 for 超标倍数. The whole selection is rejected if any cell
        /// is already a link cell of any setting in any area, and this check runs before anything
        /// is added, so nothing is added partly.
        /// </summary>
        private void AddSettingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var area = CellUtils.GetSelectedArea(_cell);
            var positions = CellUtils.GetCellPositions(_cell, area);
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            foreach (var pos in positions)
            {
                if (_randomItems.HasLength())
                {
                    foreach (var item in _randomItems)
                    {
                        if (item.Settings != null)
                        {
                            foreach (var setting in item.Settings)
                            {
                                if (pos.EqualPosition(setting.LinkPosition))
                                {
                                    throw new BizException("你选中的表格位置已被占用");
                                }
                            }

                        }
                    }
                }
            }
            // This is checked only after the occupancy test, so an occupied selection reports that
            // error first.
            if (GridView1.CurrentRow == null)
            {
                throw new BizException("请先添加示例数区域");
            }
            var randomItem = (RandomAreaItem)GridView1.CurrentRow.DataBoundItem;
            if (randomItem.Settings == null)
            {
                randomItem.Settings = new List<RandomSetting>();
            }
            var newSettings = new List<RandomSetting>();
            foreach (var pos in positions)
            {
                var setting = new RandomSetting { AllowMaxValue = 0, AllowMinValue = 0, OverweightMultiples = 1.5, LinkPosition = pos };
                randomItem.Settings.Add(setting);
                newSettings.Add(setting);
            }
            // Same sheet, row, column order as GridView1_CellEnter, so the new rows land in
            // position order.
            randomItem.Settings.Sort((x, y) => {
                if (x.LinkPosition.Sheet == y.LinkPosition.Sheet)
                {
                    if (x.LinkPosition.Row == y.LinkPosition.Row)
                    {
                        return x.LinkPosition.Col - y.LinkPosition.Col;
                    }
                    else
                    {
                        return x.LinkPosition.Row - y.LinkPosition.Row;
                    }
                }
                else
                {
                    return x.LinkPosition.Sheet - y.LinkPosition.Sheet;
                }
            });
            GridView2.DataSource = null;
            if (randomItem.Settings.Count > 0)
            {
                GridView2.DataSource = randomItem.Settings;
            }
            // The old selection is cleared so that only the new rows end up selected. The scroll
            // index is set for each match, so the view ends on the last new row.
            foreach (DataGridViewCell cell in GridView2.SelectedCells)
            {
                cell.Selected = false;
            }
            foreach (DataGridViewRow row in GridView2.Rows)
            {
                var setting = (RandomSetting)row.DataBoundItem;
                foreach (var t in newSettings)
                {
                    if (setting == t)
                    {
                        row.Selected = true;
                        GridView2.FirstDisplayedScrollingRowIndex = row.Index;
                    }
                }
            }
        }

        private void DeleteSettingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeleteSetting();
        }

        private void RemoveRandomLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClearSelect();
        }

        /// <summary>
        /// Turns the whole selected sheet area into a new area, rejected if it overlaps any
        /// existing area. It starts with no settings, so SaveButton_Click refuses to save until one
        /// is added. `_randomItems` must already be loaded by the Shown event.
        /// </summary>
        void AddRandomButton_Click(object sender, EventArgs e)
        {
            var area = CellUtils.GetSelectedArea(_cell);
            var positions = CellUtils.GetCellPositions(_cell, area);
            if (_randomItems.HasLength())
            {
                foreach (var item in _randomItems)
                {
                    if (CellUtils.CheckAreaOverlap(item.RandomArea, area))
                    {
                        throw new BizException("您选择的区域已设置过示例数了");
                    }
                }
            }
            var newItem = new RandomAreaItem
            {
                RandomArea = area,
                Settings = null
            };
            _randomItems.Add(newItem);
            // Same order as BindPingDing, so the new area appears among the others rather than at
            // the end.
            _randomItems.Sort((x, y) => {
                if (x.RandomArea.Sheet == y.RandomArea.Sheet)
                {
                    if (x.RandomArea.StartRow == y.RandomArea.StartRow)
                    {
                        return x.RandomArea.StartCol - y.RandomArea.StartCol;
                    }
                    else
                    {
                        return x.RandomArea.StartRow - y.RandomArea.StartRow;
                    }
                }
                else
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
            });
            GridView1.DataSource = null;
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
            foreach (DataGridViewCell cell in GridView1.SelectedCells)
            {
                cell.Selected = false;
            }
            // Finds the new area's row, selects it, makes it current and scrolls it into view.
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                var item = (RandomAreaItem)row.DataBoundItem;
                if (item == newItem)
                {
                    row.Selected = true;
                    GridView1.CurrentCell = row.Cells[0];
                    if (newItem.Settings != null && newItem.Settings.Count > 0)
                    {
                        GridView2.DataSource = newItem.Settings;
                    }
                    GridView1.FirstDisplayedScrollingRowIndex = row.Index;
                }
            }
        }
        /// <summary>
        /// Every area must have at least one setting; otherwise an exception naming the first empty
        /// area's range is thrown before anything is written. Phase one removes every multi-group
        /// evaluation formula from the current sheet's links and deletes the three variables of
        /// each area found. Phase two writes the form's state back. Because phase one clears
        /// everything first, areas and settings removed in the form disappear from the sheet.
        /// </summary>
        void SaveButton_Click(object sender, EventArgs e)
        {
            if (_randomItems != null)
            {
                foreach (var item in _randomItems)
                {
                    if (!item.Settings.HasLength())
                    {
                        var rangeText = string.Format("{0}{1}-{2}{3}", CellUtils.GetExcelColumnName(item.RandomArea.StartCol), item.RandomArea.StartRow, CellUtils.GetExcelColumnName(item.RandomArea.EndCol), item.RandomArea.EndRow);
                        throw new BizException("示例数区域" + rangeText + "未添加任何评定，请先添加评定");
                    }
                }
            }
            int currentSheet = _cell.GetCurSheet();
            foreach (var link in LinkUtils.GetCellLinkModels(_cell))
            {
                // Only links on the current sheet are cleared, matching the filter BindPingDing
                // used when loading.
                if (link == null || !link.Formula.HasLength())
                    continue;

                if (link.Sheet != currentSheet)
                    continue;

                var removeFormulas = new List<string>();
                foreach (var f in link.Formula)
                {
                    var formula = Analyzer.AnalyzeModel(f);
                    if (formula != null)
                    {
                        if (formula is MultiplePingDingModel)
                        {
                            removeFormulas.Add(f);
                            var model = (MultiplePingDingModel)formula;
                            var area = new CellArea { StartCol = model.StartCol, StartRow = model.StartRow, EndCol = model.EndCol, EndRow = model.EndRow, Sheet = model.Sheet };
                            // Each variable's index is looked up by the name derived from the
                            // area, and the variable is then deleted.
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassRateVarName(area)));
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassNumberVarName(area)));
                            _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetCheckNumberVarName(area)));

                        }

                    }
                }
                if (removeFormulas.Count > 0)
                {
                    foreach (string str in removeFormulas)
                    {
                        // Other formulas on the same link cell are kept; the link is written back
                        // and its background is reset, because it no longer holds an evaluation
                        // formula.
                        link.Formula.Remove(str);
                    }
                    LinkUtils.SetLinkModel(_cell, link.Position, link);
                    CellUtils.SetBackgroundColor(_cell, link.Position, CellColors.DefaultBackgroundColor);
                }
            }
            if (_randomItems != null)
            {
                foreach (var randomItem in _randomItems)
                {
                    foreach (var setting in randomItem.Settings)
                    {
                        // Min and max are reordered so that the saved min is never above the saved
                        // max; entering min 10 and max 2 saves min 2 and max 10. The pass rate
                        // percent is always written as 80.
                        var formula = new MultiplePingDingModel
                        {
                            AllowMaxValue = Math.Max(setting.AllowMaxValue, setting.AllowMinValue),
                            AllowMinValue = Math.Min(setting.AllowMaxValue, setting.AllowMinValue),
                            LimitedMaxValue = setting.LimitedMaxValue,
                            LimitedMinValue = setting.LimitedMinValue,
                            OverweightMultiples = setting.OverweightMultiples,
                            PassRatePercent = 80,
                            Sheet = randomItem.RandomArea.Sheet,
                            StartCol = randomItem.RandomArea.StartCol,
                            StartRow = randomItem.RandomArea.StartRow,
                            EndCol = randomItem.RandomArea.EndCol,
                            EndRow = randomItem.RandomArea.EndRow
                        }.SerializeFormula();
                        // An existing link is reused so its other formulas survive; a new
                        // LinkModel is built at the position when the cell has none.
                        var link = LinkUtils.GetCellLinkModel(_cell, setting.LinkPosition) ?? new LinkModel(setting.LinkPosition.Col, setting.LinkPosition.Row, setting.LinkPosition.Sheet, null, null);
                        if (link.Formula == null)
                            link.Formula = new List<string>();
                        // Identical formula strings are not added twice. For example, two settings
                        // on the same cell with equal values for the same area produce one
                        // formula.
                        if (!link.Formula.Contains(formula))
                        {
                            link.Formula.Add(formula);
                        }
                        LinkUtils.SetLinkModel(_cell, setting.LinkPosition, link);
                        // Marks each cell that holds an evaluation formula with the multi-group
                        // background color.
                        CellUtils.SetBackgroundColor(_cell, setting.LinkPosition, CellColors.MultiplePingdingCellBackgroundColor);
                    }
                    // Only assigned cells get a variable. For areas that had formulas, phase one
                    // has already deleted the old variables, so a cleared slot leaves no
                    // definition behind.
                    if (randomItem.CheckNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetCheckNumberVarName(randomItem.RandomArea), randomItem.CheckNumberCellPosition);
                    }
                    if (randomItem.PassNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassNumberVarName(randomItem.RandomArea), randomItem.PassNumberCellPosition);
                    }
                    if (randomItem.PassRateCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassRateVarName(randomItem.RandomArea), randomItem.PassRateCellPosition);
                    }
                }
            }
            // With a chosen cell the variable is defined there; with none, any existing definition
            // is found and deleted.
            if (_averagePassRatePosition != null)
            {
                CellUtils.DefineCellVar(_cell, "平均合格率[]", _averagePassRatePosition);
            }else
            {
                var averagePassRatePosition = CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]");
                if(averagePassRatePosition != null)
                {
                    CellUtils.DeleteCellVar(_cell, averagePassRatePosition);
                }
            }
            MessageBox.Show("保存成功");
        }


        /// <summary>
        /// Reloads from the cell, discarding unsaved edits; meant to be called from outside when
        /// the cell content changes.
        /// </summary>
        public void CellChange()
        {
            BindPingDing();
        }
        /// <summary>
        /// Reloads for the newly current sheet, because loading and saving only cover the current
        /// sheet.
        /// </summary>
        public void CellSheetChange()
        {
            BindPingDing();
        }

        /// <summary>
        /// Delete behaves like the Clear menu item: it clears position cells and removes selected
        /// areas.
        /// </summary>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                ClearSelect();
            }
        }

        /// <summary>
        /// Selecting everything includes the area column, so a following Clear removes every area.
        /// </summary>
        private void SelectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GridView1.SelectAll();
            GridView1.Focus();
        }

        /// <summary>
        /// Delete removes the settings selected in the 评定位置 column.
        /// </summary>
        private void GridView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSetting();
            }
        }

        /// <summary>
        /// Only the first selected cell is used, and a first cell at row 1, column 1 counts as no
        /// selection. The choice is written to the sheet only on save.
        /// </summary>
        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var positions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (positions.Count > 0 && positions[0].Row == 1 && positions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if(positions.Count == 0)
                throw new BizException("请先选中表格位置");
            SetAveragePassRatePosition(positions[0]);
        }

        /// <summary>
        /// Clears the chosen cell; saving afterwards deletes the variable.
        /// </summary>
        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetAveragePassRatePosition(null);
        }
        #endregion

        /// <summary>
        /// Escape closes the form without saving; the key is still passed on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Cancelling the event keeps the form from entering help mode when the help button is
        /// clicked.
        /// </summary>
        protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
        #region 内部类
        /// <summary>
        /// One row of GridView1: an area, its evaluation settings, and the three optional variable
        /// cells, where null means unassigned.
        /// </summary>
        class RandomAreaItem
        {
            public CellArea RandomArea { get; set; }
            public List<RandomSetting> Settings { get; set; }
            public CellPosition PassNumberCellPosition { get; set; }
            public CellPosition PassRateCellPosition { get; set; }
            public CellPosition CheckNumberCellPosition { get; set; }
        }
        /// <summary>
        /// One row of GridView2. LinkPosition is the sheet cell that receives the formula; the
        /// other properties are bound to the editable columns through DataPropertyName.
        /// </summary>
        class RandomSetting
        {
            public CellPosition LinkPosition { get; set; }
            public double AllowMinValue { get; set; }
            public double AllowMaxValue { get; set; }
            public double OverweightMultiples { get; set; }
            public bool LimitedMinValue { get; set; }
            public bool LimitedMaxValue { get; set; }
        }
        #endregion

    }
}
