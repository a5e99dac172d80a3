using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 去掉选中单元格为复选框
    /// </summary>
    public class RemoveCheckboxCommand : Command { }
}
