using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 选择性粘贴
    /// </summary>
    public class PasteWhatCommand : Command
    {
    }
}
