using System;

namespace WELMEREL.Contract.Entities.UserSettings
{
    /// <summary>
    /// Named user setting whose value is kept as text, with creation and update times.
    /// </summary>
    public class Axis
    {
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 数值
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDateTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateDateTime { get; set; }
    }
}
