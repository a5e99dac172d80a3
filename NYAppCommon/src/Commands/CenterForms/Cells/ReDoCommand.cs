using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 重做
    /// </summary>
    public class ReDoCommand : Command
    {
    }
}
