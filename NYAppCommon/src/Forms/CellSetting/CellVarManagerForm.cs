/*
 * Window that lists a spreadsheet control's variables in a read-only grid. The user can define a
 * new variable from the current selection, delete the selected ones, or click a row to jump to its
 * location. LoadData rebuilds the grid from CellUtils.GetVarInfos on Shown and after every define
 * or delete, and stores each VarInfo in its row Tag so the other handlers can read it back. Cell
 * and area variables get a formatted position, and other types appear only when the form is opened
 * with isAdmin true. Invalid input aborts a handler with a BizException.
 */
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// 精简变量管理窗口：列出、定义和删除表格的单元变量和区域变量。
    /// 管理员另可看到并删除其余变量（字符串、链接等）。
    /// </summary>
    public partial class CellVarManagerForm : Form
    {
        private AxCell _cell;
        private bool _isAdmin;

        /// <summary>
        /// The cell control and admin flag are kept before InitializeComponent, and the grid is
        /// filled on Shown rather than here.
        /// </summary>
        public CellVarManagerForm(AxCell cell, bool isAdmin)
        {
            _cell = cell;
            _isAdmin = isAdmin;
            InitializeComponent();
        }

        private void LoadData()
        {
            GridView1.Rows.Clear();
            // A null result is treated as having no variables.
            var vars = CellUtils.GetVarInfos(_cell) ?? new List<VarInfo>();
            foreach (var v in vars.OrderBy(m => m.Name))
            {
                string position = null;
                if (v.Type == VarType.Cell)
                {
                    var p = CellUtils.GetCellPositionByCellVar(_cell, v.Name);
                    // Sheet is zero-based in the control, so Sheet 0 is shown as page 1.
                    position = p == null ? null : $"第{p.Sheet + 1}页{CellUtils.GetExcelColumnName(p.Col)}{p.Row}";
                }
                else if (v.Type == VarType.Area)
                {
                    var a = CellUtils.GetAreaVarArea(_cell, v.Name);
                    position = a == null ? null : $"第{a.Sheet + 1}页{CellUtils.GetExcelColumnName(a.StartCol)}{a.StartRow}:{CellUtils.GetExcelColumnName(a.EndCol)}{a.EndRow}";
                }
                else if (!_isAdmin)
                {
                    // Non-admins do not see other variable types at all.
                    continue;
                }
                int index = GridView1.Rows.Add(v.Name, v.Type.ToString(), position);
                // DeleteLinkLabel_LinkClicked and GridView1_CellClick cast this Tag back to
                // VarInfo.
                GridView1.Rows[index].Tag = v;
            }
        }

        private void CellVarManagerForm_Shown(object sender, EventArgs e)
        {
            LoadData();
        }

        private void DefineLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string name = VarNameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                throw new BizException("请输入变量名");
            }
            // The duplicate check compares names exactly, so two names that differ only in case
            // both pass.
            if (CellUtils.GetVarInfos(_cell).Any(m => m.Name == name))
            {
                throw new BizException("变量名已存在");
            }
            var area = CellUtils.GetSelectedArea(_cell);
            var positions = CellUtils.GetCellPositions(_cell, area);
            // 与其他设置窗口相同，第一个选中单元格为A1视为未选中
            if (positions.Count == 0 || (positions[0].Row == 1 && positions[0].Col == 1))
            {
                throw new BizException("请先选中表格位置");
            }
            // 选中一个单元格定义单元变量，选中多个单元格定义区域变量
            if (positions.Count == 1)
            {
                CellUtils.DefineCellVar(_cell, name, positions[0]);
            }
            else
            {
                CellUtils.DefineAreaVar(_cell, name, area);
            }
            VarNameTextBox.Text = null;
            LoadData();
        }

        private void DeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When several cells of one row are selected, Distinct makes that variable appear
            // once.
            var names = GridView1.SelectedCells.Cast<DataGridViewCell>().Select(m => ((VarInfo)m.OwningRow.Tag).Name).Distinct().ToList();
            if (names.Count == 0)
            {
                throw new BizException("请先选中变量");
            }
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(this, $"确定删除选中的{names.Count}个变量？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            foreach (var name in names)
            {
                CellUtils.DeleteVar(_cell, name);
            }
            LoadData();
        }

        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            var v = (VarInfo)GridView1.Rows[e.RowIndex].Tag;
            // 单击单元变量或区域变量时在表格中定位到它
            if (v.Type == VarType.Cell)
            {
                var p = CellUtils.GetCellPositionByCellVar(_cell, v.Name);
                if (p != null)
                {
                    CellUtils.Goto(_cell, p);
                    CellUtils.SelectRange(_cell, p);
                }
            }
            else if (v.Type == VarType.Area)
            {
                var a = CellUtils.GetAreaVarArea(_cell, v.Name);
                if (a != null)
                {
                    CellUtils.Goto(_cell, a.GetFirstPosition());
                    CellUtils.SelectRange(_cell, a);
                }
            }
            // Focus returns to the grid after the spreadsheet selection changes, so keyboard input
            // stays with the list.
            GridView1.Focus();
        }
    }
}
