using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板管理器-显示对照窗体事件
    /// </summary>
    public class ShowRelationFormEvent : Event
    {
    }
}
