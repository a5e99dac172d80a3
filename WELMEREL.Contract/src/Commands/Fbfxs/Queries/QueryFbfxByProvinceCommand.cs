/*
 * Takes an array of province ids and has an FbfxInfo list slot. An unset array is null rather than
 * empty.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    public class QueryFbfxByProvinceCommand : Command
    {
        public int[] ProvinceIds { get; set; }

        public List<FbfxInfo> ReturnList { get; set; }
    }
}
