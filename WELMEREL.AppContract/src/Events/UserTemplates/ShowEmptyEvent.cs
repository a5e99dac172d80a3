using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 用户模板管理器-显示空窗体事件
    /// </summary>
    public class ShowEmptyEvent : Event
    {
    }
}
