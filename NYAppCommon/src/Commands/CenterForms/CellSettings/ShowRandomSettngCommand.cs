using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.CellSettings
{
    /// <summary>
    /// 显示生成随机数的设置对话框
    /// </summary>
    public class ShowRandomSettngCommand : Command
    {
    }
}
