/*
 * Starts the desktop program by building a file logger, a command bus and the main window, then
 * running the window's message loop. CreateMainForm registers the data stores and the handlers on
 * the bus before it builds the window, so the window gets a bus that is ready to use. The data
 * folder and the database passwords come from the application's configuration settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Logging;

namespace NYEM2
{
    /// <summary>
    /// 程序入口
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs, the clipboard and COM-based
        /// controls.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = CreateMainForm();
            // 窗口事件中未处理的异常(如设置窗口中的业务提示)交给主窗口提示, 不结束程序
            Application.ThreadException += (s, e) => mainForm.ShowException(e.Exception);
            Application.Run(mainForm);
        }

        /// <summary>
        /// 组装程序: 创建总线、日志工厂和主窗口
        /// </summary>
        public static MainForm CreateMainForm()
        {
            var logFactory = new FileLogFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "NYEM2.log"));
            var bus = new CommandBus(logFactory);
            var settings = ConfigurationManager.AppSettings;
            // The data folder is resolved against the executable's directory, not the working
            // directory; a missing DataFolder setting makes Path.Combine throw before any window
            // opens.
            DataStores.Register(bus, logFactory, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DataFolder"]), settings["DbPassword"], settings["DbOldPassword"]);
            BraroRiaHandlers.Register(bus);
            return new MainForm(bus, logFactory);
        }
    }
}
