/*
 * Plain property bag with no logic; Id, ParentId, Number and the names are strings, null until
 * set, while ProvinceId and SortNo default to zero.
 */
namespace WELMEREL.Contract.Entities.Fbfxs
{
    /// <summary>
    /// 规范资料的分部分项信息
    /// </summary>
    public class FbfxInfo
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string FenBuName { get; set; }
        public int ProvinceId { get; set; }
        public int SortNo { get; set; }
    }
}
