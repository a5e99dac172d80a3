using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.UserTemplates.Models;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取单位节点路径数据指令
    /// </summary>
    public class GetPathDataForInfoCommand : Command
    {
        /// <summary>
        /// 用户单位ID
        /// </summary>
        public string UserInfoId { get; set; }

        /// <summary>
        /// 返回的路径数据
        /// </summary>
        public List<UserTablePathNodeModel> ReturnPathData { get; set; }
    }
}
