/*
 * Parameterless query command whose only member, ReturnList, holds Alias entities and starts null.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class QueryAliasCommand : Command
    {
        public List<Alias> ReturnList { get; set; }
    }
}
