using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 打印
    /// </summary>
    public class PrintCommand : Command
    {
    }
}
