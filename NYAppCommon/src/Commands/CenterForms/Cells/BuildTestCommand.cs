using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 生成检测结果
    /// </summary>
    public class BuildTestCommand : Command { }
}
