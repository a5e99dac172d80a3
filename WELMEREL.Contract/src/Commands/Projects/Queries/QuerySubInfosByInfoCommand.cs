/*
 * Names a project database and an InfoId, with a SubInfo list slot that is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QuerySubInfosByInfoCommand : Command
    {
        public string DbPath { get; set; }

        public string InfoId { get; set; }

        public List<SubInfo> ReturnSubInfos { get; set; }
    }
}
