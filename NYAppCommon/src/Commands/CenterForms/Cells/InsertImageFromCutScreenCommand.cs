using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示裁切截图
    /// </summary>
    public class InsertImageFromCutScreenCommand : Command
    {
    }
}
