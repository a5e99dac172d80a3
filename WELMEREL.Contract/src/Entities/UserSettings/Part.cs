/*
 * Same fields as Axis: Id, Name, Content and two DateTime stamps that stay DateTime.MinValue until
 * set.
 */
using System;

namespace WELMEREL.Contract.Entities.UserSettings
{
    public class Part
    {
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 数据内容
        /// </summary>
        public string Content { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime UpdateDateTime { get; set; }
    }
}
