using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除选中单元格连接
    /// </summary>
    public class ClearSelectCellsLinkCommand : Command
    {
    }
}
