/*
 * Main window that hosts the table area and drives it through commands on the bus. Menu items
 * build a command and send it. Opening a project queries the file for its tables, loads each
 * table's content and sends one OpenInfoCommand, keeping the returned handler for later
 * design-state switches. Menu and dialog actions run through Run, which turns exceptions into
 * message boxes. The table area is also given two callbacks that read the tag store, one to list
 * links and one to build a link's name path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using BraroRia.Formulas;
using BraroRia.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using NYAppCommon.Commands.CenterForms;
using NYAppCommon.Commands.CenterForms.Cells;
using NYAppCommon.Commands.CenterForms.CellSettings;
using NYAppCommon.Forms.Common;
using NYAppCommon.Forms.Centers;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Projects;

namespace NYEM2
{
    /// <summary>
    /// 主窗口: 菜单与表格区(CenterForm)
    /// </summary>
    public class MainForm : Form
    {
        private const string ProjectFilter = "工程文件(*.db)|*.db";

        private readonly CommandBus _bus;

        /// <summary>
        /// 程序的命令总线
        /// </summary>
        public CommandBus Bus => _bus;
        private readonly ILog _log;
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly CenterForm _centerForm;
        /// <summary>
        /// CheckOnClick toggles the item itself, and its state is read as IsCellDesign each time a
        /// project opens.
        /// </summary>
        private readonly ToolStripMenuItem _designItem = new ToolStripMenuItem("设计状态") { CheckOnClick = true };
        /// <summary>
        /// Handler from the last OpenInfoCommand, replaced on each open; it carries the action that
        /// switches the open tables' design state.
        /// </summary>
        private OpenInfoCommand.ReturnHandlerModel _returnHandler;

        /// <summary>
        /// 当前打开的工程文件
        /// </summary>
        public string DbPath { get; private set; }

        public MainForm(CommandBus bus, ILogFactory logFactory)
        {
            _bus = bus;
            _log = logFactory.Create<MainForm>();
            Text = "工程质量资料";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            // Hosted as a child control rather than a separate window: TopLevel must be false
            // before a Form can be added to Controls. It is registered on the bus so that commands
            // sent from the menus reach it.
            _centerForm = new CenterForm(false, bus, bus, logFactory, GetLinks, GetLinkPathString)
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill
            };
            bus.RegisterHandler(_centerForm);
            Controls.Add(_centerForm);
            _centerForm.Show();

            var fileMenu = AddMenu("文件(&F)");
            // AskFile disposes both file dialogs and calls NewProject or OpenProject with the
            // chosen path only on OK.
            fileMenu.DropDownItems.Add("新建工程...", null, (s, e) => AskFile(new SaveFileDialog { Filter = ProjectFilter }, NewProject));
            fileMenu.DropDownItems.Add("打开工程...", null, (s, e) => AskFile(new OpenFileDialog { Filter = ProjectFilter }, OpenProject));
            fileMenu.DropDownItems.Add("添加表格...", null, (s, e) => AskTableName());
            // Each lambda builds a new command on every click, so settings and file choices are
            // read at click time.
            AddCommandItem(fileMenu, "保存", () => new SaveCellIfOpenCommand());
            AddCommandItem(fileMenu, "关闭单据", () => new CloseInfoCommand());
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            AddCommandItem(fileMenu, "显示Excel导入配置窗口", () => new ShowImportExcelCommand());
            // AskPath returns null on cancel, and AddCommandItem then sends nothing.
            AddCommandItem(fileMenu, "显示导入Excel的对话框", () => AskPath("Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx", p => new ImportExcelCommand { FilePath = p }));
            AddCommandItem(fileMenu, "加载服务器上单据", () => AskPath("单据内容(*.*)|*.*", p => new ImportCellByteCommand { FilePath = p }));
            AddCommandItem(fileMenu, "加载本机上单据", () => AskPath("单据文件(*.*)|*.*", p => new ImportCellFileCommand { FilePath = p }));
            // Setting reads appSettings from the app config; a missing key gives a null
            // DefaultName.
            AddCommandItem(fileMenu, "显示导出Excel当前标签对话框", () => new ShowExportCurrentTabExcelCommand { DefaultName = Setting("ExportDefaultName") });
            // bool.Parse throws on a missing or non-boolean setting, and Run turns that into an
            // error message.
            AddCommandItem(fileMenu, "显示导出Pdf当前标签对话框", () => new ShowExportCurrentTabPdfCommand { DefaultName = Setting("ExportDefaultName"), SingleColor = SingleColorPrint });
            AddCommandItem(fileMenu, "显示导出Excel对话框", () => new ShowExportExcelCommand { DefaultName = Setting("ExportDefaultName") });
            AddCommandItem(fileMenu, "显示导出Pdf对话框", () => new ShowExportPdfCommand { DefaultName = Setting("ExportDefaultName"), SingleColor = SingleColorPrint });
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            AddCommandItem(fileMenu, "显示页面设置界面", () => new PrintPageSetupCommand());
            AddCommandItem(fileMenu, "显示打印预览界面", () => new PrintViewCommand { SingleColorPrint = SingleColorPrint });
            AddCommandItem(fileMenu, "打印", () => new PrintCommand());
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add("退出(&X)", null, (s, e) => Close());

            var editMenu = AddMenu("编辑(&E)");
            AddCommandItem(editMenu, "撤销", () => new UnDoCommand());
            AddCommandItem(editMenu, "重做", () => new ReDoCommand());
            AddCommandItem(editMenu, "剪切画面", () => new CutCommand());
            AddCommandItem(editMenu, "复制画面", () => new CopyCommand());
            AddCommandItem(editMenu, "粘贴画面", () => new PasteCommand());
            AddCommandItem(editMenu, "选择性粘贴", () => new PasteWhatCommand());
            AddCommandItem(editMenu, "选中所有单元格", () => new SelectAllCommand());
            AddCommandItem(editMenu, "删除选中单元格中的内容", () => new DeleteTextCommand());
            AddCommandItem(editMenu, "删除图片", () => new DeleteImageCommand());
            AddCommandItem(editMenu, "取消Excel连接", () => new DeleteExcelFormulaCommand());
            AddCommandItem(editMenu, "清除选中单元格的格式", () => new ClearFormatCommand());
            AddCommandItem(editMenu, "清除当前单据中所有内容及格式", () => new ClearAllCommand());
            AddCommandItem(editMenu, "锁定解锁操作", () => new SetLockOrUnlockCommand());
            AddCommandItem(editMenu, "设置选中单元格为复选框", () => new SetCheckBoxCommand());
            AddCommandItem(editMenu, "去掉选中单元格为复选框", () => new RemoveCheckboxCommand());
            AddCommandItem(editMenu, "编辑表格属性", () => new EditCellPropertyCommand());
            AddCommandItem(editMenu, "编辑表格备注", () => new EditCellRemarkCommand());

            var insertMenu = AddMenu("插入(&I)");
            var defaultImageMenu = new ToolStripMenuItem("插入默认图片");
            insertMenu.DropDownItems.Add(defaultImageMenu);
            AddCommandItem(defaultImageMenu, "三角形", () => new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Sjx });
            AddCommandItem(defaultImageMenu, "圆形", () => new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Yx });
            AddCommandItem(defaultImageMenu, "方形", () => new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Fx });
            AddCommandItem(insertMenu, "显示选择图片的对话框", () => new InsertImageFromFileCommand());
            AddCommandItem(insertMenu, "显示裁切截图", () => new InsertImageFromCutScreenCommand());
            AddCommandItem(insertMenu, "显示插入特殊符号对话框", () => new ShowInsertSpecialCharCommand());
            AddCommandItem(insertMenu, "添加日期连接", () => new AddDateLinkCommand());
            AddCommandItem(insertMenu, "清除选中单元格连接", () => new ClearSelectCellsLinkCommand());

            var dataMenu = AddMenu("数据(&D)");
            AddCommandItem(dataMenu, "生成检测结果", () => new BuildTestCommand());
            // The settings are parsed on each click; a bad number or enum name throws inside Run
            // and is shown as an error, and no command is sent.
            AddCommandItem(dataMenu, "生成随机数", () => new BuildRandomCommand(
                (RandomFillingRangeType)Enum.Parse(typeof(RandomFillingRangeType), Setting("RandomFillingRange")),
                int.Parse(Setting("RandomDecimalDigits")),
                int.Parse(Setting("RandomLess2DecimalDigits")),
                int.Parse(Setting("RandomPassPercentStart")),
                int.Parse(Setting("RandomPassPercentEnd")),
                int.Parse(Setting("PassRateDecimalDigits")),
                Setting("JianCheckRecordFormat")));

            var settingMenu = AddMenu("设置(&S)");
            AddCommandItem(settingMenu, "显示精简变量管理窗口", () => new ShowCellVarManageCommand());
            AddCommandItem(settingMenu, "显示检验批设置窗口", () => new ShowJianSettingCommand());
            AddCommandItem(settingMenu, "显示生成随机数的设置对话框", () => new ShowRandomSettngCommand());
            AddCommandItem(settingMenu, "显示生成随机数之范围选择对话框", () => new ShowMultipleRandomSettingCommand());
            AddCommandItem(settingMenu, "显示合格率公式设置窗口", () => new ShowHglSettingCommand());
            // 设计状态下表格下方显示链接栏, 可为单元格设置链接(检测公式等)
            _designItem.CheckedChanged += (s, e) => _returnHandler?.TurnCellDesignStateAction?.Invoke(_designItem.Checked);
            // With no project open _returnHandler is null, so toggling only changes the check mark
            // until the next open.
            settingMenu.DropDownItems.Add(_designItem);

            MainMenuStrip = _menu;
            // The menu is added after the fill-docked table area; WinForms docks controls in
            // reverse collection order, so the menu takes the top edge first and the table area
            // fills the rest.
            Controls.Add(_menu);
            // 退出前把打开的表格写回工程文件
            FormClosing += (s, e) => Run(() => _bus.Send(new SaveCellIfOpenCommand()));
        }

        #region 工程文件

        /// <summary>
        /// 由空白模板新建工程文件并打开
        /// </summary>
        public void NewProject(string dbPath)
        {
            // Builds the file from Schemas/Project.sql with the DbPassword setting, then opens it
            // like an existing project.
            DataStores.CreateDbFile(dbPath, "Project", Setting("DbPassword"));
            OpenProject(dbPath);
        }

        /// <summary>
        /// 打开工程文件: 其中所有表格各占一个标签页
        /// </summary>
        public void OpenProject(string dbPath)
        {
            // Lists the project's entries through the bus; folders and entries marked deleted are
            // dropped, and the rest are opened in SortNo order.
            var query = new QueryInfosCommand { DbPath = dbPath };
            _bus.Send(query);
            var infos = new List<OpenInfoCommand.InfoModel>();
            foreach (Info info in query.ReturnList.Where(m => !m.Deleted && m.InfoType != InfoType.Folder).OrderBy(m => m.SortNo))
            {
                // Each table's content is fetched with its own query before the open command is
                // built.
                var content = new GetInfoCellContentCommand { DbPath = dbPath, Id = info.Id };
                _bus.Send(content);
                // Each SaveAction captures its own id and this call's dbPath, so saving writes
                // back to the file the table came from even after another project is opened.
                string id = info.Id;
                // Selected is true only for the first table added, e.g. the remaining entry with
                // the lowest SortNo opens as the active tab.
                infos.Add(new OpenInfoCommand.CellInfoModel
                {
                    Id = id,
                    Title = info.Name,
                    Selected = infos.Count == 0,
                    CellContent = content.ReturnContent,
                    SaveAction = cell => _bus.Send(new UpdateInfoCellContentCommand { DbPath = dbPath, Id = id, CellContent = cell.GetContent() })
                });
            }
            // One command opens all the tabs at once, and IsCellDesign carries the current design
            // toggle.
            var open = new OpenInfoCommand { Infos = infos, IsCellDesign = _designItem.Checked };
            _bus.Send(open);
            // DbPath and the title are set only after the open command returns, so an exception
            // above leaves the previous values in place.
            _returnHandler = open.ReturnHandler;
            DbPath = dbPath;
            Text = "工程质量资料 - " + Path.GetFileNameWithoutExtension(dbPath);
        }

        /// <summary>
        /// 在当前工程中添加一个空白表格, 然后重新打开工程
        /// </summary>
        public void AddTable(string name)
        {
            if (DbPath == null)
            {
                throw new BizException("请先打开工程");
            }
            // Open tables are saved first because the project is reopened at the end, which
            // reloads every tab from the file.
            _bus.Send(new SaveCellIfOpenCommand());
            var query = new QueryInfosCommand { DbPath = DbPath };
            _bus.Send(query);
            // An empty table's content is taken from a new table control that is disposed right
            // after reading.
            byte[] content;
            using (var cell = new AxCell())
            {
                content = cell.GetContent();
            }
            // SortNo is the unfiltered entry count, which includes folders and deleted entries,
            // e.g. with 3 entries the new table gets 3.
            _bus.Send(new AddInfoCommand
            {
                DbPath = DbPath,
                Id = Guid.NewGuid().ToString("N"),
                ParentId = string.Empty,
                Name = name,
                InfoType = InfoType.Shi,
                SortNo = query.ReturnList.Count,
                CellContent = content
            });
            OpenProject(DbPath);
        }

        private void AskTableName()
        {
            using (var dialog = new EditTextDialog("添加表格", "请输入表格名称", string.Empty))
            {
                // Blank or whitespace-only names are ignored; the name is trimmed before AddTable,
                // and Run reports any exception it throws.
                if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.Content))
                {
                    Run(() => AddTable(dialog.Content.Trim()));
                }
            }
        }

        private void AskFile(FileDialog dialog, Action<string> action)
        {
            // The dialog is disposed here, so callers pass a new one each time.
            using (dialog)
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Run executes the action right away, so FileName is read before the dialog is
                    // disposed.
                    Run(() => action(dialog.FileName));
                }
            }
        }

        #endregion

        #region 命令菜单

        private ToolStripMenuItem AddMenu(string text)
        {
            var menu = new ToolStripMenuItem(text);
            _menu.Items.Add(menu);
            return menu;
        }

        /// <summary>
        /// 添加一个发送命令的菜单项; 命令为 null 时(如取消了选择文件)不发送
        /// </summary>
        private void AddCommandItem(ToolStripMenuItem menu, string text, XFunc<Command> createCommand)
        {
            // Run wraps the whole click, so a failure while building or sending the command
            // becomes a message box.
            menu.DropDownItems.Add(text, null, (s, e) => Run(() =>
            {
                Command command = createCommand();
                if (command != null)
                {
                    _bus.Send(command);
                }
            }));
        }

        private Command AskPath(string filter, XFunc<Command, string> createCommand)
        {
            using (var dialog = new OpenFileDialog { Filter = filter })
            {
                // The dialog is disposed only after createCommand has read the file name.
                return dialog.ShowDialog(this) == DialogResult.OK ? createCommand(dialog.FileName) : null;
            }
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 提示异常: 业务异常只提示其消息, 其他异常记录日志后提示
        /// </summary>
        public void ShowException(Exception ex)
        {
            if (ex is BizException)
            {
                MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _log.Error(ex);
            MessageBox.Show(this, ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region 链接与设置

        private List<LinkNodeModel> GetLinks()
        {
            var query = new QueryTagsCommand();
            _bus.Send(query);
            // Every tag in the store is mapped with BraroRiaHandlers.ToLinkNode, so the link tree
            // and the code lookup share one mapping.
            return query.ReturnList.Select(BraroRiaHandlers.ToLinkNode).ToList();
        }

        /// <summary>
        /// 链接编码的路径: 从根节点起的各节点名称
        /// </summary>
        private string GetLinkPathString(string code)
        {
            var names = new List<string>();
            // Walks parent links upward from the code and inserts each name at the front; it stops
            // at an empty ParentId or an unknown id. Example: C under B under root A gives A/B/C.
            for (string id = code; !string.IsNullOrEmpty(id);)
            {
                var command = new GetTagCommand { Id = id };
                _bus.Send(command);
                if (command.ReturnInfo == null)
                {
                    break;
                }
                names.Insert(0, command.ReturnInfo.Name);
                id = command.ReturnInfo.ParentId;
            }
            // An unknown code gives an empty string.
            return string.Join("/", names);
        }

        private static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        private static bool SingleColorPrint => bool.Parse(Setting("SigleColorPrint"));

        #endregion
    }
}
