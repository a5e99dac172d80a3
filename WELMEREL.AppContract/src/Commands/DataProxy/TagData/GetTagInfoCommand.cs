using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 按标签Id查标签的指令
    /// </summary>
    public class GetTagInfoCommand : Command
    {
        /// <summary>
        /// 标签Id
        /// </summary>
        public string TagId { get; set; }

        /// <summary>
        /// 返回的标签信息
        /// </summary>
        public TagInfo ReturnTagInfo { get; set; }
    }
}
