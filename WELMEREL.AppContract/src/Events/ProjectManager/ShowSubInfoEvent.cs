using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程管理器-要求显示自项事件
    /// </summary>
    public class ShowSubInfoEvent : Event
    {
        /// <summary>
        /// 要显示的于工程ID
        /// </summary>
        public string SubInfoId { get; set; }
        /// <summary>
        /// 用于显示的名字
        /// </summary>
        public string SubInfoName { get; set; }
    }
}
