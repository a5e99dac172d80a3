using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 表示批量统计当前的项目这个命令
    /// </summary>
    public class CurrentProjectBatchPlanCommand : Command
    {

    }
}
