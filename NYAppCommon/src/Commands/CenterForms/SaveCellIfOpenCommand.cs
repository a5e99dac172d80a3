using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms
{
    /// <summary>
    /// 如果打开单据则保存，没有单据打开则什么也不做
    /// </summary>
    public class SaveCellIfOpenCommand : Command
    {
    }
}
