using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 刷新所有的单位工程内表格
    /// </summary>
    public class RefreshAllTableCommand : Command
    {

        /// <summary>
        /// 是否重新计算随机数
        /// </summary>
        public bool ReBuildRandom { get; set; }

        /// <summary>
        /// 刷新完成后执行的动作
        /// </summary>
        public XAction FinishAction { get; set; }
    }
}
