using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板管理器-清空模板树视图事件
    /// </summary>
    public class ClearTemplateTreeViewEvent : Event
    {
    }
}
