using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示页面设置界面
    /// </summary>
    public class PrintPageSetupCommand : Command
    {
    }
}
