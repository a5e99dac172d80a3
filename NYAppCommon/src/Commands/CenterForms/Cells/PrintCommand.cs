using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 打印
    /// </summary>
    public class PrintCommand : Command
    {
    }
}
