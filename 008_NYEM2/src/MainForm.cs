using System.Drawing;
using System.Windows.Forms;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Logging;

namespace NYEM2
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class MainForm : Form
    {
        private readonly CommandBus _bus;
        private readonly ILogFactory _logFactory;
        private readonly MenuStrip _menu = new MenuStrip();

        public MainForm(CommandBus bus, ILogFactory logFactory)
        {
            _bus = bus;
            _logFactory = logFactory;
            Text = "工程质量资料";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            var fileMenu = new ToolStripMenuItem("文件(&F)");
            fileMenu.DropDownItems.Add("退出(&X)", null, (s, e) => Close());
            _menu.Items.Add(fileMenu);
            MainMenuStrip = _menu;
            Controls.Add(_menu);
        }
    }
}
