/*
 * Edits where a set of named cell variables sit in the AxCell sheet: one single position (held in
 * _pzhglPosition and shown in the text box) and a list of positions (held in _hglPositions and
 * shown in the grid). LoadData reads both from the cell when the form is shown or when CellChange
 * is called. The link labels fill them from the cell's current selection, and the Delete key
 * removes grid rows. The edits stay in memory until SaveButton_Click, which deletes every matching
 * variable through ClearAll and then writes them all again from the in-memory state.
 */
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NYAppCommon.Forms.CellSetting
{
    public partial class HglSettingForm : Form
    {
        private AxCell _cell;
        private CellPosition _pzhglPosition;

        private List<CellPosition> _hglPositions = new List<CellPosition>();

        public HglSettingForm(AxCell cell)
        {
            _cell = cell;
            InitializeComponent();
            GridView1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// A null position clears both the field and the text box. Sheet is zero-based, so Sheet 0
        /// is shown as 第1页, followed by CellUtils' column name and the row number.
        /// </summary>
        private void SetAveragePassRatePosition(CellPosition position)
        {
            if (position != null)
            {
                _pzhglPosition = position;
                AveragePassRatePositionTextBox.Text = $"第{_pzhglPosition.Sheet + 1}页{CellUtils.GetExcelColumnName(_pzhglPosition.Col)}{_pzhglPosition.Row}";
            }
            else
            {
                _pzhglPosition = null;
                AveragePassRatePositionTextBox.Text = null;
            }
        }
        private void RefreshGridView()
        {
            // Orders by sheet, then row, then column. Save names the variables by list index, so
            // this order decides which position gets [0][0], [0][1] and so on.
            _hglPositions.Sort((x, y) =>
            {
                if (x.Sheet == y.Sheet)
                {
                    if (x.Row == y.Row)
                        return x.Col - y.Col;
                    return x.Row - y.Row;
                }
                return x.Sheet - y.Sheet;
            });

            // Unbinding first makes the grid bind again to the same list object. An empty list
            // leaves the grid unbound.
            GridView1.DataSource = null;
            if (_hglPositions.Count > 0)
            {
                GridView1.DataSource = _hglPositions;
            }
            // Clears the selection left after rebinding, so a following Delete key only removes
            // rows the user picked.
            foreach (DataGridViewCell item in GridView1.SelectedCells)
            {
                item.Selected = false;
            }
            GridView1.Refresh();
        }
        /// <summary>
        /// Deletes the single variable and every Cell-type variable whose name starts with the list
        /// prefix. The prefix covers every indexed name that Save writes.
        /// </summary>
        private void ClearAll()
        {
            CellUtils.DeleteVar(_cell, "平均合格率位置[0]");
            var vars = CellUtils.GetVarInfos(_cell).FindAll(m => m.Type == VarType.Cell
                    && m.Name.StartsWith("合格率位置[0]"));
            foreach (var v in vars)
            {
                CellUtils.DeleteVar(_cell, v.Name);
            }
        }
        private void LoadData()
        {
            var averagePosition = CellUtils.GetCellPositionByCellVar(_cell, "平均合格率位置[0]");
            SetAveragePassRatePosition(averagePosition);

            // A null result becomes an empty list, so later Count, Add and Sort calls work.
            _hglPositions = CellUtils.GetCellPositionsByCellVarNamePrefix(_cell, "合格率位置[0]") ?? new List<CellPosition>();
            RefreshGridView();
        }

        private void GetAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the first selected position is used. A first position at row 1, column 1 is
            // treated as no selection, and both that case and an empty selection raise
            // BizException.
            var selectCells = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            if (selectCells.Count > 0 && selectCells[0].Row == 1 && selectCells[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectCells.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetAveragePassRatePosition(selectCells[0]);
        }

        private void ClearAveragePassRatePositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetAveragePassRatePosition(null);
        }

        private void HglSettingForm_Shown(object sender, EventArgs e)
        {
            LoadData();
        }

        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Several selected cells in one row give a single entry, because only distinct bound
            // items are collected. The grid is unbound while items are removed and rebound only if
            // any remain.
            if (e.KeyCode == Keys.Delete)
            {
                if (GridView1.SelectedCells.Count <= 0)
                {
                    return;
                }
                List<CellPosition> removePositions = new List<CellPosition>();
                foreach (DataGridViewCell cell in GridView1.SelectedCells)
                {
                    DataGridViewRow row = cell.OwningRow;
                    CellPosition position = (CellPosition)row.DataBoundItem;
                    if (!removePositions.Contains(position))
                    {
                        removePositions.Add(position);
                    }
                }
                if (removePositions.Count > 0)
                {
                    GridView1.DataSource = null;
                    foreach (var p in removePositions)
                    {
                        _hglPositions.Remove(p);
                    }
                    if (_hglPositions.Count > 0)
                    {
                        GridView1.DataSource = _hglPositions;
                    }
                }
                GridView1.Refresh();
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Clearing first makes sure that positions removed in the form do not survive in the
            // cell. Without it, a list that shrank from 3 to 2 entries would keep its old [0][2]
            // variable.
            ClearAll();
            if (_pzhglPosition != null)
            {
                // The cell at the position also gets its number type set to 5.
                CellUtils.DefineCellVar(_cell, "平均合格率位置[0]", _pzhglPosition);
                _cell.SetCellNumType(_pzhglPosition.Col, _pzhglPosition.Row, _pzhglPosition.Sheet, 5);
            }
            if (_hglPositions.Count > 0)
            {
                // For example, three positions become 合格率位置[0][0], 合格率位置[0][1] and 合格率位置[0][2],
                // which match the prefix ClearAll deletes.
                for (int i = 0; i < _hglPositions.Count; i++)
                {
                    CellUtils.DefineCellVar(_cell, $"合格率位置[0][{i}]", _hglPositions[i]);
                }
            }
            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// The designer columns have no data property, so their displayed text comes only from
        /// here: the sheet column shows the one-based page, and the position column shows the
        /// column name plus the row.
        /// </summary>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView gridView = (DataGridView)sender;
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            CellPosition position = (CellPosition)row.DataBoundItem;
            if (position == null)
            {
                return;
            }
            if (e.ColumnIndex == row.Cells[GridView_Sheet.Name].ColumnIndex)
            {
                e.Value = $"第{position.Sheet + 1}页";
            }
            if (e.ColumnIndex == row.Cells[GridView_Name.Name].ColumnIndex)
            {
                e.Value = $"{CellUtils.GetExcelColumnName(position.Col)}{position.Row}";
            }
        }

        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView gridView = (DataGridView)sender;
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            CellPosition position = (CellPosition)row.DataBoundItem;
            if (position != null)
            {
                // Moves the cell view to the position and selects it, then gives focus back to the
                // grid so that keys such as Delete keep reaching the grid.
                CellUtils.Goto(_cell, position);
                CellUtils.SelectRange(_cell, position);
                GridView1.Focus();
            }
        }

        /// <summary>
        /// Reloads from the cell, which drops any unsaved edits in the form.
        /// </summary>
        public void CellChange()
        {
            LoadData();
        }

        public void CellSheetChange()
        {
        }

        private void AddPositionsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Every position in the selection is added unless an equal position is already listed,
            // so adding the same area twice adds nothing. The list is then sorted again and
            // rebound.
            var selectArea = CellUtils.GetSelectedArea(_cell);
            var positions = CellUtils.GetCellPositions(_cell, selectArea);
            foreach (var position in positions)
            {
                if (!_hglPositions.XAny(m => m.EqualPosition(position)))
                {
                    _hglPositions.Add(position);
                }
            }
            RefreshGridView();
        }
    }
}
