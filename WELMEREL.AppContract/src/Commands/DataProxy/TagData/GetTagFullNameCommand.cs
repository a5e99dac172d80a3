/*
 * Carries a tag ID and province ID in, and the tag's full name back out in ReturnFullName.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// "获取某个“标签”的全名"的指令
    /// </summary>
    public class GetTagFullNameCommand : Command
    {
        public string TagId { get; set; }
        public int ProvinceId { get; set; }
        public string ReturnFullName { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so both inputs must be given.
        /// </summary>
        public GetTagFullNameCommand(string tagId, int provinceId)
        {
            TagId = tagId;
            ProvinceId = provinceId;
        }
    }
}
