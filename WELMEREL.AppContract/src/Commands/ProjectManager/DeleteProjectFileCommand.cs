/*
 * Names one project file to delete and gives an XAction callback to run once deletion is done.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class DeleteProjectFileCommand : Command
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 删除后后执行的回调函数
        /// </summary>
        public XAction CompletedAction { get; set; }
    }
}
