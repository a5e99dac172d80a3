/*
 * Names a project database and has a list slot of Info records; it carries no filter beyond the
 * path.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryDeletedInfosCommand : Command
    {
        public string DbPath { get; set; }

        public List<Info> ReturnList { get; set; }
    }
}
