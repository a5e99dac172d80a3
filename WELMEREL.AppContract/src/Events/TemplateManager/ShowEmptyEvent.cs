using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板对照管理器-显示空窗体事件
    /// </summary>
    public class ShowEmptyEvent : Event
    {
    }
}
