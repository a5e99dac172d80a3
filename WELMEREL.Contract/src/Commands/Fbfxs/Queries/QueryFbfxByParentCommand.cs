/*
 * Takes a parent id and a province id filter, with a list slot for FbfxInfo results. An unset
 * LimitedProvinceIds is null, which differs from an empty array.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    public class QueryFbfxByParentCommand : Command
    {
        public string ParentId { get; set; }

        /// <summary>
        /// 限制的省id
        /// </summary>
        public int[] LimitedProvinceIds { get; set; }

        public List<FbfxInfo> ReturnList { get; set; }
    }
}
