using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 编辑表格属性
    /// </summary>
    public class EditCellPropertyCommand : Command
    {
    }
}
