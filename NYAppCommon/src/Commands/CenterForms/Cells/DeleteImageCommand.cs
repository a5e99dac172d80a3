using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除图片
    /// </summary>
    public class DeleteImageCommand : Command
    {
    }
}
