using System;

namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// Project item. Deleted marks a soft delete, and DeleteDateTime is null while the item is not
    /// deleted.
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 信息ID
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
        /// 信息类型
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 分部分项ID
        /// </summary>
        public string FbfxId { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 参照模板Uri
        /// </summary>
        public string MbUri { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// 删除时间
        /// </summary>
        public DateTime? DeleteDateTime { get; set; }
    }
}
