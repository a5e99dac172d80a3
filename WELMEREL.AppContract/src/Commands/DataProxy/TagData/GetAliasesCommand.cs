using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DataProxy.TagData
{
    /// <summary>
    /// 获取别名列表指令
    /// </summary>
    public class GetAliasesCommand:Command
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public List<Alias> ReturnList { get; set; }
    }
}
