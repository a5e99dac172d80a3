using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 设置选中单元格为复选框
    /// </summary>
    public class SetCheckBoxCommand : Command { }
}
