/*
 * Shares its class name with the tag query in Commands.Tags.Queries, but this one takes a DbPath
 * and uses the Projects TagValue type.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryTagValuesCommand : Command
    {
        public string DbPath { get; set; }

        public List<TagValue> ReturnList { get; set; }
    }
}
