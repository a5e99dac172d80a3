/*
 * Carries an Action<string> that receives an opened project's file path, and a flag enabling
 * deletion.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class ShowProjectManagerCommand : Command
    {
        /// <summary>
        /// 项目打开后调用的初始化阶段打开的工程的文件路径的回调函数
        /// </summary>
        public Action<string> OpenProjectAction { get; set; }

        /// <summary>
        /// 如果在初始化阶段有要删除的工程，则这个功能也要生效
        /// </summary>
        public bool DeleteEnabled { get; set; }
    }
}
