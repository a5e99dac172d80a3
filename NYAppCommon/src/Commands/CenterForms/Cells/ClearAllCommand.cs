using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除当前单据中所有内容及格式
    /// </summary>
    public class ClearAllCommand : Command
    {
    }
}
