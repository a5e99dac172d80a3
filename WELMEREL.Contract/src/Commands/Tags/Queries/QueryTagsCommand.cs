/*
 * Has no inputs and a list slot of TagInfo records, which is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class QueryTagsCommand : Command
    {
        public List<TagInfo> ReturnList { get; set; }
    }
}
