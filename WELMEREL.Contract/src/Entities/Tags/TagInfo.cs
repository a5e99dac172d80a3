using System;

namespace WELMEREL.Contract.Entities.Tags
{
    /// <summary>
    /// Tree node: ParentId points to another TagInfo Id. Data holds extra text whose format depends
    /// on Category and Type.
    /// </summary>
    public class TagInfo
    {
        /// <summary>
        /// 标签ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 父级ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 标签类别
        /// </summary>
        public TagCategory Category { get; set; }

        /// <summary>
        /// 标签类型
        /// </summary>
        public TagType Type { get; set; }

        /// <summary>
        /// 附加数据
        /// </summary>
        public string Data { get; set; }
    }
}
