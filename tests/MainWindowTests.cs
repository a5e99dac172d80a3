/*
 * Drives the whole application through the MainForm built by Program.CreateMainForm, using a fresh
 * project database under a random temp file name in each test. Tables added by name become tab
 * pages, edits go to an AxCell found by searching the control tree, and menu items are clicked by
 * their text. Saved content is read back through the command bus: a query lists the project's
 * tables, a second command fetches one table's content, and that content is loaded into a separate
 * AxCell. The tests cover clearing through the menu and saving, saving on close, and a shipped
 * formula link filled from the data menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using BraroRia.Commands.Links;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using NYEM2;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;
using Xunit;

namespace NYEM2.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Depth-first search that returns the first direct child of type T, otherwise recurses
        /// into each child in order and takes the first non-null result, or null if none is found.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// 从工程文件读回指定表格的内容
        /// </summary>
        private static AxCell SavedTable(CommandBus bus, string dbPath, string name)
        {
            // Send fills ReturnList, which is read afterwards; Single throws if no table or more
            // than one table has that name.
            var query = new QueryInfosCommand { DbPath = dbPath };
            bus.Send(query);
            var content = new GetInfoCellContentCommand { DbPath = dbPath, Id = query.ReturnList.Single(i => i.Name == name).Id };
            bus.Send(content);
            // The caller owns the returned AxCell and disposes it, as each test does with using.
            var saved = new AxCell();
            saved.SetContent(content.ReturnContent);
            return saved;
        }

        [Fact]
        public void NewProjectWithTwoTablesOpensTabsAndMenuCommandAndSaveReachTheFile()
        {
            string dbPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            using (MainForm form = Program.CreateMainForm())
            {
                form.Show();
                form.NewProject(dbPath);
                form.AddTable("表一");
                form.AddTable("表二");
                TabControl tab = Find<TabControl>(form);
                Assert.Equal(new[] { "表一", "表二" }, tab.TabPages.Cast<TabPage>().Select(p => p.Text));

                // The check after saving reads table 表一, so the selected tab is expected to still
                // be the first one after both tables are added.
                AxCell cell = Find<AxCell>(tab.SelectedTab);
                cell.SetCellString(1, 1, 0, "保留");
                cell.SetCellString(1, 2, 0, "删除");
                // Selecting only column 1, row 2 limits the menu's clear to that cell, so row 1
                // keeps its text.
                cell.SelectRange(1, 2, 1, 2);
                var edit = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(m => m.Text == "编辑(&E)");
                edit.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == "删除选中单元格中的内容").PerformClick();
                Assert.Equal(string.Empty, cell.GetCellString(1, 2, 0));

                // The File menu is taken by its position 0 rather than by its text.
                var file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                file.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == "保存").PerformClick();
                // Reading the table back from the database file shows that Save wrote both the
                // kept text and the cleared cell.
                using (AxCell saved = SavedTable(form.Bus, dbPath, "表一"))
                {
                    Assert.Equal("保留", saved.GetCellString(1, 1, 0));
                    Assert.Equal(string.Empty, saved.GetCellString(1, 2, 0));
                }
            }
        }

        [Fact]
        public void ClosingTheMainWindowWritesTheOpenTableBack()
        {
            string dbPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            // There is no using here because Close is the step under test; the bus is saved first
            // so it can still be queried after the form closes.
            MainForm form = Program.CreateMainForm();
            form.Show();
            form.NewProject(dbPath);
            form.AddTable("表一");
            Find<AxCell>(form).SetCellString(1, 1, 0, "退出前");
            var bus = form.Bus;
            form.Close();

            using (AxCell saved = SavedTable(bus, dbPath, "表一"))
            {
                Assert.Equal("退出前", saved.GetCellString(1, 1, 0));
            }
        }

        /// <summary>
        /// 附带链接树中的检测公式: 启动时建的标签库中的"计算结论"节点设到单元格, 数据 → 生成检测结果 写出评定结论
        /// </summary>
        [Fact]
        public void ShippedTestFormulaLinkIsFilledByBuildTestMenu()
        {
            string dbPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            using (MainForm form = Program.CreateMainForm())
            {
                form.Show();
                form.NewProject(dbPath);
                form.AddTable("表一");
                AxCell cell = Find<AxCell>(form);
                cell.SetCellString(1, 1, 0, "C30");
                CellUtils.DefineCellVar(cell, "强度等级[]", new CellPosition { Sheet = 0, Col = 1, Row = 1 });
                string[] values = { "30.5", "32", "35", "33.5", "31" };
                for (int i = 0; i < values.Length; i++)
                {
                    cell.SetCellString(1 + i, 2, 0, values[i]);
                }
                // Names one cell and a row-2 range of five values as variables, which the linked
                // formula is expected to read as its inputs.
                CellUtils.DefineAreaVar(cell, "每组强度值[]", new CellArea { Sheet = 0, StartCol = 1, StartRow = 2, EndCol = 5, EndRow = 2 });

                var tags = new QueryTagsCommand();
                form.Bus.Send(tags);
                // The tag comes from the tag library built at startup, not from the test; Single
                // fails if it is missing or duplicated.
                TagInfo conclusion = tags.ReturnList.Single(m => m.Type == TagType.Formula && m.Name == "计算结论");
                // Links the tag to column 3, row 4, the cell that the data menu writes into.
                form.Bus.Send(new SetLinkToCellAreaCommand { Cell = cell, LinkNodeCode = conclusion.Id, Area = new CellArea { Sheet = 0, StartCol = 3, StartRow = 4, EndCol = 3, EndRow = 4 } });
                var data = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(m => m.Text == "数据(&D)");
                data.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == "生成检测结果").PerformClick();
                // The expected result is two lines joined by Environment.NewLine and is compared
                // exactly.
                Assert.Equal("mfcu=32.4<λ\uE032fcu,k=34.5" + Environment.NewLine + "fcu,min=30.5≥λ\uE033fcu,k=28.5", cell.GetCellString(3, 4, 0));
            }
        }
    }
}
