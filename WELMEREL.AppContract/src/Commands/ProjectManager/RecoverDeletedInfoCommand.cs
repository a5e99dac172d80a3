using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 恢复被删除的项目节点
    /// </summary>
    public class RecoverDeletedInfoCommand : Command
    {
        /// <summary>
        /// 要恢复的ProjectInfo.Id
        /// </summary>
        public string InfoId { get; set; }
    }
}
