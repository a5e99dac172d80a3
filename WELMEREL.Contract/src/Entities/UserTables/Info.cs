namespace WELMEREL.Contract.Entities.UserTables
{
    /// <summary>
    /// Node in the user table tree. ParentId links to another Info's Id, and SortNo orders
    /// siblings.
    /// </summary>
    public class Info
    {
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
        /// 表格类型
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
    }
}
