/*
 * Has just a project database path and a SubInfo list slot; the by-info form adds an InfoId.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QuerySubInfosCommand : Command
    {
        public string DbPath { get; set; }

        public List<SubInfo> ReturnSubInfos { get; set; }
    }
}
