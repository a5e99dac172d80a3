using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示插入特殊符号对话框
    /// </summary>
    public class ShowInsertSpecialCharCommand : Command
    {
    }
}
