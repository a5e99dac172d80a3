using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.AppSettings
{
    /// <summary>
    /// 应用程序设置（加载三表对话框）-保存省份、专业事件
    /// </summary>
    public class SaveProvinceAndProfessionEvent : Event
    {
        /// <summary>
        /// 省份ID
        /// </summary>
        public int ProvinceId { get; set; }
        /// <summary>
        /// 专业ID
        /// </summary>
        public int ProfessionId { get; set; }
    }
}
