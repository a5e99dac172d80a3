using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 关闭 Cell 事件
    /// </summary>
    public class CloseCellEvent : Event
    {
    }
}
