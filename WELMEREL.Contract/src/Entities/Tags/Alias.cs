namespace WELMEREL.Contract.Entities.Tags
{
    /// <summary>
    /// Per-province name for a tag, where ProvinceId matches a key of Provinces.
    /// </summary>
    public class Alias
    {
        /// <summary>
        /// 所属标签
        /// </summary>
        public string TagId { get; set; }

        /// <summary>
        /// 省份ID
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
