using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 用户模板管理器要求显示“表单项”的事件
    /// </summary>
    public class ShowLiEvent : Event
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
