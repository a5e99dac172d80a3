using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 表单加载完成事件
    /// </summary>
    public class LoadCellEvent : Event
    {
    }
}
