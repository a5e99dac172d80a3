using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 以指定的数据为显示项目选中的项的属性
    /// </summary>
    public class ShowCurrentNodePropertyEditCommand : Command
    {
    }
}
