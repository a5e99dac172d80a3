using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程管理器-显示空窗体事件
    /// </summary>
    public class ShowEmptyEvent : Event
    {
    }
}
