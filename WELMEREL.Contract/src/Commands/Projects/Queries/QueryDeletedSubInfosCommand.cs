/*
 * SubInfo counterpart of the deleted Info query, with only a database path and a SubInfo list
 * slot.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryDeletedSubInfosCommand : Command
    {
        public string DbPath { get; set; }

        public List<SubInfo> ReturnSubInfos { get; set; }
    }
}
