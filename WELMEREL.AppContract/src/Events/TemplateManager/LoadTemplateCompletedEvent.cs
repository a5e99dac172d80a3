using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板管理器-加载模板完成事件
    /// </summary>
    public class LoadTemplateCompletedEvent : Event
    {
    }
}
