namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// Links two project items. RelationInfoId may hold either an Info Id or a SubInfo Id.
    /// </summary>
    public class InfoRelation
    {
        public string Id { get; set; }

        /// <summary>
        /// 当前工程行程ID
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 工程行程ID或SubID
        /// </summary>
        public string RelationInfoId { get; set; }

        /// <summary>
        /// 日期偏移量
        /// </summary>
        public int? DateDiffer { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortNo { get; set; }
    }
}
