using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using WELMEREL.Contract.Commands.Projects.Queries;
using Xunit;

namespace NYEM2.Tests
{
    public class QaTests
    {
        [Fact]
        public void ClosingTheMainWindowWritesTheOpenTableBack()
        {
            string dbPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            MainForm form = Program.CreateMainForm();
            form.Show();
            form.NewProject(dbPath);
            form.AddTable("表一");
            AxCell cell = Descendants(form).OfType<AxCell>().First();
            cell.SetCellString(1, 1, 0, "退出前");
            var bus = form.Bus;
            form.Close();

            var query = new QueryInfosCommand { DbPath = dbPath };
            bus.Send(query);
            var content = new GetInfoCellContentCommand { DbPath = dbPath, Id = query.ReturnList.Single().Id };
            bus.Send(content);
            using (var saved = new AxCell())
            {
                saved.SetContent(content.ReturnContent);
                Assert.Equal("退出前", saved.GetCellString(1, 1, 0));
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }
    }
}
