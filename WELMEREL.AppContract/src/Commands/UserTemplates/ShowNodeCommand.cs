using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 显示节点指令
    /// </summary>
    public class ShowNodeCommand : Command
    {
        /// <summary>
        /// 要显示的节点ID
        /// </summary>
        public string InfoId { get; set; }
    }
}
