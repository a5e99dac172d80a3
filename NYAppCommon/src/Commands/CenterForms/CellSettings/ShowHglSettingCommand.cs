using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.CellSettings
{
    /// <summary>
    /// 显示合格率公式设置窗口
    /// </summary>
    public class ShowHglSettingCommand : Command
    {
    }
}
