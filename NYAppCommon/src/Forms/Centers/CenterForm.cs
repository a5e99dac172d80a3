/*
 * Hosts a tab control in which each opened item becomes one tab holding either an embedded
 * CellForm (a table backed by an AxCell control) or a PageForm (a web page). OpenInfoCommand tears
 * down the previous tabs, builds new ones, records each item in _openInfoState in tab order, and
 * hands the caller a set of delegates that look items up by Id. Most other command handlers act on
 * the table in the selected tab. They return quietly when nothing is open, when the selected tab
 * is not a table, or, for editing commands, when the open state is readonly. Embedded forms are
 * returned to two queues when their tabs are removed and reused on later opens, and UI work is
 * marshalled through this.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Extensions;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.Utils;
using LANRIVEX.Common.WinForm;
using LANRIVEX.Common.WinForm.Dialogs;
using BraroRia.Commands.Common;
using BraroRia.Commands.Links;
using BraroRia.Models;
using NYAppCommon.Commands.CenterForms;
using NYAppCommon.Commands.CenterForms.CellSettings;
using NYAppCommon.Commands.CenterForms.Cells;
using NYAppCommon.Forms.Common;
using NYAppCommon.Models;

namespace NYAppCommon.Forms.Centers {
    public partial class CenterForm : Form,
        ICommandHandler<OpenInfoCommand>, ICommandHandler<CloseInfoCommand>, ICommandHandler<SaveCellIfOpenCommand>,
        ICommandHandler<AddDateLinkCommand>,
        ICommandHandler<BuildTestCommand>, 
        ICommandHandler<BuildRandomCommand>, 
        ICommandHandler<ClearAllCommand>, 
        ICommandHandler<ClearFormatCommand>, 
        ICommandHandler<ClearSelectCellsLinkCommand>, 
        ICommandHandler<CopyCommand>, 
        ICommandHandler<CutCommand>, 
        ICommandHandler<DeleteExcelFormulaCommand>, 
        ICommandHandler<DeleteImageCommand>, 
        ICommandHandler<DeleteTextCommand>, 
        ICommandHandler<EditCellPropertyCommand>, 
        ICommandHandler<EditCellRemarkCommand>, 
        ICommandHandler<ShowExportCurrentTabExcelCommand>, 
        ICommandHandler<ShowExportCurrentTabPdfCommand>, 
        ICommandHandler<ShowExportExcelCommand>, 
        ICommandHandler<ShowExportPdfCommand>, 
        ICommandHandler<ImportCellByteCommand>,
        ICommandHandler<ImportCellFileCommand>,
        ICommandHandler<ImportExcelCommand>,
        ICommandHandler<SetLockOrUnlockCommand>,
        ICommandHandler<UnDoCommand>, 
        ICommandHandler<PrintPageSetupCommand>,
        ICommandHandler<PrintViewCommand>,
        ICommandHandler<PrintCommand>, 
        ICommandHandler<ShowImportExcelCommand>, 
        ICommandHandler<ShowInsertSpecialCharCommand>, 
        ICommandHandler<InsertImageFromCutScreenCommand>,
        ICommandHandler<ShowJianSettingCommand>,
        ICommandHandler<ShowCellVarManageCommand>,
        ICommandHandler<ShowRandomSettngCommand>,
        ICommandHandler<ShowMultipleRandomSettingCommand>,
        ICommandHandler<ShowHglSettingCommand>,
        ICommandHandler<PasteCommand>,
        ICommandHandler<PasteWhatCommand>,
        ICommandHandler<ReDoCommand>,
        ICommandHandler<SelectAllCommand>,
        ICommandHandler<InsertImageFromFileCommand>,
        ICommandHandler<InsertDefaultImageCommand>,
        ICommandHandler<SetCheckBoxCommand>,
        ICommandHandler<RemoveCheckboxCommand>
    {
        // Sends the follow-up commands that some handlers delegate to, such as filling, linking
        // and import; it is also passed to every newly built CellForm.
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        // Not read anywhere else in this class; it is only forwarded to each CellForm built by
        // CreateCellForm.
        private bool _isAdmin;
        // Both link delegates are stored only so that new CellForms can receive them; this class
        // never calls them itself.
        private XFunc<List<LinkNodeModel>> _getLinksFunc;
        private XFunc<string, string> _getLinkPathStringByCodeFunc;

        // The logo is optional, and when it is null the form keeps the designer's background
        // settings. The remaining arguments are kept in fields and reused whenever a pooled
        // CellForm has to be created.
        public CenterForm(bool isAdmin, ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, XFunc<List<LinkNodeModel>> getLinksFunc, XFunc<string, string> getLinkPathStringByCodeFunc, Bitmap logo = null) {
            _isAdmin = isAdmin;
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<CenterForm>();
            _getLinksFunc = getLinksFunc;
            _getLinkPathStringByCodeFunc = getLinkPathStringByCodeFunc;
            // InitializeComponent creates TableTab, so it has to run before TableTab is configured
            // on the next lines.
            InitializeComponent();
            // Docking to fill replaces the fixed location and size set by the designer, so the
            // tabs cover the whole client area.
            TableTab.Dock = DockStyle.Fill;
            // The tabs stay hidden until an open with at least one item, which leaves the centred
            // background logo visible while nothing is open.
            TableTab.Visible = false;
            if (logo != null) {
                this.BackgroundImage = logo;
            }
        }

        #region 窗体打开状态处理

        // Null before the first open and after CloseInfoCommand. Almost every handler checks for
        // null first, because GetCurrentCellInfo and GetCellInfo read Infos without checking it.
        private OpenInfoState _openInfoState;

        // Holds what the current open produced: one entry per tab in tab order, the readonly flag
        // that the editing handlers check, and the caller's close hook.
        private class OpenInfoState {
            public List<InfoModel> Infos { get; set; }

            //单元格是否只读
            public bool IsCellReadonly { get; set; }

            /// <summary>
            /// Taken from the OpenInfoCommand. It runs once, after every table of this open has
            /// been saved, when the next open or a CloseInfoCommand replaces this state.
            /// </summary>
            public XAction BeforeCloseAction { get; set; }

            public abstract class InfoModel {
                /// <summary>
                /// The caller's item Id, copied from the command. The ReturnHandler delegates
                /// search Infos by this value.
                /// </summary>
                public string Id { get; set; }
            }

            public class CellInfoModel : InfoModel {
                public CellForm CellForm { get; set; }
            }

            public class PageInfoModel : InfoModel {
                public PageForm PageForm { get; set; }
            }
        }

        // Tab positions and entries in _openInfoState.Infos stay parallel, because each opened
        // item adds exactly one tab and one entry in the same order. The selected tab index is
        // therefore used directly as the list index. Returns null when the selected tab shows a
        // web page rather than a table, or when no tab is selected (an open with no items).
        private OpenInfoState.CellInfoModel GetCurrentCellInfo() {
            // Reads _openInfoState.Infos without a null check, so every caller first returns when
            // _openInfoState is null.
            int tabIndex = TableTab.SelectedIndex;
            if (tabIndex < 0 || tabIndex >= _openInfoState.Infos.Count) {
                return null;
            }
            OpenInfoState.InfoModel info = _openInfoState.Infos[tabIndex];
            return info is OpenInfoState.CellInfoModel ? (OpenInfoState.CellInfoModel) info : null;
        }
        // Returns the first table entry whatever tab is selected, or null when the open has only
        // web pages. The whole-document exports use it only to confirm that at least one table
        // exists.
        private OpenInfoState.CellInfoModel GetCellInfo() {
            foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                if (info is OpenInfoState.CellInfoModel) {
                    return (OpenInfoState.CellInfoModel) info;
                }
            }
            return null;
        }

        #endregion


        #region CellForm池
        // Queue of embedded table forms taken off removed tabs and kept alive for reuse. The lock
        // guards only the queue itself; logging and building a new form happen outside it.
        private Queue<CellForm> _cellForms = new Queue<CellForm>();
        private object _cellFormLocker = new object();

        // Hands back a pooled form when one is queued and otherwise builds a new one. A reused
        // form keeps whatever state it had, so the open path always calls OpenData and
        // SetDesignStatus on it before use.
        private CellForm CreateCellForm()
        {
            CellForm form = null;
            lock (_cellFormLocker)
            {
                if (_cellForms.Count > 0)
                {
                    form = _cellForms.Dequeue();
                }
            }
            if (form != null)
            {
                _log.Info("get a cellForm from list");
                return form;
            }
            else
            {
                _log.Info("create cellForm");
                // A fresh form receives the same dependencies that this form received in its
                // constructor.
                return new CellForm(_isAdmin, _commandSender, _eventPublisher, _logFactory,_getLinksFunc,_getLinkPathStringByCodeFunc);
            }
        }
        // Called while tabs are being removed. The form stays a child of its old page until that
        // page is removed, and the next CreateCellForm call may hand it out again.
        private void BackCellForm(CellForm form)
        {
            lock (_cellFormLocker)
            {
                _cellForms.Enqueue(form);
            }
            _log.Info("back cellForm");
        }

        #endregion

        #region PageForm池

        // Same pooling scheme as the table forms, for embedded web page forms.
        private Queue<PageForm> _pageForms = new Queue<PageForm>();
        private object _pageFormLocker = new object();

        // Dequeues a pooled PageForm when one is queued, otherwise builds one with no arguments;
        // OpenUrl later loads the new address into it either way.
        private PageForm CreatePageForm()
        {
            PageForm form = null;
            lock (_pageFormLocker)
            {
                if (_pageForms.Count > 0)
                {
                    form = _pageForms.Dequeue();
                }
            }
            if (form != null)
            {
                _log.Info("get a pageForm from list");
                return form;
            }
            else
            {
                _log.Info("create pageForm");
                return new PageForm();
            }
        }
        // Queues the form for reuse on a later open; the caller removes the tab that held it.
        private void BackPageForm(PageForm form)
        {
            lock (_pageFormLocker)
            {
                _pageForms.Enqueue(form);
            }
            _log.Info("back pageForm");
        }

        #endregion

        // Runs in three phases: save and tear down whatever is open and pool its forms, add one
        // tab per command item, then publish the ReturnHandler delegates. The teardown runs in one
        // Invoke, and each new tab is built in its own Invoke.
        void ICommandHandler<OpenInfoCommand>.Handle(OpenInfoCommand command) {
            this.Invoke(() => {
                // The tables are saved before the previous BeforeCloseAction runs, so that hook
                // runs only after every table of the old open has been saved.
                if (_openInfoState != null) {
                    foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                        if (info is OpenInfoState.CellInfoModel) {
                            CellForm cellForm = ((OpenInfoState.CellInfoModel) info).CellForm;
                            cellForm.SaveCell();
                        }
                    }
                    _openInfoState.BeforeCloseAction?.Invoke();
                }
                // Hidden during the rebuild; it is shown again only if this command has at least
                // one item.
                TableTab.Visible = false;
                TabControl.TabPageCollection pages = TableTab.TabPages;
                // Iterates over a copy made by ToList, because removing pages from the live
                // TabPages collection while enumerating it would change the collection during the
                // loop.
                foreach (TabPage page in pages.Cast<TabPage>().ToList()) {
                    // The Tag was set to the embedded form when the tab was built, which is how
                    // each form finds its way back to the right pool.
                    if (page.Tag is CellForm form) {
                        BackCellForm(form);
                    }
                    if (page.Tag is PageForm) {
                        BackPageForm((PageForm) page.Tag);
                    }
                    TableTab.TabPages.Remove(page);
                }
            });
            // The new state is built after the teardown and replaces the old one without it being
            // set to null first. The readonly flag and close hook come straight from the command.
            _openInfoState = new OpenInfoState() {
                Infos = new List<OpenInfoState.InfoModel>(),
                BeforeCloseAction = command.BeforeCloseAction,
                IsCellReadonly = command.IsCellReadonly
            };
            // Counts every command item, tables and pages alike. Because each item adds exactly
            // one tab, this counter equals the new tab's index; for items [page, table marked
            // selected], the table gets index 1 and becomes the second tab.
            int infoIndex = -1;
            foreach (OpenInfoCommand.InfoModel info in command.Infos) {
                infoIndex++;
                if (info is OpenInfoCommand.CellInfoModel) {
                    OpenInfoCommand.CellInfoModel cellInfo = (OpenInfoCommand.CellInfoModel) info;
                    // This Invoke overload returns the value of its lambda, so the form built on
                    // the UI thread comes back to this loop.
                    CellForm cellForm = this.Invoke(() => {
                        try {
                            CellForm form = CreateCellForm();
                            TabPage page = new TabPage(cellInfo.Title);
                            TableTab.TabPages.Add(page);
                            // A form must be non-top-level before it can be added as a child
                            // control of the TabPage; with no border and fill docking it looks
                            // like part of the page.
                            form.TopLevel = false;
                            form.FormBorderStyle = FormBorderStyle.None;
                            form.Dock = DockStyle.Fill;
                            page.Controls.Add(form);
                            page.Tag = form;
                            form.Show();
                            // The readonly flag is the same for every table in this open, while
                            // the title, content and event callbacks come from the individual
                            // item.
                            form.OpenData(new CellForm.CellState() {
                                Readonly = command.IsCellReadonly,
                                SaveAction = cellInfo.SaveAction,
                                Title = cellInfo.Title,
                                CellData = cellInfo.CellContent,
                                CellDoubleClickAction = cellInfo.CellDoubleClickAction,
                                CellCheckboxChangeAction = cellInfo.CellCheckboxChangeAction,
                                CellEditAction = cellInfo.CellEditAction,
                                CellKeyDownAction = cellInfo.CellKeyDownAction
                            });
                            // Design mode is also taken from the command as a whole, so every
                            // table of one open starts in the same design state.
                            form.SetDesignStatus(command.IsCellDesign);
                            if (cellInfo.Selected) {
                                TableTab.SelectedIndex = infoIndex;
                            }
                            return form;
                        } catch (Exception exp) {
                            _log.Error(exp);
                            throw;
                        }
                    });
                    // Added right after its tab, keeping Infos positions equal to tab positions.
                    _openInfoState.Infos.Add(new OpenInfoState.CellInfoModel() {
                        Id = info.Id,
                        CellForm = cellForm
                    });
                }
                if (info is OpenInfoCommand.PageInfoModel) {
                    OpenInfoCommand.PageInfoModel pageInfoData = (OpenInfoCommand.PageInfoModel) info;
                    PageForm pageForm = this.Invoke(() => {
                        PageForm form = CreatePageForm();
                        TabPage page = new TabPage(pageInfoData.Title);
                        TableTab.TabPages.Add(page);
                        form.TopLevel = false;
                        form.FormBorderStyle = FormBorderStyle.None;
                        form.Dock = DockStyle.Fill;
                        page.Controls.Add(form);
                        page.Tag = form;
                        form.Show();
                        // The script object is handed to the page together with the URL.
                        form.OpenUrl(pageInfoData.Url, pageInfoData.WebBrowserScriptObject);
                        if (pageInfoData.Selected) {
                            // TabCount - 1 is the tab just added, which equals infoIndex for this
                            // item.
                            TableTab.SelectedIndex = TableTab.TabCount - 1;
                        }
                        return form;
                    });
                    _openInfoState.Infos.Add(new OpenInfoState.PageInfoModel() {
                        Id = info.Id,
                        PageForm = pageForm
                    });
                    
                }
                // Any other item type stops the open with an exception once it is reached; items
                // before it have already been opened.
                if (!(info is OpenInfoCommand.CellInfoModel) && !(info is OpenInfoCommand.PageInfoModel)) {
                    throw new ArgumentOutOfRangeException(nameof(info));
                }
            }
            // An empty item list keeps the tabs hidden, so only the background shows.
            if (command.Infos?.Count > 0) {
                this.Invoke(() => TableTab.Visible = true);
            }
            // Runs before ReturnHandler is assigned, so within this action command.ReturnHandler
            // does not yet hold this open's delegates.
            command.AfterOpenAction?.Invoke();
            // Each delegate reads _openInfoState when it is called, not when it is built. After a
            // later open they act on the newer items, and after a close they return early with
            // nothing or null.
            command.ReturnHandler = new OpenInfoCommand.ReturnHandlerModel() {
                TurnPageByIdAction = new Action<string>(id => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    // Because Infos positions equal tab positions, the list index can be used
                    // directly as the tab to select.
                    int tabIndex = _openInfoState.Infos.IndexOf(info);
                    this.Invoke(() => {
                        TableTab.SelectedIndex = tabIndex;
                    });
                }),
                GetJianSettingFormSizeFunc = new XFunc<FormSizeModel, string>((id) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return null;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        CellForm cellForm = ((OpenInfoState.CellInfoModel) info).CellForm;
                        return cellForm.GetJianV4SettingFormSize();
                    }
                    return null;
                }),
                OpenJianSettingFormAction = new XAction<string, FormSizeModel>((id, size) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        CellForm cellForm = ((OpenInfoState.CellInfoModel) info).CellForm;
                        cellForm.ShowJianV4Setting(size);
                    }
                }),
                GetCellByIdFunc = new XFunc<AxCell, string>((id) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return null;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    return info is OpenInfoState.CellInfoModel ? ((OpenInfoState.CellInfoModel)info).CellForm.GetCell() : null;
                }),
                GetCellContentByIdFunc = new XFunc<byte[], string>((id) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return null;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        AxCell cell = ((OpenInfoState.CellInfoModel)info).CellForm.GetCell();
                        return CellUtils.GetContent(cell);
                    }
                    return null;
                }),
                SetCellContentByIdAction = new XAction<string, byte[]>((id, cellContent) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        AxCell cell = ((OpenInfoState.CellInfoModel)info).CellForm.GetCell();
                        CellUtils.SetContent(cell, cellContent);
                        CellUtils.SetModified(cell, true);
                    }
                }),
                OpenCell2ByIdAction = new XAction<string, byte[]>((id, cellContent) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        CellForm cellForm = ((OpenInfoState.CellInfoModel)info).CellForm;
                        cellForm.ShowCell2(cellContent);
                    }
                }),
                CloseCell2ByIdAction = new Action<string>((id) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    OpenInfoState.InfoModel info = _openInfoState.Infos.XFind(m => m.Id == id);
                    if (info is OpenInfoState.CellInfoModel) {
                        CellForm cellForm = ((OpenInfoState.CellInfoModel)info).CellForm;
                        cellForm.CloseCell2();
                    }
                }),
                TurnCellDesignStateAction = new Action<bool>((designState) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                        if (info is OpenInfoState.CellInfoModel) {
                            OpenInfoState.CellInfoModel m = (OpenInfoState.CellInfoModel) info;
                            m.CellForm.SetDesignStatus(designState);
                        }
                    }
                }),
                TurnCellReadonlyStateAction = new Action<bool>((cellReadonly) => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return;
                    }
                    // Setting the same value again does nothing. The stored flag is what the
                    // editing handlers check, so changing it changes which commands are ignored.
                    if (_openInfoState.IsCellReadonly == cellReadonly) {
                        return;
                    }
                    _openInfoState.IsCellReadonly = cellReadonly;
                    foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                        if (info is OpenInfoState.CellInfoModel) {
                            OpenInfoState.CellInfoModel m = (OpenInfoState.CellInfoModel) info;
                            m.CellForm.SetReadonly(cellReadonly);
                        }
                    }
                }),
                GetCellReadonlyStateFunc = new XFunc<bool>(() => {
                    if (_openInfoState?.Infos == null || _openInfoState.Infos.Count <= 0) {
                        return false;
                    }
                    return _openInfoState.IsCellReadonly;
                }),
            };
        }

        // Same save-then-hook-then-teardown sequence as the start of an open, but it also clears
        // the state, so later commands and ReturnHandler calls find nothing open.
        void ICommandHandler<CloseInfoCommand>.Handle(CloseInfoCommand command) {
            this.Invoke(() => {
                if (_openInfoState != null) {
                    foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                        if (info is OpenInfoState.CellInfoModel) {
                            CellForm cellForm = ((OpenInfoState.CellInfoModel) info).CellForm;
                            cellForm.SaveCell();
                        }
                    }
                    _openInfoState.BeforeCloseAction?.Invoke();
                    // Cleared only after BeforeCloseAction has run, so the hook still runs with
                    // this open's state in place.
                    _openInfoState = null;
                }
                TabControl.TabPageCollection pages = TableTab.TabPages;
                foreach (TabPage page in pages.Cast<TabPage>().ToList()) {
                    if (page.Tag is CellForm cellForm) {
                        BackCellForm(cellForm);
                    }
                    if (page.Tag is PageForm) {
                        BackPageForm((PageForm)page.Tag);
                    }
                    TableTab.TabPages.Remove(page);
                }
                // Hiding the tabs leaves the background logo visible until the next open.
                TableTab.Visible = false;
            });
        }

        // Saves every table of the current open without touching the tabs; unlike open and close
        // it does not go through Invoke. Does nothing when nothing is open.
        void ICommandHandler<SaveCellIfOpenCommand>.Handle(SaveCellIfOpenCommand command) {
            if (_openInfoState != null) {
                foreach (OpenInfoState.InfoModel info in _openInfoState.Infos) {
                    if (info is OpenInfoState.CellInfoModel) {
                        CellForm cellForm = ((OpenInfoState.CellInfoModel) info).CellForm;
                        cellForm.SaveCell();
                    }
                }
            }
        }
        // Imports into the selected tab's table only; it does not check the readonly flag.
        void ICommandHandler<ImportExcelCommand>.Handle(ImportExcelCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // All variables in the table are deleted before the Excel data is imported.
            CellUtils.DeleteAllVar(cell);
            CellUtils.ImportExcel(cell, command.FilePath);
        }

        // Unlike the other handlers, this one throws a BizException when nothing is open, but a
        // selected web page tab still returns quietly.
        void ICommandHandler<ImportCellByteCommand>.Handle(ImportCellByteCommand command) {
            if (_openInfoState == null) {
                throw new BizException("当前未打开表格");
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // The whole file is read into memory and replaces the table content, then the table is
            // marked modified.
            CellUtils.SetContent(cell, File.ReadAllBytes(command.FilePath));
            CellUtils.SetModified(cell, true);
        }
        void ICommandHandler<ImportCellFileCommand>.Handle(ImportCellFileCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // Loads the file through the control's own OpenFile, then marks the table modified, as
            // the byte import does.
            cell.OpenFile(command.FilePath,null);
            CellUtils.SetModified(cell, true);
        }

        // Opens the page setup of the selected table through its CellForm.
        void ICommandHandler<PrintPageSetupCommand>.Handle(PrintPageSetupCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowPrintPageSetup();
        }

        // The colour option is passed straight from the command to CellUtils.PrintView.
        void ICommandHandler<PrintViewCommand>.Handle(PrintViewCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            CellUtils.PrintView(cell,command.SingleColorPrint,true);
        }

        // The print dialog is modal and is disposed by the using block once it closes.
        void ICommandHandler<PrintCommand>.Handle(PrintCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            this.Invoke(() => {
                using (PrintForm printForm = new PrintForm(cell)) {
                    printForm.StartPosition = FormStartPosition.CenterScreen;
                    printForm.ShowDialog(this);
                }
            });
        }
        // Only picks a file and asks for confirmation, because the import overwrites the current
        // table; the import itself is left to the handler of ImportExcelCommand, sent with the
        // chosen path.
        void ICommandHandler<ShowImportExcelCommand>.Handle(ShowImportExcelCommand command) {
            this.Invoke(() => {
                using (OpenFileDialog dialog = new OpenFileDialog() {
                    Filter = "Excel文件(*.xls)|*.xls",
                    Multiselect = false
                }) {
                    if (dialog.ShowDialog(this) == DialogResult.OK) {
                        string filePath = dialog.FileName;
                        if (MessageBox.Show(this, "导入Excel文件将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            _commandSender.Send(new ImportExcelCommand() {
                                FilePath = filePath
                            });
                        }
                    }
                }
            });
        }


        #region 对单元格的操作

        // Guarded like the other editing commands: nothing open, readonly, or a web page tab all
        // return without action. The filling is delegated to FillTestNumberCommand on the selected
        // table.
        void ICommandHandler<BuildTestCommand>.Handle(BuildTestCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            _commandSender.Send(new FillTestNumberCommand() {
                Cell = cell
            });
        }


        // Sends the fill first and UpdatePZHGLCommand second, both on the same control, so the
        // update runs after the random values are in place.
        void ICommandHandler<BuildRandomCommand>.Handle(BuildRandomCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // The generator lambda creates a fresh random source on every call and draws between
            // RandomPassPercentStart and RandomPassPercentEnd + 1; with an exclusive upper bound
            // as in System.Random, start 80 and end 95 give values from 80 to 95. The last
            // argument is true only when the start is above 0.
            _commandSender.Send(new FillRandomCommand(cell,command.RandomFillingRange,()=>RandomUtils.CreateRandom().Next(command.RandomPassPercentStart, command.RandomPassPercentEnd+1), command.RandomDecimalDigits, command.RandomLess2DecimalDigits, command.PassRateDecimalDigits, command.JianCheckRecordFormat, command.RandomPassPercentStart>0));
            _commandSender.Send(new UpdatePZHGLCommand(cell));
        }

        // The chosen character is inserted at the text cursor through StringUtils, not written to
        // a cell address.
        void ICommandHandler<ShowInsertSpecialCharCommand>.Handle(ShowInsertSpecialCharCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            this.Invoke(() => {
                using (SpecialCharDialog dialog = new SpecialCharDialog()) {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog(this) == DialogResult.OK) {
                        string specialChar = dialog.SpecialChar;
                        StringUtils.CursorInsertText(specialChar);
                    }
                }
            });
        }
        // Inserting a screen capture is done entirely by the selected table's CellForm.
        void ICommandHandler<InsertImageFromCutScreenCommand>.Handle(InsertImageFromCutScreenCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.AddImageFromCutScreen();
        }
        #endregion

        #region 对单元格设置操作
        // Passes null for the size, whereas OpenJianSettingFormAction in ReturnHandler passes a
        // size chosen by the caller.
        void ICommandHandler<ShowJianSettingCommand>.Handle(ShowJianSettingCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowJianV4Setting(null);
        }

        // Opens variable management for the selected table only; other tables in the same open are
        // not affected.
        void ICommandHandler<ShowCellVarManageCommand>.Handle(ShowCellVarManageCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowCellVarManage();
        }

        // Opens the single random setting window; the multiple version follows with the same
        // guards.
        void ICommandHandler<ShowRandomSettngCommand>.Handle(ShowRandomSettngCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowRandomSetting();
        }

        void ICommandHandler<ShowMultipleRandomSettingCommand>.Handle(ShowMultipleRandomSettingCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowMultipleRandomSetting();
        }

        // Same guards as the other setting windows: nothing open, readonly, or a web page tab all
        // return.
        void ICommandHandler<ShowHglSettingCommand>.Handle(ShowHglSettingCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ShowHglSetting();
        }
        #endregion

        // Links the selected area of the current table to the fixed link node code "e1" through
        // SetLinkToCellAreaCommand.
        void ICommandHandler<AddDateLinkCommand>.Handle(AddDateLinkCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            _commandSender.Send(new SetLinkToCellAreaCommand() {
                Area = CellUtils.GetSelectedArea(cell),
                Cell = cell,
                LinkNodeCode = "e1"
            });
        }

        // Clears everything in the selected table through its CellForm; the format, formula, image
        // and text handlers below clear one part each.
        void ICommandHandler<ClearAllCommand>.Handle(ClearAllCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ClearCellAll();
        }

        void ICommandHandler<ClearFormatCommand>.Handle(ClearFormatCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ClearCellFormat();
        }

        // The selected area is read at the moment the command is handled and passed with the
        // control to ClearLinkToCellCommand.
        void ICommandHandler<ClearSelectCellsLinkCommand>.Handle(ClearSelectCellsLinkCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            _commandSender.Send(new ClearLinkToCellCommand() {
                Cell = cell,
                Area = CellUtils.GetSelectedArea(cell)
            });
        }

        // Copy is also blocked while readonly, like the commands that change content.
        void ICommandHandler<CopyCommand>.Handle(CopyCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.Copy();
        }

        // Cut goes through the selected table's CellForm, like copy and paste.
        void ICommandHandler<CutCommand>.Handle(CutCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.Cut();
        }

        // Removes formulas through the table form; the guards are the same as for the other clear
        // commands.
        void ICommandHandler<DeleteExcelFormulaCommand>.Handle(DeleteExcelFormulaCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ClearCellFormula();
        }

        void ICommandHandler<DeleteImageCommand>.Handle(DeleteImageCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ClearCellImage();
        }

        void ICommandHandler<DeleteTextCommand>.Handle(DeleteTextCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ClearCellText();
        }

        // Unlike most cell commands it does not check the readonly flag, so the property dialog
        // opens even for a readonly open.
        void ICommandHandler<EditCellPropertyCommand>.Handle(EditCellPropertyCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.GetCell().CellPropertyDlg();
        }

        void ICommandHandler<EditCellRemarkCommand>.Handle(EditCellRemarkCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // The current column, row and sheet are read once, before the dialog opens, and the
            // same coordinates are used to write the remark afterwards.
            int col = cell.GetCurrentCol();
            int row = cell.GetCurrentRow();
            int sheet = cell.GetCurSheet();
            // The dialog is prefilled with the remark already stored at that position.
            using (EditTextDialog dialog = new EditTextDialog("注释","请输入单元注释",cell.GetCellTip(col,row,sheet))) {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    // The new remark is written only on OK, and the control is redrawn to show it.
                    cell.SetCellTip(col,row,sheet,dialog.Content);
                    cell.ReDraw();
                }
            }
        }

        // Exports only the selected tab's table. The default name gets the extension added, and
        // the chosen path gets it added when it does not already end with it.
        void ICommandHandler<ShowExportCurrentTabExcelCommand>.Handle(ShowExportCurrentTabExcelCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = "Excel文件(*.xls)|*.xls";
                string defaultName = command.DefaultName;
                if (!string.IsNullOrEmpty(defaultName)) {
                    dialog.FileName = defaultName + ".xls";
                }
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    string filePath = dialog.FileName;
                    // EndsWith here is case-sensitive, so a name typed as report.XLS becomes
                    // report.XLS.xls.
                    if (!filePath.EndsWith(".xls")) {
                        filePath = filePath + ".xls";
                    }
                    AxCell cell = info.CellForm.GetCell();
                    CellUtils.ExportExcel(cell, filePath);
                    // Explorer is opened on the file only if the export actually produced it.
                    if (File.Exists(filePath)) {
                        ComputerUtils.OpenFolderAndSelectFile(filePath);
                    }
                }
            }
        }

        // Exports only the selected table. CellUtils.ExportPdf receives the inverse of
        // SingleColor, so a single-colour request passes false.
        void ICommandHandler<ShowExportCurrentTabPdfCommand>.Handle(ShowExportCurrentTabPdfCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = "PDF文件(*.pdf)|*.pdf";
                string defaultName = command.DefaultName;
                if (!string.IsNullOrEmpty(defaultName)) {
                    dialog.FileName = defaultName+".pdf";
                }
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    string filePath = dialog.FileName;
                    if (!filePath.EndsWith(".pdf")) {
                        filePath = filePath + ".pdf";
                    }
                    AxCell cell = info.CellForm.GetCell();
                    CellUtils.ExportPdf(cell, filePath, !command.SingleColor);
                    if (File.Exists(filePath)) {
                        ComputerUtils.OpenFolderAndSelectFile(filePath);
                    }
                }
            }
        }

        // Exports every table of the open as one file, whatever tab is selected. GetCellInfo is
        // used only to make sure at least one table exists.
        void ICommandHandler<ShowExportExcelCommand>.Handle(ShowExportExcelCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCellInfo();
            if (info == null) {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = "Excel文件(*.xls)|*.xls";
                string defaultName = command.DefaultName;
                if (!string.IsNullOrEmpty(defaultName)) {
                    dialog.FileName = defaultName + ".xls";
                }
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    string filePath = dialog.FileName;
                    if (!filePath.EndsWith(".xls")) {
                        filePath = filePath + ".xls";
                    }
                    // Collects each table's content in tab order and skips web pages, so for tabs
                    // [table A, page, table B] the merge receives A then B.
                    List<byte[]> bytes = new List<byte[]>();
                    foreach (OpenInfoState.InfoModel infoModel in _openInfoState.Infos) {
                        if (infoModel is OpenInfoState.CellInfoModel infoObj) {
                            CellForm cellForm = infoObj.CellForm;
                            bytes.Add(CellUtils.GetContent(cellForm.GetCell()));
                        }
                    }
                    byte[] mergeBytes = CellUtils.MergeCell(bytes);
                    // The merged content is loaded into a temporary control that is disposed after
                    // the export; the open tables themselves are untouched.
                    using (AxCell cell = CellUtils.CreateCell(mergeBytes)) {
                        CellUtils.ExportExcel(cell, filePath);
                    }
                    if (File.Exists(filePath)) {
                        ComputerUtils.OpenFolderAndSelectFile(filePath);
                    }
                }
            }
        }

        // Same merge-all-tables flow as the Excel export, ending in a PDF, with the colour flag
        // inverted as in the single-tab PDF export.
        void ICommandHandler<ShowExportPdfCommand>.Handle(ShowExportPdfCommand command) {
            if (_openInfoState == null) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCellInfo();
            if (info == null) {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = "PDF文件(*.pdf)|*.pdf";
                string defaultName = command.DefaultName;
                if (!string.IsNullOrEmpty(defaultName)) {
                    dialog.FileName = defaultName + ".pdf";
                }
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    string filePath = dialog.FileName;
                    if (!filePath.EndsWith(".pdf")) {
                        filePath = filePath + ".pdf";
                    }
                    List<byte[]> bytes = new List<byte[]>();
                    foreach (OpenInfoState.InfoModel infoModel in _openInfoState.Infos) {
                        if (infoModel is OpenInfoState.CellInfoModel infoObj) {
                            CellForm cellForm = infoObj.CellForm;
                            bytes.Add(CellUtils.GetContent(cellForm.GetCell()));
                        }
                    }
                    byte[] mergeBytes = CellUtils.MergeCell(bytes);
                    using (AxCell cell = CellUtils.CreateCell(mergeBytes)) {
                        CellUtils.ExportPdf(cell, filePath, !command.SingleColor);
                    }
                    if (File.Exists(filePath)) {
                        ComputerUtils.OpenFolderAndSelectFile(filePath);
                    }
                }
            }
        }

        // Toggles lock state through the selected table's CellForm; ignored when readonly.
        void ICommandHandler<SetLockOrUnlockCommand>.Handle(SetLockOrUnlockCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.SetLockOrUnlock();
        }

        // Undo and redo act only on the selected table and are ignored while the open is readonly.
        void ICommandHandler<UnDoCommand>.Handle(UnDoCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.UnDo();
        }

        void ICommandHandler<ReDoCommand>.Handle(ReDoCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.ReDo();
        }

        // Paste and the selective paste below both go through the selected table's CellForm.
        void ICommandHandler<PasteCommand>.Handle(PasteCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.Paste();
        }

        void ICommandHandler<PasteWhatCommand>.Handle(PasteWhatCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.PasteWhat();
        }

        // Select-all is also blocked while readonly.
        void ICommandHandler<SelectAllCommand>.Handle(SelectAllCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.SelectAllCell();
        }

        // Inserting an image from a file is handled by the selected table's CellForm.
        void ICommandHandler<InsertImageFromFileCommand>.Handle(InsertImageFromFileCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            info.CellForm.AddImageFromFile();
        }

        void ICommandHandler<InsertDefaultImageCommand>.Handle(InsertDefaultImageCommand command) {
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            // The switch has no default branch, so any other image value inserts nothing.
            switch (command.Image) {
                case InsertDefaultImageCommand.ImageType.Sjx:
                    info.CellForm.CellAddSjx();
                    break;
                case InsertDefaultImageCommand.ImageType.Yx:
                    info.CellForm.CellAddYx();
                    break;
                case InsertDefaultImageCommand.ImageType.Fx:
                    info.CellForm.CellAddFx();
                    break;
            }
        }

        // Both checkbox commands go through SetSelectedCellType, so they share its guards.
        void ICommandHandler<SetCheckBoxCommand>.Handle(SetCheckBoxCommand command) {
            SetSelectedCellType(CellType.CheckBox);
        }

        void ICommandHandler<RemoveCheckboxCommand>.Handle(RemoveCheckboxCommand command) {
            SetSelectedCellType(CellType.Common);
        }

        /// <summary>
        /// 将当前单据选中区域的单元格设为指定类型（只读时不处理）
        /// </summary>
        private void SetSelectedCellType(CellType type) {
            // Returns when nothing is open, when the open is readonly, or when the selected tab is
            // a web page.
            if (_openInfoState == null) {
                return;
            }
            if (_openInfoState.IsCellReadonly) {
                return;
            }
            OpenInfoState.CellInfoModel info = GetCurrentCellInfo();
            if (info == null) {
                return;
            }
            AxCell cell = info.CellForm.GetCell();
            // Every position in the selected area gets the new type, on its own sheet, with the
            // enum passed to the control as its integer value.
            foreach (CellPosition position in CellUtils.GetCellPositions(cell, CellUtils.GetSelectedArea(cell))) {
                cell.SetCellType(position.Col, position.Row, position.Sheet, (int) type);
            }
        }
    }
}
