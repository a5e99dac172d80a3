using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.CellSettings
{
    /// <summary>
    /// 显示精简变量管理窗口
    /// </summary>
    public class ShowCellVarManageCommand : Command
    {
    }
}
