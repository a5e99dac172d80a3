/*
 * Has no inputs, only an FbfxInfo list slot that is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Fbfxs.Specials
{
    public class QueryFbfxesCommand : Command
    {
        public List<FbfxInfo> ReturnList { get; set; }
    }
}
