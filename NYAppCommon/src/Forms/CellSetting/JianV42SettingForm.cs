/*
 * Edits a sheet's inspection-lot settings: one capacity cell position, plus a list of projects.
 * Each project holds five cell positions and per-part total and check amount settings. LoadData
 * reads these from the cell control into _capacityPosition and _projects. Each upper grid row
 * carries its Project in Tag, and each lower grid row carries an AmountSetting, so cell edits
 * write straight into those objects. The lower grid shows the project under the upper grid's
 * current cell and is rebuilt when that changes. Save validates, writes the data back and can send
 * a recalculation command; the two public notifications reload and drop unsaved edits.
 */
using AxCELL50Lib;
using BraroRia.Commands.Jians;
using BraroRia.Jians.JianUnity;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// 检验批设置：检验批容量位置，各检验项目的总数、最小抽样数量、抽查数量、检查记录、检查结果位置，
    /// 以及各部位的总数和抽查数量设置。保存为表格的检验批数据。
    /// </summary>
    public partial class JianV42SettingForm : Form
    {
        /// <summary>
        /// 数量设置方式的显示文字，顺序与AmountSettingType相同
        /// </summary>
        private static readonly string[] AmountSettingTypeTexts = { "全", "倍率", "数量", "查表" };

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILog _log;
        private AxCell _cell;

        /// <summary>
        /// 保存后是否按容量重新计算各项目的数量
        /// </summary>
        private bool _buildAfterSave;

        private CellPosition _capacityPosition;
        private List<Project> _projects = new List<Project>();

        public JianV42SettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell, bool buildAfterSave)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _log = logFactory.Create<JianV42SettingForm>();
            _cell = cell;
            _buildAfterSave = buildAfterSave;
            InitializeComponent();
            // The dropdown items are added in AmountSettingType order, so an item's index equals
            // the enum value it stands for.
            GridView2_Type.Items.AddRange(AmountSettingTypeTexts);
        }

        private static string GetPositionText(CellPosition position)
        {
            // A null position gives null, which shows as an empty cell. Sheet is zero-based and
            // shown one-based, so Sheet 0, row 5 reads as page 1, then the column name, then 5.
            return position == null ? null : $"第{position.Sheet + 1}页{CellUtils.GetExcelColumnName(position.Col)}{position.Row}";
        }

        /// <summary>
        /// 从表格重新读取，未保存的修改被丢弃
        /// </summary>
        private void LoadData()
        {
            var jian = JianUtils.GetJian(_cell);
            _capacityPosition = jian?.CapacityPosition;
            // With no saved data, the capacity position is null and the project list is empty.
            _projects = jian?.Projects ?? new List<Project>();
            CapacityPositionTextBox.Text = GetPositionText(_capacityPosition);
            RefreshProjects();
        }

        private void RefreshProjects()
        {
            GridView1.Rows.Clear();
            foreach (var project in _projects)
            {
                // Rows follow _projects order, and Tag ties each row to the very Project instance
                // that is edited, deleted and saved.
                int index = GridView1.Rows.Add(project.Number, project.Name, project.IsPrimary,
                    GetPositionText(project.TotalPosition), GetPositionText(project.MinCheckAmountPosition), GetPositionText(project.CheckAmountPosition),
                    GetPositionText(project.RecordPosition), GetPositionText(project.ResultPosition), GetPartsText(project));
                GridView1.Rows[index].Tag = project;
            }
            // Clearing and re-adding rows moves the current row, so the lower grid is rebuilt
            // afterwards.
            RefreshParts();
        }

        private static string GetPartsText(Project project)
        {
            // The empty key means undivided, so a project without parts shows an empty Parts cell.
            return string.Join(",", (project.PartTotalAmountSettings?.Keys ?? Enumerable.Empty<string>()).Where(m => m.Length > 0));
        }

        private Project GetCurrentProject()
        {
            return GridView1.CurrentRow?.Tag as Project;
        }

        /// <summary>
        /// 下方列表显示当前项目各部位的总数设置和抽查数量设置，每个部位两行
        /// </summary>
        private void RefreshParts()
        {
            GridView2.Rows.Clear();
            var project = GetCurrentProject();
            // With no current row, for example an empty project list, the lower grid stays empty.
            if (project == null)
            {
                return;
            }
            // Each part appears twice: first all its total rows, then all its check rows.
            AddPartRows(project.PartTotalAmountSettings, "总数");
            AddPartRows(project.PartCheckAmountSettings, "抽查数量");
        }

        private void AddPartRows(Dictionary<string, AmountSetting> settings, string amountName)
        {
            if (settings == null)
            {
                return;
            }
            foreach (var item in settings)
            {
                var setting = item.Value;
                if (setting == null)
                {
                    continue;
                }
                // The empty key is shown as the undivided label. The Type text is looked up by the
                // enum's numeric value, which depends on the array order matching the enum.
                int index = GridView2.Rows.Add(item.Key.Length > 0 ? item.Key : "（不分部位）", amountName, AmountSettingTypeTexts[(int)setting.Type],
                    setting.Multiple, setting.MinAmount, setting.Amount);
                GridView2.Rows[index].Tag = setting;
            }
        }

        /// <summary>
        /// 检验批容量中的部位名，例如“梁20m³，板30m²”得到梁、板
        /// </summary>
        private List<string> GetCapacityParts()
        {
            // Without a capacity position, a null text is passed to the parser. A null result
            // gives no parts; blank part names and duplicates are removed.
            var text = _capacityPosition == null ? null : CellUtils.GetCellString(_cell, _capacityPosition);
            var amounts = JianUtils.AnalyzeCapacityAmountAndUnit(text);
            return amounts == null ? new List<string>() : amounts.Select(m => m.Key).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
        }

        /// <summary>
        /// 按部位重建项目的设置，保留原有部位的设置；新部位的总数默认等于容量（倍率1），抽查数量默认查表。
        /// 没有部位时用空字符串表示不分部位。
        /// </summary>
        private static void SetProjectParts(Project project, IEnumerable<string> parts)
        {
            // For example, parts 梁 and 板 with old settings only for 梁: 梁 keeps its old total and
            // check objects, and 板 gets a total at multiple 1 and a Tally check. Old keys not in
            // parts, including the empty key, are dropped.
            var keys = parts.ToList();
            if (keys.Count == 0)
            {
                // No parts means a single empty key, so the project still has exactly one
                // undivided total and check.
                keys.Add(string.Empty);
            }
            var totals = new Dictionary<string, AmountSetting>();
            var checks = new Dictionary<string, AmountSetting>();
            foreach (var key in keys)
            {
                AmountSetting total = null;
                AmountSetting check = null;
                // If the dictionary is null the lookup is skipped, and total stays null, so a
                // default is created.
                project.PartTotalAmountSettings?.TryGetValue(key, out total);
                project.PartCheckAmountSettings?.TryGetValue(key, out check);
                totals.Add(key, total ?? new AmountSetting() { Type = AmountSettingType.Multiple, Multiple = 1 });
                checks.Add(key, check ?? new AmountSetting() { Type = AmountSettingType.Tally });
            }
            // New dictionaries replace the old ones, but kept parts reuse their existing
            // AmountSetting instances.
            project.PartTotalAmountSettings = totals;
            project.PartCheckAmountSettings = checks;
        }

        private CellPosition GetSelectedPosition()
        {
            // Only the first selected cell is used, even when a range is selected.
            var selectCells = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));
            // 与其他设置窗口相同，第一个选中单元格为A1视为未选中
            if (selectCells.Count == 0 || (selectCells[0].Row == 1 && selectCells[0].Col == 1))
            {
                throw new BizException("请先选中表格位置");
            }
            return selectCells[0];
        }

        private void JianV42SettingForm_Shown(object sender, EventArgs e)
        {
            LoadData();
        }

        private void GetCapacityPositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _capacityPosition = GetSelectedPosition();
            CapacityPositionTextBox.Text = GetPositionText(_capacityPosition);
        }

        private void ClearCapacityPositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _capacityPosition = null;
            CapacityPositionTextBox.Text = null;
        }

        private void AddProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var project = new Project() { Name = string.Empty };
            SetProjectParts(project, GetCapacityParts());
            _projects.Add(project);
            RefreshProjects();
            // Moving the current cell to the new row's name cell also rebuilds the lower grid
            // through CurrentCellChanged.
            GridView1.CurrentCell = GridView1.Rows[GridView1.Rows.Count - 1].Cells[GridView_Name.Index];
        }

        private void DeleteProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Several selected cells in one row collapse to one project through Distinct.
            var projects = GridView1.SelectedCells.Cast<DataGridViewCell>().Select(m => (Project)m.OwningRow.Tag).Distinct().ToList();
            if (projects.Count == 0)
            {
                throw new BizException("请先选中检验项目");
            }
            _projects.RemoveAll(m => projects.Contains(m));
            RefreshProjects();
        }

        /// <summary>
        /// 把项目列表中当前选中的位置列设为表格中选中的单元格
        /// </summary>
        private void SetPositionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var gridCell = GridView1.CurrentCell;
            // The check treats every column from Total to Result as a position column, so it
            // depends on those columns staying adjacent in the grid.
            if (gridCell == null || gridCell.ColumnIndex < GridView_Total.Index || gridCell.ColumnIndex > GridView_Result.Index)
            {
                throw new BizException("请先在项目列表中选中要设置的位置");
            }
            SetProjectPosition((Project)gridCell.OwningRow.Tag, gridCell, GetSelectedPosition());
        }

        private void SetProjectPosition(Project project, DataGridViewCell gridCell, CellPosition position)
        {
            // The column decides which of the five properties is set. Only that grid cell's text
            // is updated, not the whole grid.
            int column = gridCell.ColumnIndex;
            if (column == GridView_Total.Index)
            {
                project.TotalPosition = position;
            }
            else if (column == GridView_MinCheck.Index)
            {
                project.MinCheckAmountPosition = position;
            }
            else if (column == GridView_Check.Index)
            {
                project.CheckAmountPosition = position;
            }
            else if (column == GridView_Record.Index)
            {
                project.RecordPosition = position;
            }
            else if (column == GridView_Result.Index)
            {
                project.ResultPosition = position;
            }
            gridCell.Value = GetPositionText(position);
        }

        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete清除选中的位置
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }
            // Every selected position cell is cleared to null; selected cells in other columns are
            // ignored.
            foreach (DataGridViewCell gridCell in GridView1.SelectedCells)
            {
                if (gridCell.ColumnIndex >= GridView_Total.Index && gridCell.ColumnIndex <= GridView_Result.Index)
                {
                    SetProjectPosition((Project)gridCell.OwningRow.Tag, gridCell, null);
                }
            }
        }

        private void GridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) and clicks in other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != GridView_Parts.Index)
            {
                return;
            }
            var project = (Project)GridView1.Rows[e.RowIndex].Tag;
            // 可选的部位为容量中的部位加上项目已有的部位
            var allParts = GetCapacityParts().Union(project.PartTotalAmountSettings?.Keys.Where(m => m.Length > 0) ?? Enumerable.Empty<string>()).ToList();
            if (allParts.Count == 0)
            {
                throw new BizException("检验批容量中没有部位");
            }
            using (var dialog = new JianPageCapacityTypeEditDialog(allParts, project.PartTotalAmountSettings?.Keys.ToList()))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The selected parts rebuild the settings; an empty selection falls back to
                    // the single undivided key.
                    SetProjectParts(project, dialog.SelectedCapacityTypes);
                    GridView1.Rows[e.RowIndex].Cells[GridView_Parts.Index].Value = GetPartsText(project);
                    RefreshParts();
                }
            }
        }

        private void GridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // 复选框和下拉框的修改立即提交，文本在离开单元格时提交
            var gridView = (DataGridView)sender;
            // Checkbox and dropdown edits are committed at once, so CellValueChanged fires
            // immediately and the object is updated without leaving the cell.
            if (gridView.IsCurrentCellDirty && !(gridView.CurrentCell is DataGridViewTextBoxCell))
            {
                gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void GridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(GridView1.Rows[e.RowIndex].Tag is Project project))
            {
                return;
            }
            var value = GridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == GridView_Number.Index)
            {
                project.Number = value as string;
            }
            else if (e.ColumnIndex == GridView_Name.Index)
            {
                project.Name = value as string;
            }
            else if (e.ColumnIndex == GridView_IsPrimary.Index)
            {
                // An unchecked box or a null value both give false.
                project.IsPrimary = value is bool b && b;
            }
        }

        private void GridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            RefreshParts();
        }

        private void GridView2_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns after Type are the numeric ones. Blank is allowed and later stored as null;
            // "1.5" passes, while "abc" keeps the cell in edit mode.
            if (e.ColumnIndex > GridView2_Type.Index && !string.IsNullOrWhiteSpace(e.FormattedValue as string) && !double.TryParse((string)e.FormattedValue, out _))
            {
                e.Cancel = true;
                MessageBox.Show(this, "请输入数字", "提示");
            }
        }

        private void GridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(GridView2.Rows[e.RowIndex].Tag is AmountSetting setting))
            {
                return;
            }
            var text = Convert.ToString(GridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Text that is blank or not a number is stored as null.
            double? number = double.TryParse(text, out var d) ? d : (double?)null;
            if (e.ColumnIndex == GridView2_Type.Index)
            {
                // The position of the chosen text in the array is cast to the enum, so 倍率 gives
                // index 1.
                setting.Type = (AmountSettingType)Array.IndexOf(AmountSettingTypeTexts, text);
            }
            else if (e.ColumnIndex == GridView2_Multiple.Index)
            {
                setting.Multiple = number;
            }
            else if (e.ColumnIndex == GridView2_MinAmount.Index)
            {
                setting.MinAmount = number;
            }
            else if (e.ColumnIndex == GridView2_Amount.Index)
            {
                setting.Amount = number;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Ending edits first pushes any pending text into the objects before validation reads
            // them.
            GridView1.EndEdit();
            GridView2.EndEdit();
            if (_capacityPosition == null)
            {
                throw new BizException("请先设置检验批容量位置");
            }
            // 倍率需要倍率值，数量需要数量值，否则无法计算
            foreach (var project in _projects)
            {
                // Both totals and checks are checked. A Multiple setting without a multiple, or an
                // Amount setting without an amount, blocks saving; the other types need no value.
                var settings = (project.PartTotalAmountSettings?.Values ?? Enumerable.Empty<AmountSetting>()).Concat(project.PartCheckAmountSettings?.Values ?? Enumerable.Empty<AmountSetting>());
                if (settings.Any(m => (m.Type == AmountSettingType.Multiple && !m.Multiple.HasValue) || (m.Type == AmountSettingType.Amount && !m.Amount.HasValue)))
                {
                    throw new BizException($"检验项目“{project.Name}”的数量设置不完整");
                }
            }
            // The same _projects list the grids edit is saved.
            JianUtils.SaveJian(_cell, new Jian() { CapacityPosition = _capacityPosition, Projects = _projects });
            if (_buildAfterSave)
            {
                // 按当前容量重新计算各项目的总数、最小抽样数量和抽查数量
                _commandSender.Send(new JianV4CellChangeCommand()
                {
                    Cell = _cell,
                    ChangePosition = _capacityPosition,
                });
            }
            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// 表格内容重新载入时重新读取
        /// </summary>
        public void CellContentChange()
        {
            LoadData();
        }

        /// <summary>
        /// 切页或删页后重新读取
        /// </summary>
        public void CellSheetChange()
        {
            LoadData();
        }
    }
}
