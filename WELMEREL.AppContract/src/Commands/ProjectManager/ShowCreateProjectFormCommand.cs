/*
 * Carries one Action<string> callback, with no other input and no result property.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class ShowCreateProjectFormCommand : Command
    {
        /// <summary>
        /// 回调函数
        /// </summary>
        public Action<string> CreatedAction { get; set; }
    }
}
