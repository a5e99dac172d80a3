using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 用户节点变化
    /// </summary>
    public class InfosChangeEvent : Event
    {
    }
}
