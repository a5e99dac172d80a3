/*
 * Embeds a spreadsheet editor (EditFormV2) in this form, loads a workbook from the bytes in a
 * CellState and passes the editor's events on to the callbacks stored in that state. The
 * constructor places the editor in the panel and wires its events. OpenData must run before
 * saving, edit handling or SetReadonly, and it switches the controls between read-only and
 * editable mode. Edits are saved when the grid loses focus or when SaveCell is called, and
 * SaveAction fires only if the grid reports a change. A link toolbar sends commands that set or
 * clear link codes on the selection, and up to one of each tool window is kept, told about content
 * and sheet changes, and closed along with this form.
 */
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Forms;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Extensions;
using LANRIVEX.Common.Logging;
using BraroRia.Commands.Links;
using BraroRia.Links;
using BraroRia.Models;
using NYAppCommon.Forms.CellSetting;
using NYAppCommon.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Centers
{
    public partial class CellForm : Form
    {
        /// <summary>
        /// Holds the workbook and callbacks for one document, passed to OpenData. The form keeps
        /// this same instance and SetReadonly changes its Readonly property, so the caller's object
        /// also sees that change.
        /// </summary>
        public class CellState
        {
            /// <summary>
            /// 是否只读
            /// </summary>
            public bool Readonly { get; set; }
            /// <summary>
            /// 标题
            /// </summary>
            public string Title { get; set; }
            /// <summary>
            /// 底表全部数据
            /// </summary>
            public byte[] CellData { get; set; }
            /// <summary>
            /// 请求保存回调
            /// </summary>
            public Action<AxCell> SaveAction { get; set; }

            /// <summary>
            /// 单元格双击回调
            /// </summary>
            public XAction<AxCell, CellPosition> CellDoubleClickAction { get; set; }
            /// <summary>
            /// 请求保存前，保存cell回调（编辑结束回调）
            /// </summary>
            public Action<AxCell> CellEditAction { get; set; }
            /// <summary>
            /// 单元格复选框切换
            /// </summary>
            public XAction<AxCell, CellPosition> CellCheckboxChangeAction { get; set; }
            /// <summary>
            /// 单元格按键
            /// </summary>
            public XAction<AxCell, KeyDownEventModel> CellKeyDownAction { get; set; }
        }

        /// <summary>
        /// Sends the link set and clear commands, and is also passed to the link selection dialog
        /// and the JianV42 settings window.
        /// </summary>
        private ICommandSender _commandSender;

        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Used only to build CellVarManagerForm.
        /// </summary>
        private bool _isAdmin;
        /// <summary>
        /// The embedded editor, created once in the constructor; every grid access in this class
        /// goes through its GetCell.
        /// </summary>
        private EditFormV2 _cellForm;

        /// <summary>
        /// 获取全部节点
        /// </summary>
        private XFunc<List<LinkNodeModel>> _getLinksFunc;
        /// <summary>
        /// Turns the link code stored in a cell's link note into the text shown in the tag box. If
        /// this delegate is null, showName becomes null and the text box shows nothing for linked
        /// cells.
        /// </summary>
        private XFunc<string, string> _getLinkPathStringByCodeFunc;

        /// <summary>
        /// Stays null until OpenData is called; the grid's Leave handler checks it before saving.
        /// </summary>
        private CellState _cellState;

        /// <summary>
        /// 随机数的设置窗口
        /// </summary>
        private RandomSettingForm _randomSettingForm;

        /// <summary>
        /// 批量随机数的设置窗口
        /// </summary>
        private Random2SettingForm _random2SettingForm;

        /// <summary>
        /// Like the other tool window fields, this holds at most one window and is set back to null
        /// by that window's FormClosing handler, so CellForm_FormClosing and the Show methods skip
        /// a window that is already closed.
        /// </summary>
        private JianV42SettingForm _jianV4SettingForm;

        private CellVarManagerForm _cellVarManagerForm;

        private HglSettingForm _hglSettingForm;

        public CellForm(bool isAdmin, ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, XFunc<List<LinkNodeModel>> getLinksFunc, XFunc<string, string> getLinkPathStringByCodeFunc)
        {
            _isAdmin = isAdmin;
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<CellForm>();
            _getLinksFunc = getLinksFunc;
            _getLinkPathStringByCodeFunc = getLinkPathStringByCodeFunc;
            // InitializeComponent has to run first because it creates CellFormPanel, which the
            // editor is added to below.
            InitializeComponent();
            _cellForm = new EditFormV2();
            // A Form can only be placed inside another control once TopLevel is false; with no
            // border and Fill docking it then looks like a plain panel.
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;

            _cellForm.AllowEditSheet = true;

            _cellForm.OnCellOpened += _cellForm_OnCellOpened;
            _cellForm.OnCellFormatChanged += _cellForm_OnCellFormatChanged;
            _cellForm.OnCellSheetDeleted += _cellForm_OnCellSheetDeleted;
            _cellForm.OnCellSheetAdded += _cellForm_OnCellSheetAdded;
            _cellForm.OnCellSheetChanged += _cellForm_OnCellSheetChangedEvent;
            _cellForm.OnCellSelectChanged += _cellForm_OnCellSelectChanged;
            _cellForm.OnCellCheckCellChanged += _cellForm_OnCellCheckCellChanged;
            _cellForm.OnCellEditFinish += _cellForm_OnCellEditFinish;
            _cellForm.OnCellMouseLClick += _cellForm_OnCellMouseLClick;
            _cellForm.OnCellMouseDClick += _cellForm_OnCellMouseDClick;
            _cellForm.OnCellCellMove += _cellForm_OnCellCellMove;
            _cellForm.OnCellKeyDown += _cellForm_OnKeyDown;

            var axCell = _cellForm.GetCell();
            // Leaving the grid commits and saves pending edits, but only after OpenData has
            // supplied a state.
            axCell.Leave += (o, oo) =>
            {
                if (_cellState != null)
                {
                    SaveCell();
                }
            };

            CellPanel.Dock = DockStyle.Fill;
            CellFormPanel.Controls.Add(_cellForm);
            CellFormPanel.Dock = DockStyle.Fill;

            // An embedded form is not drawn until Show is called, even after it has been added to
            // the panel.
            _cellForm.Show();
        }

        /// <summary>
        /// Picks the text for the tag box in order: the current cell's variable name if it has one,
        /// else the path text for its link code, else an empty string. The assignment runs through
        /// the form's Invoke, so event callbacks can also call this method.
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            string showName = string.Empty;
            var axCell = _cellForm.GetCell();
            var sheet = axCell.GetCurSheet();
            var row = axCell.GetCurrentRow();
            var col = axCell.GetCurrentCol();
            var varName = CellUtils.GetCellVarName(axCell, new CellPosition { Col = col, Row = row, Sheet = sheet });
            // When a cell has both a variable name and a link, the variable name is shown.
            if (!string.IsNullOrEmpty(varName))
            {
                showName = varName;
            }
            else
            {
                var cellLinkModel = LinkUtils.GetCellLinkModel(axCell, col, row, sheet);
                if (!string.IsNullOrEmpty(cellLinkModel?.Note))
                {
                    showName = _getLinkPathStringByCodeFunc?.Invoke(cellLinkModel.Note);
                }
            }
            this.Invoke(() =>
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }

        /// <summary>
        /// Once a workbook has loaded, the tag box is refreshed and each open tool window reloads
        /// from the new content.
        /// </summary>
        private void _cellForm_OnCellOpened(EditFormV2 cellForm, AxCell cell)
        {
            UpdateCurrentCellTagName();
            _randomSettingForm?.CellChange();
            _random2SettingForm?.CellChange();
            _jianV4SettingForm?.CellContentChange();
            _hglSettingForm?.CellChange();
        }

        private void _cellForm_OnCellClosed(object sender, AxCell e)
        {
            _randomSettingForm?.CellChange();
            _random2SettingForm?.CellChange();
            _jianV4SettingForm?.CellContentChange();
            _hglSettingForm?.CellChange();
        }

        /// <summary>
        /// Removes the deleted sheet's links, then shifts the links of each later sheet forward so
        /// they line up with the renumbered sheets, and finally tells the open tool windows that
        /// the sheets changed.
        /// </summary>
        private void _cellForm_OnCellSheetDeleted(EditFormV2 form, AxCell cell, int deletedIndex)
        {
            LinkUtils.ClearSheetLink(cell, deletedIndex);
            var from = deletedIndex + 1;
            // For example, with 4 sheets reported and sheet 2 deleted, from is 3 and to is 4.
            var to = cell.GetTotalSheets();
            LinkUtils.MoveSheetLinkVarForward(cell, from, to);
            _randomSettingForm?.CellSheetChange();
            _random2SettingForm?.CellSheetChange();
            _jianV4SettingForm?.CellSheetChange();
            _hglSettingForm?.CellSheetChange();
        }

        /// <summary>
        /// Variables are copied only when the new sheet is a copy of an existing one; a blank new
        /// sheet needs no work, and unlike deletion the tool windows are not notified.
        /// </summary>
        private void _cellForm_OnCellSheetAdded(EditFormV2 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            if (copyFromSheetIndex.HasValue)
            {
                LinkUtils.CopySheetVar(cell, copyFromSheetIndex.Value, addedSheetIndex);
            }
        }

        private void _cellForm_OnCellSheetChangedEvent(EditFormV2 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            // When the new sheet and the old sheet are the same, nothing is refreshed.
            if (e.newsheet == e.oldsheet)
            {
                return;
            }
            UpdateCurrentCellTagName();
            _randomSettingForm?.CellSheetChange();
            _random2SettingForm?.CellSheetChange();
            _jianV4SettingForm?.CellSheetChange();
            _hglSettingForm?.CellSheetChange();
        }

        private void _cellForm_OnCellSelectChanged(EditFormV2 form, AxCell cell, _DCell2000Events_SelChangedEvent e)
        {
        }

        /// <summary>
        /// A left click can move the current cell, so the tag box is recalculated.
        /// </summary>
        private void _cellForm_OnCellMouseLClick(EditFormV2 form, AxCell cell, _DCell2000Events_MouseLClickEvent e)
        {
            UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellFormatChanged(EditFormV2 cellForm, AxCell e)
        {
            // 格式变化
        }

        /// <summary>
        /// The event supplies only the column and row, so the sheet is taken from the grid's
        /// current sheet.
        /// </summary>
        private void _cellForm_OnCellCheckCellChanged(EditFormV2 form, AxCell cell, _DCell2000Events_CheckCellChangedEvent e)
        {
            // 复选框触发
            _cellState?.CellCheckboxChangeAction?.Invoke(cell, new CellPosition { Sheet = cell.GetCurSheet(), Col = e.col, Row = e.row });
        }

        private void _cellForm_OnCellEditFinish(EditFormV2 form, AxCell cell, _DCell2000Events_EditFinishEvent e)
        {
            // 单元格输入完毕
            if (_cellState.Readonly)
            {
                return;
            }

            _cellState.CellEditAction?.Invoke(cell);
        }

        private void _cellForm_OnCellMouseDClick(EditFormV2 form, AxCell cell, _DCell2000Events_MouseDClickEvent e)
        {
            // The position is built from the event's column and row plus the current sheet, as in
            // the checkbox handler.
            _cellState?.CellDoubleClickAction?.Invoke(cell, new CellPosition { Sheet = cell.GetCurSheet(), Col = e.col, Row = e.row });
        }

        private void _cellForm_OnCellCellMove(EditFormV2 form, AxCell cell, _DCell2000Events_AllowMoveEvent e)
        {
        }

        private void _cellForm_OnKeyDown(EditFormV2 form, AxCell cell, _DCell2000Events_KeyDownEvent e)
        {
            // The event's shift value is cast straight to CtrlKeyType, so that enum's numbers must
            // match the modifier values the grid reports.
            _cellState?.CellKeyDownAction?.Invoke(cell, new KeyDownEventModel
            {
                KeyCode = e.keycode,
                CtrlKey = (KeyDownEventModel.CtrlKeyType)e.shift,
            });
        }

        private void CellForm_Shown(object sender, EventArgs e)
        {
        }

        #region 选择框

        /// <summary>
        /// Opens the dialog with the current cell's existing link code already selected. On OK, the
        /// chosen node's Id is applied to the whole selected area, not just the current cell; on
        /// cancel, links stay unchanged and the tag box is not refreshed.
        /// </summary>
        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            var cellLinkModel = LinkUtils.GetCellLinkModel(cell, CellUtils.GetCurrentPosition(cell));
            var selectedLinkCode = cellLinkModel?.Note;
            var links = _getLinksFunc.Invoke();
            using (var selectLinkForm =
                   new LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, LinkSelectDialog.Mode.SelectLeaf, links, selectedLinkCode))
            {
                selectLinkForm.StartPosition = FormStartPosition.CenterScreen;
                if (selectLinkForm.ShowDialog(this) == DialogResult.OK)
                {
                    _commandSender.Send(new SetLinkToCellAreaCommand
                    {
                        Cell = cell,
                        LinkNodeCode = selectLinkForm.ReturnSelectNodeSetting.Id,
                        Area = cell.GetSelectedArea(),
                    });
                    UpdateCurrentCellTagName();
                }
            }
        }

        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            // Clears links across the whole selected area, then refreshes the tag box, since the
            // current cell may lie in that area.
            _commandSender.Send(new ClearLinkToCellCommand
            {
                Cell = cell,
                Area = cell.GetSelectedArea(),
            });
            UpdateCurrentCellTagName();
        }

        private void CellLinkSetClearAllButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            // The command carries no area, so the clear applies to the whole grid rather than to
            // the selection.
            _commandSender.Send(new ClearAllLinkToCellCommand
            {
                Cell = cell,
            });
            UpdateCurrentCellTagName();
        }

        #endregion

        private void CellForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes every tool window so none outlives this form; each window's FormClosing
            // handler then resets its field to null.
            _jianV4SettingForm?.Close();
            _randomSettingForm?.Close();
            _random2SettingForm?.Close();
            _cellVarManagerForm?.Close();
            _hglSettingForm?.Close();
        }

        /// <summary>
        /// Replaces the stored state and loads its bytes into the grid. The row and column numbers
        /// are always shown, and toolbar 2 is always hidden here; it reappears only through
        /// SetDesignStatus(true).
        /// </summary>
        public void OpenData(CellState cellState)
        {
            _cellState = cellState;
            var cell = _cellForm.GetCell();
            cell.SetContent(_cellState.CellData);
            _cellForm.SetColRowNumberVisible(true);
            _cellForm.SetTool2Visible(false); // 隐藏原先的添加行列按钮
            // Read-only mode hides toolbar 1 and the link toolbar, turns off sheet editing and the
            // menu, and locks the workbook; editable mode turns all five back on. SetReadonly
            // applies the same five settings.
            if (cellState.Readonly)
            {
                _cellForm.SetTool1Visible(false); // 只读仿真界面，隐藏工具栏
                _cellForm.AllowEditSheet = false;
                _cellForm.MenuEnabled = false;
                cell.WorkbookReadonly = true;
                CellFormLinkToolSplitContainer.Visible = false;
            }
            else
            {
                _cellForm.SetTool1Visible(true);
                _cellForm.AllowEditSheet = true;
                _cellForm.MenuEnabled = true;
                cell.WorkbookReadonly = false;
                CellFormLinkToolSplitContainer.Visible = true;
            }

            CellPanel.Visible = true;
        }

        /// <summary>
        /// Does nothing in read-only mode. SaveEdit runs before CheckModified so that a cell still
        /// being typed into counts as changed; if nothing changed, SaveAction is not called.
        /// CellEditAction is not invoked here.
        /// </summary>
        public void SaveCell()
        {
            if (_cellState.Readonly)
            {
                return;
            }
            AxCell cell = _cellForm.GetCell();
            cell.SaveEdit();
            if (!cell.CheckModified())
            {
                return;
            }
            _cellState?.SaveAction?.Invoke(cell);
        }

        public AxCell GetCell()
        {
            return _cellForm.GetCell();
        }

        /// <summary>
        /// Each call closes any open variable manager and opens a new one bound to the current
        /// grid, owned by this form. Closing the old window resets the field through its handler
        /// before the new window is assigned.
        /// </summary>
        public void ShowCellVarManage()
        {
            var cell = _cellForm.GetCell();
            if (_cellVarManagerForm != null)
            {
                _cellVarManagerForm.Close();
            }
            _cellVarManagerForm = new CellVarManagerForm(cell, _isAdmin);
            _cellVarManagerForm.FormClosing += (closingSender, closingArgs) =>
            {
                _cellVarManagerForm = null;
            };
            _cellVarManagerForm.Owner = this;
            _cellVarManagerForm.StartPosition = FormStartPosition.Manual;
            _cellVarManagerForm.Show();
        }

        /// <summary>
        /// Returns null when the window is not open. ShowJianV4Setting can take the returned value
        /// to reopen the window at the same place and size.
        /// </summary>
        public FormSizeModel GetJianV4SettingFormSize()
        {
            if (_jianV4SettingForm != null)
            {
                return new FormSizeModel
                {
                    Location = _jianV4SettingForm.Location,
                    Size = _jianV4SettingForm.Size,
                };
            }
            return null;
        }

        /// <summary>
        /// Always replaces any open window. When a saved size is given, its location and size are
        /// set before Show; otherwise the window opens with a Manual start position and default
        /// bounds.
        /// </summary>
        public void ShowJianV4Setting(FormSizeModel size = null)
        {
            var cell = _cellForm.GetCell();
            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }
            _jianV4SettingForm = new JianV42SettingForm(_commandSender,
                _eventPublisher, _logFactory, cell, true);
            _jianV4SettingForm.FormClosing += (closingSender, closingArgs) =>
            {
                _jianV4SettingForm = null;
            };
            _jianV4SettingForm.Owner = this;
            _jianV4SettingForm.StartPosition = FormStartPosition.Manual;
            if (size != null)
            {
                _jianV4SettingForm.Size = size.Size;
                _jianV4SettingForm.Location = size.Location;
            }
            _jianV4SettingForm.Show();
        }

        /// <summary>
        /// Unlike the other tool windows, this one keeps the default StartPosition.
        /// </summary>
        public void ShowRandomSetting()
        {
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }
            var cell = _cellForm.GetCell();
            _randomSettingForm = new RandomSettingForm(cell);
            _randomSettingForm.FormClosing += (closingSender, closingArgs) =>
            {
                _randomSettingForm = null;
            };
            _randomSettingForm.Owner = this;
            _randomSettingForm.Show();
        }

        /// <summary>
        /// Follows the same close, recreate, own and show steps as ShowHglSetting and the other
        /// tool window methods.
        /// </summary>
        public void ShowMultipleRandomSetting()
        {
            if (_random2SettingForm != null)
            {
                _random2SettingForm.Close();
            }
            var cell = _cellForm.GetCell();
            _random2SettingForm = new Random2SettingForm(cell);
            _random2SettingForm.FormClosing += (closingSender, closingArgs) =>
            {
                _random2SettingForm = null;
            };
            _random2SettingForm.Owner = this;
            _random2SettingForm.StartPosition = FormStartPosition.Manual;
            _random2SettingForm.Show();
        }

        public void ShowHglSetting()
        {
            if (_hglSettingForm != null)
            {
                _hglSettingForm.Close();
            }
            var cell = _cellForm.GetCell();
            _hglSettingForm = new HglSettingForm(cell);
            _hglSettingForm.FormClosing += (closingSender, closingArgs) =>
            {
                _hglSettingForm = null;
            };
            _hglSettingForm.Owner = this;
            _hglSettingForm.StartPosition = FormStartPosition.Manual;
            _hglSettingForm.Show();
        }

        public void ShowPrintPageSetup()
        {
            AxCell cell = _cellForm.GetCell();
            // Opens the grid's print page setup for the current workbook.
            cell.PrintPageSetup();
        }

        public void ShowCell2(byte[] cellContent)
        {
            // Passes the bytes straight to the editor's OpenCell2; CloseCell2 below is its
            // counterpart.
            _cellForm.OpenCell2(cellContent);
        }

        public void CloseCell2()
        {
            _cellForm.CloseCell2();
        }

        /// <summary>
        /// Design mode shows the link toolbar and toolbar 2 together, and hides both when off; the
        /// change runs through the form's Invoke.
        /// </summary>
        public void SetDesignStatus(bool design)
        {
            this.Invoke(() =>
            {
                // 手动设置底表编辑区域
                CellFormLinkToolSplitContainer.Visible = design;
                _cellForm.SetTool2Visible(design);
            });
        }

        /// <summary>
        /// Returns early when the mode is unchanged. Otherwise it updates the stored state first,
        /// so SaveCell and the edit handler see the new mode right away, then applies the same
        /// control changes as OpenData through Invoke.
        /// </summary>
        public void SetReadonly(bool isReadonly)
        {
            if (_cellState.Readonly == isReadonly)
            {
                return;
            }

            _cellState.Readonly = isReadonly;

            this.Invoke(() =>
            {
                if (isReadonly)
                {
                    _cellForm.SetTool1Visible(false); // 只读仿真界面，隐藏工具栏
                    _cellForm.AllowEditSheet = false;
                    _cellForm.MenuEnabled = false;
                    _cellForm.GetCell().WorkbookReadonly = true;
                    CellFormLinkToolSplitContainer.Visible = false;
                }
                else
                {
                    _cellForm.SetTool1Visible(true);
                    _cellForm.AllowEditSheet = true;
                    _cellForm.MenuEnabled = true;
                    _cellForm.GetCell().WorkbookReadonly = false;
                    CellFormLinkToolSplitContainer.Visible = true;
                }
            });
        }

        /// <summary>
        /// From here on, each public method passes straight through to the editor method of the
        /// same name, acting on the editor's current grid and selection.
        /// </summary>
        public void Cut()
        {
            _cellForm.Cut();
        }

        public void Copy()
        {
            _cellForm.Copy();
        }

        public void Paste()
        {
            _cellForm.Paste();
        }

        public void PasteWhat()
        {
            _cellForm.PasteWhat();
        }

        public void SelectAllCell()
        {
            _cellForm.SelectAllCell();
        }

        public void ClearCellText()
        {
            _cellForm.ClearCellText();
        }

        public void ClearCellImage()
        {
            _cellForm.ClearCellImage();
        }

        public void AddImageFromFile()
        {
            _cellForm.AddImageFromFile();
        }

        public void AddImageFromCutScreen()
        {
            _cellForm.AddImageFromCutScreen();
        }

        public void ClearCellFormula()
        {
            _cellForm.ClearCellFormula();
        }

        public void ClearCellFormat()
        {
            _cellForm.ClearCellFormat();
        }

        public void ClearCellAll()
        {
            _cellForm.ClearCellAll();
        }

        public void FormatPainter()
        {
            _cellForm.FormatPainter();
        }

        public void SetLockOrUnlock()
        {
            _cellForm.SetLockOrUnlock();
        }

        public void UnDo()
        {
            _cellForm.UnDo();
        }

        public void ReDo()
        {
            _cellForm.ReDo();
        }

        /// <summary>
        /// These CellAdd methods also forward unchanged to the editor.
        /// </summary>
        public void CellAddSjx()
        {
            _cellForm.CellAddSjx();
        }

        public void CellAddYx()
        {
            _cellForm.CellAddYx();
        }

        public void CellAddFx()
        {
            _cellForm.CellAddFx();
        }

        public void CellAddZxx()
        {
            _cellForm.CellAddZxx();
        }

        public void CellAddFxx()
        {
            _cellForm.CellAddFxx();
        }
    }
}
