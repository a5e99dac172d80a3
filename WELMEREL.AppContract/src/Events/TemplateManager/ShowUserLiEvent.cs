using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 模板对照管理器-要求显示“表单项”的事件
    /// </summary>
    public class ShowUserLiEvent : Event
    {
        /// <summary>
        /// 要显示的表ID
        /// </summary>
        public string LiId { get; set; }
        /// <summary>
        /// 用于显示的名字
        /// </summary>
        public string LiName { get; set; }
    }
}
