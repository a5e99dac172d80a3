using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板对照管理器-要求显示单位事件
    /// </summary>
    public class ShowInfoEvent : Event
    {
        /// <summary>
        /// 要显示的于单位ID
        /// </summary>
        public string InfoId { get; set; }
        /// <summary>
        /// 用于显示的名字
        /// </summary>
        public string InfoName { get; set; }
    }
}
