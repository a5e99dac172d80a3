using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms
{
    /// <summary>
    /// 关闭单据
    /// </summary>
    public class CloseInfoCommand : Command
    {
    }
}
