using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.CellSettings
{
    /// <summary>
    /// 显示生成随机数之范围选择对话框
    /// </summary>
    public class ShowMultipleRandomSettingCommand : Command
    {
    }
}
