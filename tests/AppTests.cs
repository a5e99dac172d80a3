/*
 * Drives the table area end to end through the command bus. Each test starts from a shown
 * CenterForm registered on the bus beside the common, inspection-batch and link handlers, with two
 * tables open and the second one current. Tests send commands or click controls in the owned
 * setting windows, then read the spreadsheet controls directly. A modal dialog blocks the calling
 * thread inside ShowDialog, so any answer to one is queued with Dialogs before the Send that
 * raises it. Each test instance has its own temp folder, log and list of saved content, and
 * Dispose closes leftover windows and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using BraroRia.Formulas;
using BraroRia.Handlers;
using BraroRia.Links;
using BraroRia.Models;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using NYAppCommon.Commands.CenterForms;
using NYAppCommon.Commands.CenterForms.CellSettings;
using NYAppCommon.Commands.CenterForms.Cells;
using NYAppCommon.Forms.CellSetting;
using NYAppCommon.Forms.Centers;
using Xunit;

namespace NYEM2.Tests
{
    /// <summary>
    /// 表格区（NYAppCommon）：CenterForm 注册在总线上，打开两张表，各命令作用于当前表
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, so runs do not share log files or exported documents; Dispose
        /// deletes it recursively.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "apptests-" + Guid.NewGuid().ToString("N"));
        private readonly CommandBus _bus;
        private readonly CenterForm _center;
        /// <summary>
        /// Receives the bytes handed to each default table's SaveAction, in save order; the first
        /// test expects exactly one entry after one save command.
        /// </summary>
        private readonly List<byte[]> _saved = new List<byte[]>();
        /// <summary>
        /// Replaced by every Open call; its ReturnHandler, read after the bus has handled the
        /// command, is how the helpers reach tables by id.
        /// </summary>
        private OpenInfoCommand _open;
        /// <summary>
        /// Kept so Dispose can stop a dialog timer whose queue was not emptied, e.g. when a test
        /// failed before an expected dialog appeared.
        /// </summary>
        private Timer _dialogTimer;

        public AppTests()
        {
            Directory.CreateDirectory(_dir);
            var log = new FileLogFactory(Path.Combine(_dir, "log.txt"));
            _bus = new CommandBus(log);
            var links = new List<LinkNodeModel>
            {
                new LinkNodeModel { Id = "e", Name = "日期" },
                new LinkNodeModel { Id = "e1", ParentId = "e", Name = "填表日期", Type = LinkNodeType.Link },
            };
            // The same bus instance fills two constructor arguments; the first lambda returns the
            // fixed two-node link list on every call and the second returns a code unchanged.
            _center = new CenterForm(false, _bus, _bus, log, () => links, code => code);
            _bus.RegisterHandler(_center);
            _bus.RegisterHandler(new CommonHandlers());
            _bus.RegisterHandler(new JianV41CommandHanlders(_bus));
            // Looks up nodes in the same list, so "e1" resolves to the 填表日期 leaf under root "e"
            // that the link tests expect.
            _bus.RegisterHandler(new LinkCommandHandlers(code => links.Find(m => m.Id == code)));
            // The form is shown before the first Open, so tests work with realized controls; every
            // test begins with 表一 and 表二 open and 表二 current.
            _center.Show();
            Open(false);
        }

        public void Dispose()
        {
            // Stops a timer that may still be polling; a later Tick could otherwise act on a
            // window during teardown.
            _dialogTimer?.Dispose();
            // 设置窗口不是模态的，关闭测试中打开的所有窗口
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.TopLevel).ToList())
            {
                form.Close();
            }
            _center.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Builds a throwaway table with text at (1,1) of sheet 0 and returns its serialized bytes,
        /// the form CellContent takes.
        /// </summary>
        private static byte[] Content(string text)
        {
            using (var cell = new AxCell())
            {
                cell.SetCellString(1, 1, 0, text);
                return cell.GetContent();
            }
        }

        /// <summary>
        /// With no infos, opens the default pair t1 and t2 holding "一" and "二", whose saves append
        /// to _saved. t2 is marked Selected and is also turned to explicitly, so Cell() with no
        /// argument means the current table.
        /// </summary>
        private void Open(bool readOnly, params OpenInfoCommand.InfoModel[] infos)
        {
            _open = new OpenInfoCommand
            {
                IsCellReadonly = readOnly,
                Infos = infos.Length > 0 ? infos.ToList() : new List<OpenInfoCommand.InfoModel>
                {
                    new OpenInfoCommand.CellInfoModel { Id = "t1", Title = "表一", CellContent = Content("一"), SaveAction = c => _saved.Add(CellUtils.GetContent(c)) },
                    new OpenInfoCommand.CellInfoModel { Id = "t2", Title = "表二", CellContent = Content("二"), SaveAction = c => _saved.Add(CellUtils.GetContent(c)), Selected = true },
                }
            };
            _bus.Send(_open);
            _open.ReturnHandler.TurnPageByIdAction("t2");
        }

        /// <summary>
        /// Single fails the test if the center ever holds other than one TabControl.
        /// </summary>
        private TabControl Tabs => _center.Controls.OfType<TabControl>().Single();
        private AxCell Cell(string id = "t2") => _open.ReturnHandler.GetCellByIdFunc(id);
        /// <summary>
        /// The cell control's own form sits inside the CellForm, so FindForm is taken twice; the
        /// outer CellForm is the owner of the setting windows.
        /// </summary>
        private CellForm CellFormOf(string id = "t2") => (CellForm)Cell(id).FindForm().Parent.FindForm();

        /// <summary>
        /// Optionally writes text, then sets both the current cell and a one-cell selection at
        /// (col,row) of sheet 0 on t2, since commands act on the selection.
        /// </summary>
        private AxCell Select(int col, int row, string text = null)
        {
            var cell = Cell();
            if (text != null)
            {
                cell.SetCellString(col, row, 0, text);
            }
            cell.MoveToCell(col, row);
            cell.SelectRange(col, row, col, row);
            return cell;
        }

        /// <summary>
        /// Depth-first list of all descendants, each parent before its children; used to reach
        /// controls in dialogs by type rather than by field.
        /// </summary>
        private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Recursive search by Name; Single fails if the name is missing or duplicated.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// LinkLabel has no public way to raise LinkClicked, so the protected OnLinkClicked is
        /// invoked by reflection with the first link. An exception thrown by the handler arrives
        /// wrapped in TargetInvocationException, which the random settings test unwraps.
        /// </summary>
        private static void Click(LinkLabel label) =>
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });

        /// <summary>
        /// 依次对接下来出现的模态窗口（对话框、消息框、文件对话框）执行各动作
        /// </summary>
        private void Dialogs(params Action<Form>[] acts)
        {
            var queue = new Queue<Action<Form>>(acts);
            Form last = null;
            // The WinForms timer ticks on the UI thread and keeps ticking inside a modal dialog's
            // message loop, which lets it act while a Send is blocked in ShowDialog.
            var timer = _dialogTimer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                // Skipping the last handled form keeps a dialog that is still visible on the next
                // tick from taking a second action. For example, with FileName(xls) then
                // Answer(Yes), the file dialog is filled and accepted, and the confirmation box
                // later gets Yes.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != last && f.Visible);
                if (dialog == null)
                {
                    return;
                }
                last = dialog;
                queue.Dequeue()(dialog);
                if (queue.Count == 0)
                {
                    // Stops itself once every queued action has run; Dispose later calls Dispose
                    // again on the same timer.
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Fills the file dialog's editable name box, the first ComboBox of exactly that type with
        /// DropDown style, then presses the accept button.
        /// </summary>
        private static Action<Form> FileName(string path) => f =>
        {
            All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((IButtonControl)f.AcceptButton).PerformClick();
        };

        /// <summary>
        /// Setting DialogResult on a modal form closes it and makes ShowDialog return that value.
        /// </summary>
        private static Action<Form> Answer(DialogResult result) => f => f.DialogResult = result;

        [Fact]
        public void OpenTwoTables_SaveEditBack_CloseReturnsTabs()
        {
            // Tab order follows the Infos order, and the table turned to last is the current tab,
            // index 1.
            Assert.Equal(new[] { "表一", "表二" }, Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal(1, Tabs.SelectedIndex);
            Assert.Equal("二", Cell().GetCellString(1, 1, 0));
            Cell().SetCellString(2, 2, 0, "改");
            // Runs the SaveAction of the open table; Single shows that exactly one table was
            // saved, and its bytes include the edit at (2,2).
            _bus.Send(new SaveCellIfOpenCommand());
            using (var saved = CellUtils.CreateCell(_saved.Single()))
            {
                Assert.Equal("改", saved.GetCellString(2, 2, 0));
            }
            // Held so the assertion below can show that a closed table's control is reused by the
            // next open.
            var first = Cell("t1");
            _bus.Send(new CloseInfoCommand());
            Assert.Equal(0, Tabs.TabCount);
            // After closing there are no tabs, the read-only state is false and ids no longer
            // resolve to tables.
            Assert.False(_open.ReturnHandler.GetCellReadonlyStateFunc());
            Assert.Null(_open.ReturnHandler.GetCellByIdFunc("t1"));
            // 关闭后表单回到池中，再次打开时重用，标签页与打开的项一一对应
            Open(false, new OpenInfoCommand.CellInfoModel { Id = "a", Title = "甲", CellContent = Content("甲") },
                new OpenInfoCommand.PageInfoModel { Id = "p", Title = "网页", Url = "http://127.0.0.1:1/" },
                new OpenInfoCommand.CellInfoModel { Id = "b", Title = "乙", CellContent = Content("乙") });
            Assert.Equal(3, Tabs.TabCount);
            // The new table "a" gets one of the two controls used before the close.
            Assert.Contains(_open.ReturnHandler.GetCellByIdFunc("a"), new[] { first, Cell("t2") });
            // The page entry at index 1 shows its Url in a text box; the test never loads that
            // address.
            Assert.Contains(All(Tabs.TabPages[1]).OfType<TextBox>(), t => t.Text == "http://127.0.0.1:1/");
            _open.ReturnHandler.TurnPageByIdAction("b");
            Assert.Equal(2, Tabs.SelectedIndex);
            Assert.Equal("乙", _open.ReturnHandler.GetCellByIdFunc("b").GetCellString(1, 1, 0));
        }

        [Fact]
        public void NothingOpenOrReadonly_CommandsDoNothing()
        {
            // With nothing open, close, copy and paste return quietly, while import raises
            // BizException.
            _bus.Send(new CloseInfoCommand());
            _bus.Send(new CopyCommand());
            _bus.Send(new PasteCommand());
            Assert.Throws<BizException>(() => _bus.Send(new ImportCellByteCommand { FilePath = "x" }));
            // 打开的项为空时没有选中的标签页
            _open = new OpenInfoCommand { Infos = new List<OpenInfoCommand.InfoModel>() };
            _bus.Send(_open);
            // An empty Infos list hides the tab control, and the delete has no table to act on.
            _bus.Send(new DeleteTextCommand());
            Assert.False(Tabs.Visible);
            // Reopened read-only: the delete and checkbox commands leave the text and the cell
            // type as they were.
            Open(true);
            var cell = Select(1, 1);
            _bus.Send(new DeleteTextCommand());
            _bus.Send(new SetCheckBoxCommand());
            Assert.Equal("二", cell.GetCellString(1, 1, 0));
            Assert.Equal(CellType.Common, CellUtils.GetCellType(cell, 1, 1, 0));
            Assert.True(_open.ReturnHandler.GetCellReadonlyStateFunc());
        }

        [Fact]
        public void Clipboard_UndoRedo_Clears_Checkbox_Lock()
        {
            // Copy at (1,1) and paste at (3,3) duplicates "二"; cut then empties (3,3), and the
            // paste-what dialog, answered with OK, pastes the cut text at (4,4).
            var cell = Select(1, 1);
            _bus.Send(new CopyCommand());
            Select(3, 3);
            _bus.Send(new PasteCommand());
            Assert.Equal("二", cell.GetCellString(3, 3, 0));
            Select(3, 3);
            _bus.Send(new CutCommand());
            Assert.Equal("", cell.GetCellString(3, 3, 0));
            Select(4, 4);
            Dialogs(Answer(DialogResult.OK));
            _bus.Send(new PasteWhatCommand());
            Assert.Equal("二", cell.GetCellString(4, 4, 0));
            _bus.Send(new SelectAllCommand());
            // Select all reaches column GetCols(0) - 1.
            Assert.Equal(cell.GetCols(0) - 1, CellUtils.GetSelectedArea(cell).EndCol);

            Select(1, 1);
            _bus.Send(new DeleteTextCommand());
            Assert.Equal("", cell.GetCellString(1, 1, 0));
            // Undo restores the deleted text and redo removes it again.
            _bus.Send(new UnDoCommand());
            Assert.Equal("二", cell.GetCellString(1, 1, 0));
            _bus.Send(new ReDoCommand());
            Assert.Equal("", cell.GetCellString(1, 1, 0));

            cell = Select(2, 1, "x");
            cell.SetCellBackColor(2, 1, 0, Color.Red.ToArgb());
            // Clearing format resets the back color to 0 but keeps the text; clearing all removes
            // the text as well.
            _bus.Send(new ClearFormatCommand());
            Assert.Equal(0, cell.GetCellBackColor(2, 1, 0));
            Assert.Equal("x", cell.GetCellString(2, 1, 0));
            _bus.Send(new ClearAllCommand());
            Assert.Equal("", cell.GetCellString(2, 1, 0));
            // 清除整张表，不只是选择区；一次撤销全部恢复
            Assert.Equal("", cell.GetCellString(4, 4, 0));
            _bus.Send(new UnDoCommand());
            // Both the selection's text and the pasted "二" at (4,4) come back from one undo.
            Assert.Equal(new[] { "x", "二" }, new[] { cell.GetCellString(2, 1, 0), cell.GetCellString(4, 4, 0) });

            // Sets and then removes the checkbox type on the selected (2,1).
            _bus.Send(new SetCheckBoxCommand());
            Assert.Equal(CellType.CheckBox, CellUtils.GetCellType(cell, 2, 1, 0));
            _bus.Send(new RemoveCheckboxCommand());
            Assert.Equal(CellType.Common, CellUtils.GetCellType(cell, 2, 1, 0));

            // The command toggles, so the second send returns the cell to unlocked.
            _bus.Send(new SetLockOrUnlockCommand());
            Assert.True(cell.GetCellLocked(2, 1, 0));
            _bus.Send(new SetLockOrUnlockCommand());
            Assert.False(cell.GetCellLocked(2, 1, 0));
            // 其他表不受影响
            Assert.Equal("一", Cell("t1").GetCellString(1, 1, 0));
        }

        [Fact]
        public void SpecialChar_StartsEditingTheSelectedCell_ThenGoesInAtTheCaret()
        {
            var cell = Select(5, 5);
            // The table control gets focus before the picker opens.
            cell.Select();
            foreach (var c in new[] { "℃", "±" })
            {
                // Each round queues a click on the button labelled with the character, then opens
                // the picker. The second character follows the first in the editor, giving "℃±" as
                // edit text until SaveEdit commits it.
                Dialogs(f => All(f).OfType<Button>().Single(b => b.Text == c).PerformClick());
                _bus.Send(new ShowInsertSpecialCharCommand());
            }
            Assert.Equal("℃±", cell.GetEditText(5, 5, 0));
            cell.SaveEdit();
            Assert.Equal("℃±", cell.GetCellString(5, 5, 0));
        }

        [Fact]
        public void Images_AndRemark()
        {
            var cell = Select(2, 2);
            var before = CellUtils.GetContent(cell);
            _bus.Send(new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Yx });
            var withImage = CellUtils.GetContent(cell);
            // Content size serves as the sign of an image: the default image adds over 100 bytes
            // and deleting it drops back below that margin.
            Assert.True(withImage.Length > before.Length + 100);
            _bus.Send(new DeleteImageCommand());
            Assert.True(CellUtils.GetContent(cell).Length < before.Length + 100);
            var png = Path.Combine(_dir, "a.png");
            using (var bitmap = new Bitmap(4, 4))
            {
                // Image.Save with only a path writes PNG for a new in-memory bitmap.
                bitmap.Save(png);
            }
            Dialogs(FileName(png));
            _bus.Send(new InsertImageFromFileCommand());
            // The 4×4 image from file adds over 50 bytes.
            Assert.True(CellUtils.GetContent(cell).Length > before.Length + 50);

            Dialogs(f =>
            {
                // The remark dialog has one text box; its text becomes the tip of (2,2) once 确定 is
                // pressed.
                All(f).OfType<TextBox>().Single().Text = "注释内容";
                All(f).OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            });
            _bus.Send(new EditCellRemarkCommand());
            Assert.Equal("注释内容", cell.GetCellTip(2, 2, 0));
        }

        [Fact]
        public void ImportExportExcelAndPdf()
        {
            // 导出后打开所在文件夹：用记录参数的 xdg-open 代替文件管理器
            var opened = Path.Combine(_dir, "opened.txt");
            var bin = Path.Combine(_dir, "bin");
            Directory.CreateDirectory(bin);
            // The script appends its first argument as one line to opened.txt, so the line count
            // tells how many folders were opened.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so the script is found before any system xdg-open; restored in finally for
            // the tests that follow.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                var xls = Path.Combine(_dir, "one.xls");
                Dialogs(FileName(xls));
                _bus.Send(new ShowExportCurrentTabExcelCommand());
                Assert.True(File.Exists(xls));

                _open.ReturnHandler.TurnPageByIdAction("t1");
                // Importing into t1 answers the file dialog, then Yes to a confirmation; t1 then
                // holds t2's exported "二".
                Dialogs(FileName(xls), Answer(DialogResult.Yes));
                _bus.Send(new ShowImportExcelCommand());
                Assert.Equal("二", Cell("t1").GetCellString(1, 1, 0));

                var all = Path.Combine(_dir, "all.xls");
                Dialogs(FileName(all));
                // Exporting all tables writes one workbook with a sheet per table, two for t1 and
                // t2.
                _bus.Send(new ShowExportExcelCommand { DefaultName = "all" });
                using (var merged = new AxCell())
                {
                    CellUtils.ImportExcel(merged, all);
                    Assert.Equal(2, merged.GetTotalSheets());
                }

                var pdf = Path.Combine(_dir, "one.pdf");
                Dialogs(FileName(pdf));
                _bus.Send(new ShowExportCurrentTabPdfCommand());
                Assert.True(new FileInfo(pdf).Length > 0);
                var pdfAll = Path.Combine(_dir, "all.pdf");
                Dialogs(FileName(pdfAll));
                _bus.Send(new ShowExportPdfCommand());
                Assert.True(new FileInfo(pdfAll).Length > 0);
                // The folder opening runs in a separate process, so the test polls up to 100 times
                // at 100 ms for one line per export: two Excel files and two PDFs make four.
                for (var i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 4); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(4, File.ReadAllLines(opened).Length);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void TestNumbers_RandomValues_Links()
        {
            var cell = Cell();
            foreach (var (col, value) in new[] { (1, "30"), (2, "40") })
            {
                cell.SetCellString(col, 5, 0, value);
            }
            // TestAverage{} at (3,5) averages the area variable covering (1,5)-(2,5): (30 + 40) /
            // 2 = 35.
            CellUtils.DefineAreaVar(cell, "每组强度值[]", new CellArea { Sheet = 0, StartCol = 1, StartRow = 5, EndCol = 2, EndRow = 5 });
            LinkUtils.SetLinkModel(cell, new CellPosition { Col = 3, Row = 5, Sheet = 0 }, null, new List<string> { "TestAverage{}" });
            _bus.Send(new BuildTestCommand());
            Assert.Equal(35, double.Parse(cell.GetCellString(3, 5, 0)));

            // The formula at (1,7) has the random build fill (2..6, 7) between 1 and 5 with a 100%
            // pass rate, so each filled value lies in [1, 5].
            LinkUtils.SetLinkModel(cell, new CellPosition { Col = 1, Row = 7, Sheet = 0 }, null,
                new List<string> { new SinglePingDingModel { StartCol = 2, StartRow = 7, EndCol = 6, EndRow = 7, Sheet = 0, AllowMinValue = 1, AllowMaxValue = 5, PassRatePercent = 100, OverweightMultiples = 1.5 }.SerializeFormula() });
            _bus.Send(new BuildRandomCommand(RandomFillingRangeType.All, 0, 1, 100, 100, 0, null));
            for (int col = 2; col <= 6; col++)
            {
                var value = double.Parse(cell.GetCellString(col, 7, 0));
                Assert.InRange(value, 1, 5);
            }

            Select(4, 9);
            // Links the selected (4,9) to node e1; clearing the selected cells' links leaves no
            // note.
            _bus.Send(new AddDateLinkCommand());
            Assert.Equal("e1", LinkUtils.GetCellLinkModel(cell, 4, 9, 0)?.Note);
            _bus.Send(new ClearSelectCellsLinkCommand());
            Assert.Null(LinkUtils.GetCellLinkModel(cell, 4, 9, 0)?.Note);

            // 设计状态下表格下方的链接栏：选择链接对话框只接受末级节点
            _open.ReturnHandler.TurnCellDesignStateAction(true);
            Select(5, 9);
            Dialogs(f =>
            {
                var tree = All(f).OfType<TreeView>().Single();
                // Nodes[0].Nodes[0] is the leaf e1 under root e.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                All(f).OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            });
            // Opens the dialog queued above and links the selected (5,9) to the chosen node.
            Find<Button>(CellFormOf(), "CellLinkSetReLinkButton").PerformClick();
            Assert.Equal("e1", LinkUtils.GetCellLinkModel(cell, 5, 9, 0)?.Note);
            // Clearing all removes every link in the table.
            Find<Button>(CellFormOf(), "CellLinkSetClearAllButton").PerformClick();
            Assert.Empty(LinkUtils.GetCellLinkModels(cell));
        }

        [Fact]
        public void SettingWindows_OpenOnCurrentTable_AndSaveWhatHandlersRead()
        {
            var owner = CellFormOf();
            // Each show command opens a non-modal window owned by the current table's CellForm;
            // DoEvents processes pending messages before the five owned windows on t2 and none on
            // t1 are counted.
            _bus.Send(new ShowRandomSettngCommand());
            _bus.Send(new ShowMultipleRandomSettingCommand());
            _bus.Send(new ShowCellVarManageCommand());
            _bus.Send(new ShowHglSettingCommand());
            _bus.Send(new ShowJianSettingCommand());
            Application.DoEvents();
            Assert.Equal(5, owner.OwnedForms.Length);
            Assert.Empty(CellFormOf("t1").OwnedForms);

            // 平均合格率：平均值格与合格率格保存为变量，UpdatePZHGLCommand（随 BuildRandomCommand 发出）据此计算
            var hgl = owner.OwnedForms.OfType<HglSettingForm>().Single();
            var cell = Select(5, 2);
            // Takes the selected (5,2) as the result position, then adds (2,3)-(3,3) holding 80%
            // and 90%. After saving and confirming, the random build writes their mean (0.8 + 0.9)
            // / 2 = 0.85 into (5,2).
            Click(Find<LinkLabel>(hgl, "GetAveragePassRatePositionLinkLabel"));
            cell.SetCellString(2, 3, 0, "80%");
            cell.SetCellString(3, 3, 0, "90%");
            cell.SelectRange(2, 3, 3, 3);
            Click(Find<LinkLabel>(hgl, "AddPositionsLinkLabel"));
            Dialogs(Answer(DialogResult.OK));
            Find<Button>(hgl, "SaveButton").PerformClick();
            _bus.Send(new BuildRandomCommand(RandomFillingRangeType.All, 0, 1, 100, 100, 0, null));
            Assert.Equal(0.85, cell.GetCellDouble(5, 2, 0), 6);

            // 变量管理：选中区域定义为区域变量
            var vars = owner.OwnedForms.OfType<CellVarManagerForm>().Single();
            // The selected area (2,3)-(3,4) becomes the area variable, so its EndRow is 4.
            cell.SelectRange(2, 3, 3, 4);
            Find<TextBox>(vars, "VarNameTextBox").Text = "区域[]";
            Click(Find<LinkLabel>(vars, "DefineLinkLabel"));
            Assert.Equal(4, CellUtils.GetAreaVarArea(cell, "区域[]").EndRow);

            // 检验批：容量格和项目的总数、抽查数量格，保存后按容量计算
            var jian = owner.OwnedForms.OfType<JianV42SettingForm>().Single();
            // The capacity position is (2,10), holding "200m²".
            Select(2, 10, "200m²");
            Click(Find<LinkLabel>(jian, "GetCapacityPositionLinkLabel"));
            Click(Find<LinkLabel>(jian, "AddProjectLinkLabel"));
            var projects = Find<DataGridView>(jian, "GridView1");
            // The grid's current cell chooses which project column SetPositionLinkLabel fills from
            // the selection: total from (3,11), check count from (4,11).
            foreach (var (column, col) in new[] { ("GridView_Total", 3), ("GridView_Check", 4) })
            {
                projects.CurrentCell = projects.Rows[0].Cells[column];
                Select(col, 11);
                Click(Find<LinkLabel>(jian, "SetPositionLinkLabel"));
            }
            Dialogs(Answer(DialogResult.OK));
            Find<Button>(jian, "SaveButton").PerformClick();
            // After saving, the total holds the capacity number 200 and the check count 13.
            Assert.Equal("200", cell.GetCellString(3, 11, 0));
            Assert.Equal("13", cell.GetCellString(4, 11, 0));
        }

        [Fact]
        public void RandomSettings_AutoFillByColumn_WithNoSelectedPosition_AsksForOne()
        {
            _bus.Send(new ShowRandomSettngCommand());
            _bus.Send(new ShowMultipleRandomSettingCommand());
            Application.DoEvents();
            var cell = Cell();
            // Both random setting windows are checked alike: add an area, turn on auto fill, then
            // clear the selection to (0,0).
            foreach (var form in CellFormOf().OwnedForms)
            {
                cell.SelectRange(2, 5, 4, 5);
                Find<Button>(form, "AddRandomButton").PerformClick();
                Find<CheckBox>(form, "AutoSetCheckBox").Checked = true;
                // 选择区中没有任何单元格位置
                cell.SelectRange(0, 0, 0, 0);
                foreach (var name in new[] { "SetCheckNumberCellLinkLabel", "SetPassNumberCellLinkLabel", "SetPassRateCellLinkLabel" })
                {
                    // Each position link raises BizException with 请先选中表格位置, arriving wrapped by
                    // the reflective click.
                    var e = Assert.Throws<System.Reflection.TargetInvocationException>(() => Click(Find<LinkLabel>(form, name)));
                    Assert.Equal("请先选中表格位置", Assert.IsType<BizException>(e.InnerException).Message);
                }
            }
        }

        [Fact]
        public void MultipleRandomSetting_RemovingTheOnlyArea_LeavesNoSettingToDelete()
        {
            _bus.Send(new ShowMultipleRandomSettingCommand());
            Application.DoEvents();
            var form = CellFormOf().OwnedForms.OfType<Random2SettingForm>().Single();
            Cell().SelectRange(2, 5, 4, 5);
            Find<Button>(form, "AddRandomButton").PerformClick();
            Select(6, 5);
            // Adds one setting for the selected (6,5) to the area just added, the one row of
            // GridView2.
            Click(Find<LinkLabel>(form, "AddSettingLinkLabel"));
            var settings = Find<DataGridView>(form, "GridView2");
            Assert.Equal(1, settings.RowCount);
            Click(Find<LinkLabel>(form, "RemoveRandomLinkLabel"));
            // 区域删除后，下方不再显示它的评定；此时删除评定什么也不做
            settings.SelectAll();
            // With every row selected and the area gone, delete finds nothing and the grid stays
            // empty.
            Click(Find<LinkLabel>(form, "DeleteSettingLinkLabel"));
            Assert.Equal(0, settings.RowCount);
        }
    }
}
