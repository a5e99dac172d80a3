using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 编辑表格备注
    /// </summary>
    public class EditCellRemarkCommand : Command
    {
    }
}
