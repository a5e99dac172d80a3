using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 粘贴画面
    /// </summary>
    public class PasteCommand : Command { }
}
