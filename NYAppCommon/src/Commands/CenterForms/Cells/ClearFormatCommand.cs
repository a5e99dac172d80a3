using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除选中单元格的格式
    /// </summary>
    public class ClearFormatCommand : Command
    {
    }
}
