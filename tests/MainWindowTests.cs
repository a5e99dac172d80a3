using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using LANRIVEX.Common.Bus;
using NYEM2;
using WELMEREL.Contract.Commands.Projects.Queries;
using Xunit;

namespace NYEM2.Tests
{
    public class MainWindowTests
    {
        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// 从工程文件读回指定表格的内容
        /// </summary>
        private static AxCell SavedTable(CommandBus bus, string dbPath, string name)
        {
            var query = new QueryInfosCommand { DbPath = dbPath };
            bus.Send(query);
            var content = new GetInfoCellContentCommand { DbPath = dbPath, Id = query.ReturnList.Single(i => i.Name == name).Id };
            bus.Send(content);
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

                AxCell cell = Find<AxCell>(tab.SelectedTab);
                cell.SetCellString(1, 1, 0, "保留");
                cell.SetCellString(1, 2, 0, "删除");
                cell.SelectRange(1, 2, 1, 2);
                var edit = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().First(m => m.Text == "编辑(&E)");
                edit.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == "删除选中单元格中的内容").PerformClick();
                Assert.Equal(string.Empty, cell.GetCellString(1, 2, 0));

                var file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                file.DropDownItems.Cast<ToolStripItem>().First(m => m.Text == "保存").PerformClick();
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
    }
}
