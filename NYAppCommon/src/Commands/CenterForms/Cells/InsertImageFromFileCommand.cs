using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示选择图片的对话框
    /// </summary>
    public class InsertImageFromFileCommand : Command
    {
    }
}
