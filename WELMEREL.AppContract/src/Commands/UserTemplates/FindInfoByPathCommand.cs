using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 按路径查找用户工程根节点或用户单位节点的指令
    /// </summary>
    public class FindInfoByPathCommand : Command
    {
        /// <summary>
        /// 路径
        /// </summary>
        public List<string> Path { get; set; }

        /// <summary>
        /// 返回的单位
        /// </summary>
        public Info ReturnInfo { get; set; }
    }
}
