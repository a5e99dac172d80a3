namespace WELMEREL.Contract.Entities.UserTables
{
    /// <summary>
    /// Child row of an Info through InfoId; SortNo orders rows within one Info.
    /// </summary>
    public class Li
    {
        /// <summary>
        /// 里ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 所属信息ID
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }
    }
}
