using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 选中目标节点，使其可见
    /// </summary>
    public class InfoEnsureVisibleCommand : Command
    {
        /// <summary>
        /// 节点InfoId
        /// </summary>
        public string InfoId { get; set; }
    }
}
