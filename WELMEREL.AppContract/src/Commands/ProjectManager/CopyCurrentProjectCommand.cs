using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 复制当前项目
    /// </summary>
    public class CopyCurrentProjectCommand : Command
    {
        /// <summary>
        /// 复制成功后创建的项目文件路径回调函数
        /// </summary>
        public Action<string> CreatedAction { get; set; }
    }
}
