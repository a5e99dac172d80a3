using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.UserTemplates.Models;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取表单项路径数据指令
    /// </summary>
    public class GetPathDataForLiCommand : Command
    {
        /// <summary>
        /// 用户表单项ID
        /// </summary>
        public string UserLiId { get; set; }

        /// <summary>
        /// 返回的路径数据
        /// </summary>
        public List<UserTablePathNodeModel> ReturnPathData { get; set; }
    }
}
