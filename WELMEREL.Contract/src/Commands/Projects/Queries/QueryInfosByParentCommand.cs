/*
 * Project-database counterpart of the Mbs parent query; it is set through properties instead of a
 * required constructor.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryInfosByParentCommand : Command
    {
        public string DbPath { get; set; }

        public string ParentId { get; set; }

        public List<Info> ReturnList { get; set; }
    }
}
