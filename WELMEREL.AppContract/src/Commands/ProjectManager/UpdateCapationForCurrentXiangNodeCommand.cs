using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 更新当前项目下所有项节点的标题
    /// </summary>
    public class UpdateCapationForCurrentXiangNodeCommand : Command
    {
    }
}
