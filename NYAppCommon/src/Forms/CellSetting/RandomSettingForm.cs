/*
 * Lets the user view and edit, for the current sheet of the attached AxCell control, the
 * SinglePingDing formulas stored in cell link models. Each formula covers a cell area, has min/max
 * limits, limit flags and an overweight multiple, and can have a check-number, pass-number and
 * pass-rate cell. When the form is shown, and whenever CellChange or CellSheetChange is called,
 * those formulas are parsed into the private _randomItems list, which the grid binds to and every
 * edit handler changes in memory only. Nothing reaches the spreadsheet until SaveButton_Click. It
 * first strips every SinglePingDing formula on the current sheet, along with its three cell
 * variables and its background color, then writes everything back from _randomItems. The average
 * pass-rate cell is held apart in _averagePassRatePosition and saved as its own cell variable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Utils;
using BraroRia;
using BraroRia.Formulas;
using BraroRia.Links;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// 示例数设置窗口
    /// </summary>
    public partial class RandomSettingForm : Form
    {
        
        /// <summary>
        /// 关联表格
        /// </summary>
        private AxCell _cell;

        /// <summary>
        /// 示例数列表
        /// </summary>
        private List<RandomItem> _randomItems;

        /// <summary>
        /// 平均合格率格
        /// </summary>
        private CellPosition _averagePassRatePosition;

        /// <summary>
        /// 示例数信息
        /// </summary>
        private class RandomItem
        {

            /// <summary>
            /// 标记关联位置
            /// </summary>
            public CellPosition LinkPosition { get; set; }

            /// <summary>
            /// 示例数区域
            /// </summary>
            public CellArea RandomArea { get; set; }

            /// <summary>
            /// 最小值
            /// </summary>
            public double AllowMinValue { get; set; }

            /// <summary>
            /// 最大值
            /// </summary>
            public double AllowMaxValue { get; set; }

            /// <summary>
            /// 超标倍数
            /// </summary>
            public double OverweightMultiples { get; set; }

            /// <summary>
            /// 限最小值
            /// </summary>
            public bool LimitedMinValue { get; set; }

            /// <summary>
            /// 限最大值
            /// </summary>
            public bool LimitedMaxValue { get; set; }

            /// <summary>
            /// 合格数格
            /// </summary>
            public CellPosition PassNumberCellPosition { get; set; }

            /// <summary>
            /// 合格率格
            /// </summary>
            public CellPosition PassRateCellPosition { get; set; }

            /// <summary>
            /// 应测数格
            /// </summary>
            public CellPosition CheckNumberCellPosition { get; set; }
            
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cell"></param>
        public RandomSettingForm(AxCell cell)
        {
            // Keeps the spreadsheet control that every later read and write in this form goes
            // through; the form only uses it and never creates one.
            _cell = cell;
            InitializeComponent();
            // Turns on the title-bar help button through the help provider; OnHelpButtonClicked at
            // the end of the class cancels the click.
            helpProvider1.SetShowHelp(this, true);
            HelpButton = true;
            // The designer defines the columns and binds the editable ones through
            // DataPropertyName. With auto generation off, the grid does not add extra columns for
            // other RandomItem properties such as LinkPosition or RandomArea.
            GridView1.AutoGenerateColumns = false;
        }



        /// <summary>
        /// 获取所有单平等计算公式信息
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private List<RandomItem> GetAllSinglePingDings(AxCell cell,int sheet)
        {
            // Builds a new list of new RandomItem objects on every call, so grid edits never touch
            // the link models directly; they reach the sheet only through SaveButton_Click.
            var randomItems = new List<RandomItem>();
            // Reads the link models of the whole control across all sheets; the sheet test below
            // keeps only those stored on the requested sheet.
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                // Skips link models whose Formula list has no entries, as judged by HasLength.
                if(!linkModel.Formula.HasLength()){continue;}
                // Filters on the sheet the link is stored on, not on the sheet inside the
                // formula's area. A formula kept on this sheet whose area points to another sheet
                // is still listed.
                if(linkModel.Sheet!=sheet){continue;}
                foreach (var formulaStr in linkModel.Formula)
                {
                    // Parses each formula string. Only results that are a SinglePingDingModel
                    // become items, and other formulas on the same link are ignored. One link can
                    // therefore produce several items.
                    var formulaModel = Analyzer.AnalyzeModel(formulaStr);
                    if (formulaModel!=null && formulaModel is SinglePingDingModel)
                    {
                        var singlePingDingModel = (SinglePingDingModel) formulaModel;
                        // LinkPosition records which link held the formula, so Save can write the
                        // rebuilt formula back to that link.
                        var randomItem=new RandomItem()
                        {
                            LinkPosition = new CellPosition()
                            {
                                Col = linkModel.Col,
                                Row = linkModel.Row,
                                Sheet = linkModel.Sheet
                            },
                            RandomArea = new CellArea()
                            {
                                StartCol = singlePingDingModel.StartCol,
                                StartRow = singlePingDingModel.StartRow,
                                EndCol = singlePingDingModel.EndCol,
                                EndRow = singlePingDingModel.EndRow,
                                Sheet = singlePingDingModel.Sheet,
                            },
                            AllowMaxValue = singlePingDingModel.AllowMaxValue,
                            AllowMinValue = singlePingDingModel.AllowMinValue,
                            LimitedMaxValue = singlePingDingModel.LimitedMaxValue,
                            LimitedMinValue = singlePingDingModel.LimitedMinValue,
                            OverweightMultiples = singlePingDingModel.OverweightMultiples
                        };
                        //获取合格率位置
                        randomItem.PassRateCellPosition =
                            CellUtils.GetCellPositionByCellVar(cell,
                                SinglePingDingModel.GetPassRateVarName(randomItem.RandomArea));
                        //获取合格数格位置
                        randomItem.PassNumberCellPosition =
                            CellUtils.GetCellPositionByCellVar(cell,
                                SinglePingDingModel.GetPassNumberVarName(randomItem.RandomArea));
                        //获取应测数格位置
                        randomItem.CheckNumberCellPosition =
                            CellUtils.GetCellPositionByCellVar(cell,
                                SinglePingDingModel.GetCheckNumberVarName(randomItem.RandomArea));
                        // The three companion cells are looked up by variable names derived from
                        // the area. Any of them can come back null, which the grid shows as "-"
                        // and Save treats as "not set".
                        randomItems.Add(randomItem);
                    }
                }
            }
            // Items come back in link-model order; BindSinglePingDing sorts them afterwards.
            return randomItems;
        }

        /// <summary>
        /// 绑定示例数 平等计算公式数据
        /// </summary>
        private void BindSinglePingDing()
        {
            // Uses the sheet the control is showing now, so after a sheet switch the grid lists
            // only that sheet's formulas.
            var curSheet = _cell.GetCurSheet();
            // Replacing _randomItems here discards any grid edits not yet saved, because the list
            // is rebuilt from the spreadsheet.
            GridView1.DataSource = null;
            //重新获取最新数据
            _randomItems = GetAllSinglePingDings(_cell, curSheet);
            //对示例数 平等计算公式 排序 先按页排序，再按起始行排序,再按起始列排序
            _randomItems.Sort(delegate(RandomItem x, RandomItem y)
            {
                // Orders by area sheet, then start row, then start column. Example: on sheet 0,
                // areas starting at B3, A5 and A3 sort as A3, B3, A5.
                if (x.RandomArea.Sheet != y.RandomArea.Sheet)
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
                if (x.RandomArea.StartRow != y.RandomArea.StartRow)
                {
                    return x.RandomArea.StartRow-y.RandomArea.StartRow;
                }
                return x.RandomArea.StartCol - y.RandomArea.StartCol;
            });
            // The grid is bound only to a non-empty list, so an empty result leaves DataSource
            // null and no rows. _randomItems itself is still an empty list, not null.
            GridView1.DataSource = null;if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;    
            }
        }

        /// <summary>
        /// 更新gridview 界面状态
        /// </summary>
        private void UpdateGridViewUIState()
        {
            // One checkbox controls the three position columns, the three "get cell" links and the
            // same-column checkbox. Hiding them keeps their values, and Save still writes them.
            GridView_PassNumber.Visible = ShowPassNumberCheckBox.Checked;
            GridView_PassRate.Visible = ShowPassNumberCheckBox.Checked;
            GridView_CheckNumber.Visible = ShowPassNumberCheckBox.Checked;
            SetCheckNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassNumberCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            SetPassRateCellLinkLabel.Visible = ShowPassNumberCheckBox.Checked;
            AutoSetCheckBox.Visible = ShowPassNumberCheckBox.Checked;
        }

        /// <summary>
        /// 如果已存在,则清空已设置的位置信息
        /// </summary>
        /// <param name="position"></param>
        private void ClearPositionIfExists(CellPosition position)
        {
            // Keeps each spreadsheet cell in at most one role. Before a position is assigned,
            // every item that already points to it as a check-number, pass-number or pass-rate
            // cell loses that pointer. Returns at once when there are no items.
            if(!_randomItems.HasLength()){return;}
            foreach (var randomItem in _randomItems)
            {
                if (position.EqualPosition(randomItem.CheckNumberCellPosition))
                {
                    randomItem.CheckNumberCellPosition = null;
                }
                if (position.EqualPosition(randomItem.PassNumberCellPosition))
                {
                    randomItem.PassNumberCellPosition = null;
                }
                if (position.EqualPosition(randomItem.PassRateCellPosition))
                {
                    randomItem.PassRateCellPosition = null;
                }
            }
        }

        /// <summary>
        /// 清空已选择的单元格
        /// </summary>
        private void ClearSelected()
        {
            // Without a grid selection there is nothing to clear.
            if(GridView1.SelectedCells.Count==0){return;}
            var needDeleteRandomItems=new List<RandomItem>();
            // Each selected cell acts by its column. A position column nulls that one pointer, and
            // the area column marks the whole item for removal. Selected cells in the limit,
            // min/max and multiple columns are ignored.
            foreach (DataGridViewCell cell in GridView1.SelectedCells)
            {
                var row = cell.OwningRow;
                // Cells exist only while the grid is bound, so every row here has a RandomItem
                // behind it.
                var randomItem=(RandomItem)row.DataBoundItem;
                if (cell.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
                {
                    randomItem.CheckNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
                {
                    randomItem.PassNumberCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
                {
                    randomItem.PassRateCellPosition = null;
                }
                else if (cell.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
                {
                    // Several selected cells in the same row would otherwise queue the same item
                    // more than once.
                    if (!needDeleteRandomItems.Contains(randomItem))
                    {
                        needDeleteRandomItems.Add(randomItem);
                    }
                }
            }
            if (needDeleteRandomItems.Count > 0)
            {
                // Items are removed while the grid is unbound. The list is rebound only if
                // something remains, the same empty-list rule BindSinglePingDing uses.
                GridView1.DataSource = null;
                foreach (var deletedRandomItem in needDeleteRandomItems)
                {
                    // Removal happens only in memory. The formula leaves the sheet when Save
                    // strips all SinglePingDing formulas and writes back only the items still in
                    // the list.
                    _randomItems.Remove(deletedRandomItem);
                }
                if (_randomItems.Count > 0)
                {
                    GridView1.DataSource = _randomItems;
                }
            }
            // Repaints the grid so nulled pointers show as "-" through CellFormatting.
            GridView1.Refresh();
        }

        /// <summary>
        /// 设置平均合格率位置
        /// </summary>
        /// <param name="position"></param>
        private void SetAveragePassRatePosition(CellPosition position)
        {
            // Keeps the field and the read-only text box in step. The text is the column name from
            // GetExcelColumnName followed by the row number, with no sheet prefix.
            if (position != null)
            {
                _averagePassRatePosition = position;
                AveragePassRatePositionTextBox.Text =$"{_averagePassRatePosition.Col.GetExcelColumnName()}{_averagePassRatePosition.Row}";
            }
            else
            {
                // Clearing leaves the field null; Save then deletes the stored variable if the
                // spreadsheet has one.
                _averagePassRatePosition = null;
                AveragePassRatePositionTextBox.Text = null;
            }
        }



        /// <summary>
        /// 窗口打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RandomSettingForm_Shown(object sender, EventArgs e)
        {
            // _randomItems is first filled here, not in the constructor, so the list is null until
            // the form has been shown.
            BindSinglePingDing();
            // Applies visibility for the checkbox's designer value. If the assignment below
            // changes Checked, CheckedChanged applies it again.
            UpdateGridViewUIState();
            var needShowPassRateNumber = false;
            if (_randomItems != null)
            {
                foreach (var randomItem in _randomItems)
                {
                    // The extra columns are shown as soon as any one item has any one of its three
                    // positions set.
                    if (randomItem.CheckNumberCellPosition != null || randomItem.PassNumberCellPosition != null ||
                        randomItem.PassRateCellPosition != null)
                    {
                        needShowPassRateNumber = true;
                        break;
                    }
                }
            }
            ShowPassNumberCheckBox.Checked = needShowPassRateNumber;
            //获取平均合格率格
            var cellPosition = CellUtils.GetCellPositionByCellVar(_cell, "平均合格率[]");
            // A null lookup result empties the text box and the field.
            SetAveragePassRatePosition(cellPosition);
        }

        /// <summary>
        /// 格式化列表里的数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header-row formatting (RowIndex -1) is left to the grid.
            if(e.RowIndex<0){return;}
            var gridView = (DataGridView) sender;
            var row = gridView.Rows[e.RowIndex];
            // Rows with no bound item are left unformatted.
            var randomItem = (RandomItem)row.DataBoundItem;
            if (randomItem == null)
            {
                return;
            }
            // Replaces the displayed value with "start-end" cell names. A sheet prefix is added
            // only when the area's sheet index is above 0, and it is shown one-based: sheet 1
            // gives "[第2页]" before the range.
            if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                var randomArea = $"{randomItem.RandomArea.StartCol.GetExcelColumnName()}{randomItem.RandomArea.StartRow}-{randomItem.RandomArea.EndCol.GetExcelColumnName()}{randomItem.RandomArea.EndRow}";
                if (randomItem.RandomArea.Sheet > 0)
                {
                    randomArea = $"[第{randomItem.RandomArea.Sheet + 1}页]" + randomArea;
                }
                e.Value = randomArea;
            }
            // Position columns follow the same pattern, using the position's own sheet, which can
            // differ from the area's. A null position shows "-".
            if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var checkNumberPosition = randomItem.CheckNumberCellPosition;
                string checkNumberString;
                if (checkNumberPosition != null)
                {
                    checkNumberString =
                        $"{checkNumberPosition.Col.GetExcelColumnName()}{checkNumberPosition.Row}";
                    if (checkNumberPosition.Sheet > 0)
                    {
                        checkNumberString = $"[第{checkNumberPosition.Sheet + 1}页]" + checkNumberString;
                    }
                }
                else
                {
                    checkNumberString = "-";
                }
                e.Value = checkNumberString;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var passRatePosition = randomItem.PassRateCellPosition;
                string passRateString;
                if (passRatePosition != null)
                {
                    passRateString =
                        $"{passRatePosition.Col.GetExcelColumnName()}{passRatePosition.Row}";
                    if (passRatePosition.Sheet > 0)
                    {
                        passRateString = $"[第{passRatePosition.Sheet + 1}页]" + passRateString;
                    }
                }
                else
                {
                    passRateString = "-";
                }
                e.Value = passRateString;
            }
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var passNumberPosition = randomItem.PassNumberCellPosition;
                string passNumberString;
                if (passNumberPosition != null)
                {
                    passNumberString =
                        $"{passNumberPosition.Col.GetExcelColumnName()}{passNumberPosition.Row}";
                    if (passNumberPosition.Sheet > 0)
                    {
                        passNumberString = $"[第{passNumberPosition.Sheet + 1}页]" + passNumberString;
                    }
                }
                else
                {
                    passNumberString = "-";
                }
                e.Value = passNumberString;
            }
        }

        /// <summary>
        /// 单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are ignored. A click on an area or on a set position scrolls the
            // spreadsheet there and selects it. Clicks on other columns, or on an unset position,
            // do nothing.
            if (e.RowIndex < 0) { return; }
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            // Assumes the clicked row is bound, which holds whenever the grid has rows.
            var randomItem = (RandomItem)row.DataBoundItem;
            if (e.ColumnIndex == row.Cells[GridView_PassNumber.Name].ColumnIndex)
            {
                var passNumberPosition= randomItem.PassNumberCellPosition;
                if (passNumberPosition != null)
                {
                    CellUtils.Goto(_cell, passNumberPosition);
                    CellUtils.SelectRange(_cell, passNumberPosition);
                    // Focus goes back to the grid, so keys such as Delete keep acting on the grid
                    // selection rather than on the spreadsheet.
                    GridView1.Focus();
                }
            }else if (e.ColumnIndex == row.Cells[GridView_CheckNumber.Name].ColumnIndex)
            {
                var checkNumberPosition = randomItem.CheckNumberCellPosition;
                if (checkNumberPosition != null)
                {
                    CellUtils.Goto(_cell, checkNumberPosition);
                    CellUtils.SelectRange(_cell, checkNumberPosition);
                    GridView1.Focus();
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_PassRate.Name].ColumnIndex)
            {
                var passRatePosition = randomItem.PassRateCellPosition;
                if (passRatePosition != null)
                {
                    CellUtils.Goto(_cell, passRatePosition);
                    CellUtils.SelectRange(_cell, passRatePosition);
                    GridView1.Focus();
                }
            }
            else if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex)
            {
                var randomArea = randomItem.RandomArea;
                // For the area, Goto jumps to its first cell and then the whole range is selected.
                CellUtils.Goto(_cell,randomArea.GetFirstPosition());
                CellUtils.SelectRange(_cell, randomArea);
                GridView1.Focus();
            }           
        }

        /// <summary>
        /// 显示当前列表菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right clicks on a data cell in the area column or one of the three position
            // columns open the menu. The limit, min/max and multiple columns never open it.
            var gridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    var row = gridView.Rows[e.RowIndex];
                    var forceShowMenuColumn = new List<int>
                    {
                        row.Cells[GridView_CheckNumber.Name].ColumnIndex,
                        row.Cells[GridView_PassNumber.Name].ColumnIndex,
                        row.Cells[GridView_PassRate.Name].ColumnIndex,
                    };
                    //鼠标右击的是否为区域单元格或则合格数格,合格率格,应测数格
                    if (e.ColumnIndex == row.Cells[GridView_RandomArea.Name].ColumnIndex ||
                        forceShowMenuColumn.Contains(e.ColumnIndex))
                    {
                        //鼠标右击的单元格不在选区域后,重新选择鼠标右击的单元格
                        var cell = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // If the clicked cell is already in the selection, the selection is kept
                        // so Clear acts on all of it. Otherwise the selection is replaced by that
                        // one cell.
                        if (!gridView.SelectedCells.Contains(cell))
                        {
                            //清空已选区域
                            foreach (DataGridViewCell selectedCell in gridView.SelectedCells)
                            {
                                selectedCell.Selected = false;
                            }
                            //选择右击的单元格
                            cell.Selected = true;
                        }
                        // Opens the menu at the mouse position in screen coordinates.
                        contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }
                }
            }
        }

        /// <summary>
        /// 选中单元格为空时,阻止显示右击菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Blocks the menu when nothing is selected, because Clear would then do nothing.
            if (GridView1.SelectedCells.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 显示合格率数格选中状态变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowPassNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Re-applies column and link visibility each time the checkbox changes, including when
            // RandomSettingForm_Shown sets it in code.
            UpdateGridViewUIState();
        }

        /// <summary>
        /// 添加示例数项
        /// </summary>
        /// <param name="newRandomItem"></param>
        private void AddRandom(RandomItem newRandomItem)
        {
            // Appends the item, then sorts with the same sheet, start-row, start-column order as
            // BindSinglePingDing, and rebinds.
            _randomItems.Add(newRandomItem);
            //对示例数 平等计算公式 排序 先按页排序，再按起始行排序,再按起始列排序
            _randomItems.Sort(delegate(RandomItem x, RandomItem y)
            {
                if (x.RandomArea.Sheet != y.RandomArea.Sheet)
                {
                    return x.RandomArea.Sheet - y.RandomArea.Sheet;
                }
                if (x.RandomArea.StartRow != y.RandomArea.StartRow)
                {
                    return x.RandomArea.StartRow - y.RandomArea.StartRow;
                }
                return x.RandomArea.StartCol - y.RandomArea.StartCol;
            });
            GridView1.DataSource = null;
            if (_randomItems.Count > 0)
            {
                GridView1.DataSource = _randomItems;
            }
            // Clears whatever the rebind left selected, so only the new item's row ends up
            // selected.
            foreach (DataGridViewCell cell in GridView1.SelectedCells)
            {
                cell.Selected = false;
            }
            //选择新添加的区域
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                // Finds the new row by reference, since rebinding rebuilt the grid rows.
                var randomItem = (RandomItem)row.DataBoundItem;
                if (randomItem == newRandomItem)
                {
                    row.Selected = true;
                    // Scrolls the grid so the new row is the first one visible.
                    GridView1.FirstDisplayedScrollingRowIndex = row.Index;
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddRandomButton_Click(object sender, EventArgs e)
        {
            // The new area is the current selection in the spreadsheet, not in the grid.
            var selectedArea = CellUtils.GetSelectedArea(_cell);
            if (_randomItems.HasLength())
            {
                foreach (var randomItem in _randomItems)
                {
                    // Rejects a selection that overlaps any listed area by throwing BizException
                    // out of the click handler, so nothing is added. Only the current sheet's
                    // items are in the list, so only those are checked.
                    if (CellUtils.CheckAreaOverlap(randomItem.RandomArea, selectedArea))
                    {
                        throw new BizException("您选择的区域已设置过示例数了");
                    }
                }
            }
            // Defaults are min 0, max 0, both limits off and multiple 1.5. LinkPosition is the
            // area's top-left cell, where Save will store the formula unless it already came from
            // another link.
            var newRandomItem = new RandomItem()
            {
                RandomArea = selectedArea,
                AllowMinValue = 0,
                AllowMaxValue = 0,
                LimitedMinValue = false,
                LimitedMaxValue = false,
                OverweightMultiples = 1.5,
                LinkPosition = new CellPosition()
                {
                    Sheet = selectedArea.Sheet,
                    Col = selectedArea.StartCol,
                    Row = selectedArea.StartRow
                }
            };
            // The new item exists only in memory until Save.
            AddRandom(newRandomItem);
        }

        /// <summary>
        /// 修改值验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validates only the max, min and overweight-multiple text columns; the checkbox and
            // read-only columns pass through.
            if (e.RowIndex == -1 && e.ColumnIndex == -1){return;}
            var gridView = (DataGridView) sender;
            // Indexes the row directly, so a header cell (RowIndex -1) with a real column index
            // would not reach the column test safely.
            var row = gridView.Rows[e.RowIndex];
            if (e.ColumnIndex == row.Cells[GridView_AllowMaxValue.Name].ColumnIndex ||
                e.ColumnIndex == row.Cells[GridView_AllowMinValue.Name].ColumnIndex||
                e.ColumnIndex == row.Cells[GridView_OverweightMultiples.Name].ColumnIndex)
            {
                double value;
                // Parses with double.TryParse in the current culture. For example, "1.5" passes,
                // while "abc" or an emptied cell fails and cancels, keeping the cell in edit mode
                // until a number is entered.
                if (!double.TryParse(e.FormattedValue.ToString(), out value))
                {
                    e.Cancel = true;
                    MessageBox.Show(@"请输入数字");
                    return;
                }
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Phase one removes, from every link model on the current sheet, each formula that
            // parses as SinglePingDing. For each one, it also deletes its three derived variables
            // and resets its area's background.
            var curSheet = _cell.GetCurSheet();
            var linkModels = LinkUtils.GetCellLinkModels(_cell);
            foreach (var linkModel in linkModels)
            {
                if(!linkModel.Formula.HasLength()){continue;}
                if(linkModel.Sheet!=curSheet){continue;}
                // Matching strings are collected and removed after the loop, because the Formula
                // list cannot be changed while it is being enumerated.
                var deleteKeys=new List<string>();
                foreach (var formulaStr in linkModel.Formula)
                {
                    var formulaModel = Analyzer.AnalyzeModel(formulaStr);
                    if (formulaModel!=null && formulaModel is SinglePingDingModel)
                    {
                        deleteKeys.Add(formulaStr);
                        var singlePingDingModel = (SinglePingDingModel)formulaModel;
                        // The area rebuilt from the stored formula gives the old variable names.
                        // Each name is turned into an index by GetIndex, deleted with DeleteVar,
                        // and every cell in the area gets the default background.
                        var randomArea = new CellArea()
                        {
                            StartCol = singlePingDingModel.StartCol,
                            StartRow = singlePingDingModel.StartRow,
                            EndCol = singlePingDingModel.EndCol,
                            EndRow = singlePingDingModel.EndRow,
                            Sheet = singlePingDingModel.Sheet,
                        };
                        //删除原合格率格定义
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassRateVarName(randomArea)));
                        //删除原合格数格定义
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetPassNumberVarName(randomArea)));
                        //删除原应测数格定义
                        _cell.DeleteVar(_cell.GetIndex(SinglePingDingModel.GetCheckNumberVarName(randomArea)));
                        //取消平等计算设置的背景色
                        var oldSinglePingDingPositions = CellUtils.GetCellPositions(_cell,
                            new CellArea()
                            {
                                Sheet = singlePingDingModel.Sheet,
                                StartCol = singlePingDingModel.StartCol,
                                StartRow = singlePingDingModel.StartRow,
                                EndCol = singlePingDingModel.EndCol,
                                EndRow = singlePingDingModel.EndRow,
                            });
                        foreach (var oldSinglePingDingPosition in oldSinglePingDingPositions)
                        {
                            CellUtils.SetBackgroundColor(_cell, oldSinglePingDingPosition, CellColors.DefaultBackgroundColor);
                        }
                    }
                }
                if (deleteKeys.Count > 0)
                {
                    foreach (var deleteKey in deleteKeys)
                    {
                        linkModel.Formula.Remove(deleteKey);
                    }
                    // Each changed link is written back once, after all its SinglePingDing strings
                    // are gone; its other formulas stay.
                    LinkUtils.SetLinkModel(_cell,linkModel.Position,linkModel);
                }
                
            }
            //保存示例数
            if (_randomItems != null)
            {
                // Phase two rebuilds from _randomItems. Because phase one removed everything,
                // items the user cleared stay gone and the rest are written fresh.
                foreach (var randomItem in _randomItems)
                {
                    //替换平等计算公式
                    var formulaModel = new SinglePingDingModel()
                    {
                        AllowMaxValue = Math.Max(randomItem.AllowMaxValue, randomItem.AllowMinValue),
                        AllowMinValue = Math.Min(randomItem.AllowMaxValue, randomItem.AllowMinValue),
                        LimitedMaxValue = randomItem.LimitedMaxValue,
                        LimitedMinValue = randomItem.LimitedMinValue,
                        OverweightMultiples = randomItem.OverweightMultiples,
                        PassRatePercent = 80,
                        Sheet = randomItem.RandomArea.Sheet,
                        StartCol = randomItem.RandomArea.StartCol,
                        StartRow = randomItem.RandomArea.StartRow,
                        EndCol = randomItem.RandomArea.EndCol,
                        EndRow = randomItem.RandomArea.EndRow
                    };
                    // The serialized string is what the Contains check below compares, so an
                    // identical formula is not added twice to one link.
                    var singlePingDingFormulaStr = formulaModel.SerializeFormula();
                    //保存平等计算公式到关联点
                    var linkModel = LinkUtils.GetCellLinkModel(_cell, randomItem.LinkPosition) ?? new LinkModel(randomItem.LinkPosition.Col,randomItem.LinkPosition.Row,randomItem.LinkPosition.Sheet,null,null);
                    // When LinkPosition has no link model yet, a new one is made at that cell with
                    // null for its last two arguments. A null Formula list is created before
                    // adding.
                    if (linkModel.Formula == null)
                    {
                        linkModel.Formula=new List<string>();
                    }
                    if (!linkModel.Formula.Contains(singlePingDingFormulaStr))
                    {
                        linkModel.Formula.Add(singlePingDingFormulaStr);
                    }
                    LinkUtils.SetLinkModel(_cell, randomItem.LinkPosition, linkModel);

                    //设置背景色
                    var positions = CellUtils.GetCellPositions(_cell, new CellArea()
                    {
                        Sheet = randomItem.RandomArea.Sheet,
                        StartCol = randomItem.RandomArea.StartCol,
                        StartRow = randomItem.RandomArea.StartRow,
                        EndCol = randomItem.RandomArea.EndCol,
                        EndRow = randomItem.RandomArea.EndRow
                    });
                    // Marks every cell of the area with the SinglePingDing background, undoing
                    // phase one's reset for areas that remain.
                    foreach (var position in positions)
                    {
                        CellUtils.SetBackgroundColor(_cell, position,CellColors.SinglePingDingBackgroundColor);
                    }

                    //定义应测数格单元格变量
                    if (randomItem.CheckNumberCellPosition != null)
                    {
                        // A variable is defined only for a non-null position. Since phase one
                        // deleted the old ones, a cleared pointer leaves no variable behind.
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetCheckNumberVarName(randomItem.RandomArea),
                            randomItem.CheckNumberCellPosition);
                    }
                    //定义合格数格单元格变量
                    if (randomItem.PassNumberCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassNumberVarName(randomItem.RandomArea), randomItem.PassNumberCellPosition);
                    }
                    //定义合格率格单元格变量
                    if (randomItem.PassRateCellPosition != null)
                    {
                        CellUtils.DefineCellVar(_cell, SinglePingDingModel.GetPassRateVarName(randomItem.RandomArea), randomItem.PassRateCellPosition);
                    }
                }
            }
            //保存平均合格率位置
            if (_averagePassRatePosition != null)
            {
                // A chosen average cell redefines the fixed variable. A cleared one deletes the
                // existing variable, found by name, if there is one.
                CellUtils.DefineCellVar(_cell, "平均合格率[]", _averagePassRatePosition);
            }
            else
            {
                //在表格里查找是否已设置平均合格率位置
                var averagePassRatePosition = CellUtils.GetCellPositionByCellVar(_cell,"平均合格率[]");
                if (averagePassRatePosition != null)
                {
                    CellUtils.DeleteCellVar(_cell, averagePassRatePosition);
                }
            }
            // The success message shows after all writes; the form stays open and the list is not
            // reloaded.
            MessageBox.Show(@"保存成功");
        }

        /// <summary>
        /// 右击菜单里的清空事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_Clear_Click(object sender, EventArgs e)
        {
            // Uses the same path as the Clear link and the Delete key.
            ClearSelected();   
        }

        #region CellController 表格切换处理

        /// <summary>
        /// 单元格修改事件
        /// </summary>
        public void CellChange()
        {
            // Rebuilds the list from the spreadsheet, so grid edits not yet saved are lost.
            BindSinglePingDing();
        }

        /// <summary>
        /// 切页事件
        /// </summary>
        public void CellSheetChange()
        {
            // Reloads for the newly active sheet; unsaved edits on the previous sheet are dropped.
            BindSinglePingDing();
        }

        #endregion

        #region 设置列表

        /// <summary>
        /// 设置应测数格链接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetCheckNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Returns silently when no grid cell is selected, and throws BizException when there
            // are no items.
            if (GridView1.SelectedCells.Count == 0) { return; }
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            // Positions come from the spreadsheet's current selection, cell by cell.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            // A selection whose first cell is row 1, column 1 is rejected as "no position chosen".
            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            // Same-column mode uses the column and sheet of the first selected cell for every
            // item, not only the selected rows. Each item gets that column at its area's start
            // row, passed through GetMergeRangePosition. Example: column 8 with areas starting at
            // rows 4 and 9 gives (8,4) and (8,9).
            if (AutoSetCheckBox.Checked)
            {
                if (cellPositions.Count == 0) { throw new BizException("请先选中表格位置"); }
                var checkNumberCol = cellPositions[0].Col;
                var sheet = cellPositions[0].Sheet;
                //默认根据列自动设置
                foreach (var randomItem in _randomItems)
                {
                    var checkNumberCellPosition = CellUtils.GetMergeRangePosition(_cell,new CellPosition()
                    {
                        Sheet = sheet,
                        Col=checkNumberCol,
                        Row = randomItem.RandomArea.StartRow,
                    });
                    ClearPositionIfExists(checkNumberCellPosition);
                    randomItem.CheckNumberCellPosition = checkNumberCellPosition;
                }
            }
            else
            {
                // Manual mode gives each selected cell to any item whose area starts on the same
                // row; cells on other rows are ignored. Example: selecting rows 4 to 6 in one
                // column sets only items that start on row 4, 5 or 6.
                foreach (var cellPosition in cellPositions)
                {
                    foreach (var randomItem in _randomItems)
                    {
                        if (randomItem.RandomArea.StartRow == cellPosition.Row)
                        {
                            // The cell is removed from any other role first. When two items start
                            // on the same row, the later item in the list ends up holding the
                            // cell.
                            ClearPositionIfExists(cellPosition);
                            randomItem.CheckNumberCellPosition = cellPosition;
                        }
                    }
                }
            }
            // Redraws so the new positions show through CellFormatting.
            GridView1.Refresh();
        }

        /// <summary>
        /// 设置合格数格链接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPassNumberCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same rules as the check-number handler, applied to the pass-number pointer: an empty
            // grid selection returns, an empty list or a row 1, column 1 spreadsheet selection
            // throws.
            if (GridView1.SelectedCells.Count == 0) { return; }
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            // Same-column mode sets every item's pass-number cell in the first selected column at
            // that item's start row, after the merge lookup.
            if (AutoSetCheckBox.Checked)
            {
                if (cellPositions.Count == 0) { throw new BizException("请先选中表格位置"); }
                var passNumberCol = cellPositions[0].Col;
                var sheet = cellPositions[0].Sheet;
                //默认根据列自动设置
                foreach (var randomItem in _randomItems)
                {
                    var passNumberCellPosition = CellUtils.GetMergeRangePosition(_cell, new CellPosition()
                    {
                        Sheet = sheet,
                        Col = passNumberCol,
                        Row = randomItem.RandomArea.StartRow,
                    });
                    ClearPositionIfExists(passNumberCellPosition);
                    randomItem.PassNumberCellPosition = passNumberCellPosition;
                }
            }
            else
            {
                // Manual mode matches selected cells to items by area start row; unmatched rows
                // are ignored.
                foreach (var cellPosition in cellPositions)
                {
                    foreach (var randomItem in _randomItems)
                    {
                        if (randomItem.RandomArea.StartRow == cellPosition.Row)
                        {
                            ClearPositionIfExists(cellPosition);
                            randomItem.PassNumberCellPosition = cellPosition;
                        }
                    }
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// 设置合格率格单元格链接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPassRateCellLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same rules again for the pass-rate pointer.
            if (GridView1.SelectedCells.Count == 0) { return; }
            if (!_randomItems.HasLength())
            {
                throw new BizException("请先添加示例数区域");
            }
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            // Same-column mode sets every item's pass-rate cell in the first selected column at
            // that item's start row, after the merge lookup.
            if (AutoSetCheckBox.Checked)
            {
                if (cellPositions.Count == 0) { throw new BizException("请先选中表格位置"); }
                var passRateCol = cellPositions[0].Col;
                var sheet = cellPositions[0].Sheet;
                //默认根据列自动设置
                foreach (var randomItem in _randomItems)
                {
                    var passRateCellPosition = CellUtils.GetMergeRangePosition(_cell, new CellPosition()
                    {
                        Sheet = sheet,
                        Col = passRateCol,
                        Row = randomItem.RandomArea.StartRow,
                    });
                    ClearPositionIfExists(passRateCellPosition);
                    randomItem.PassRateCellPosition = passRateCellPosition;
                }
            }
            else
            {
                // Manual mode matches selected cells to items by area start row; a shared start
                // row leaves the cell with the last matching item.
                foreach (var cellPosition in cellPositions)
                {
                    foreach (var randomItem in _randomItems)
                    {
                        if (randomItem.RandomArea.StartRow == cellPosition.Row)
                        {
                            ClearPositionIfExists(cellPosition);
                            randomItem.PassRateCellPosition = cellPosition;
                        }
                    }
                }
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// 全选链接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Selecting every grid cell lets the Clear link, the menu or Delete act on all rows.
            // Clearing with the area column selected removes every item.
            GridView1.SelectAll();
            GridView1.Focus();
        }

        /// <summary>
        /// 清除链接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears pointers or removes items according to which columns are selected.
            ClearSelected();
        }

        /// <summary>
        /// 列表按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the selection the same way the Clear link does.
            if (e.KeyCode == Keys.Delete)
            {
                ClearSelected();
            }
        }

        /// <summary>
        /// 获取平均合格率格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Takes the first cell of the spreadsheet selection and rejects a row 1, column 1 cell
            // or an empty selection. The choice is saved only when Save is clicked.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (cellPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetAveragePassRatePosition(cellPositions[0]);           
        }

        /// <summary>
        /// 清除平均合格率格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only empties the field and text box; the variable is deleted on Save.
            SetAveragePassRatePosition(null);
        }

        #endregion
   
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form from any control, including while a grid cell is being
            // edited. Unsaved changes are dropped, and the key is still passed to the base
            // handler.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // Cancelling the help-button click stops the default help handling.
            e.Cancel = true;
        }
    }
}
