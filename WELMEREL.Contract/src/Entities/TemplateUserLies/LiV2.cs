namespace WELMEREL.Contract.Entities.TemplateUserLies
{
    /// <summary>
    /// 用户模板信息数据的明细表里
    /// </summary>
    public class LiV2
    {
        /// <summary>
        /// MbUri names the template this row belongs to.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 模板的Uri
        /// </summary>
        public string MbUri { get; set; }

        /// <summary>
        /// 平台的里ID
        /// </summary>
        public int? DrateBexLiId { get; set; }
        /// <summary>
        /// SortNo orders rows within one MbUri.
        /// </summary>
        public string Name { get; set; }
        public int SortNo { get; set; }
    }
}
