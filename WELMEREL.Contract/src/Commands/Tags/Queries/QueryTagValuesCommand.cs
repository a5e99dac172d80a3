/*
 * Unlike its namesake among the project queries, takes no DbPath and uses the Tags TagValue type.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class QueryTagValuesCommand : Command
    {
        public List<TagValue> ReturnList { get; set; }
    }
}
