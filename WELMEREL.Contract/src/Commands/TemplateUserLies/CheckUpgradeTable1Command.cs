using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    /// <summary>
    /// 检查升级
    /// 因为新版本里面有MbUri属性
    /// </summary>
    public class CheckUpgradeTable1Command : Command
    {
    }
}
