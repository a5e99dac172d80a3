using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取标签信息的指令
    /// </summary>
    public class GetTagInfosCommand:Command
    {
        /// <summary>
        /// 返回的标签信息列表
        /// </summary>
        public List<TagInfo> ReturnList { get; set; }
    }
}
