/*
 * Names a target node by InfoId and gives the name of a sub node to open there.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class TurnToInfoNodeCommand : Command
    {
        /// <summary>
        /// 要跳转的节点的InfoId
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 要打开的子节点名称
        /// 被InfoViewTabControl调用
        /// </summary>
        public string OpenSubInfoName { get; set; }
    }
}
