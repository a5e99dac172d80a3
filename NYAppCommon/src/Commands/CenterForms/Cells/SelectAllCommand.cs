using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 选中所有单元格
    /// </summary>
    public class SelectAllCommand : Command { }
}
