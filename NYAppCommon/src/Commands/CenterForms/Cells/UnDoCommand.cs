using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 撤销
    /// </summary>
    public class UnDoCommand : Command
    {
    }
}
