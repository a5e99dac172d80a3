using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 复制画面
    /// </summary>
    public class CopyCommand : Command { }
}
