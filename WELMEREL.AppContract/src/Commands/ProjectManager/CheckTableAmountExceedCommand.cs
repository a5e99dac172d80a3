using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 检查 批量操作（批量统计，批量导出，归集，重排）时，如果节点太多，要提示用户
    /// </summary>
    public class CheckTableAmountExceedCommand : Command
    {

    }
}
