using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 添加日期连接
    /// </summary>
    public class AddDateLinkCommand : Command { }
}
