using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 取消Excel连接
    /// </summary>
    public class DeleteExcelFormulaCommand : Command { }
}
