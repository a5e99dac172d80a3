using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除选中单元格中的内容
    /// </summary>
    public class DeleteTextCommand : Command
    {
    }
}
