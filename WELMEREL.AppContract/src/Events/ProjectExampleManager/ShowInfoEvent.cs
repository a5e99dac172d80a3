using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.ProjectExampleManager
{
    /// <summary>
    /// 范例管理器-要求显示事件
    /// </summary>
    public class ShowInfoEvent : Event
    {
        /// <summary>
        /// 要显示的于工程ID
        /// </summary>
        public string InfoId { get; set; }
        /// <summary>
        /// 用于显示的名字
        /// </summary>
        public string InfoName { get; set; }
    }
}
