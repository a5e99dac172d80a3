using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 剪切画面
    /// </summary>
    public class CutCommand : Command { }
}
