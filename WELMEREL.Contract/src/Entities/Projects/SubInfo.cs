using System;

namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// Child item of a project Info. Deleted and DeleteDateTime follow the same soft-delete rule as
    /// Info.
    /// </summary>
    public class SubInfo
    {
        public string Id { get; set; }

        /// <summary>
        /// 父级行程ID
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 子行程类型
        /// </summary>
        public SubInfoType SubInfoType { get; set; }

        /// <summary>
        /// 附件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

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
