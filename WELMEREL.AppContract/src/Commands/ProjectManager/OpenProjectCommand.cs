/*
 * Gives the path of a project file and an XAction callback to run when opening or creating it
 * finishes.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class OpenProjectCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// 打开/创建完成后执行的回调函数
        /// </summary>
        public XAction OpenCompletedAction { get; set; }
    }
}
