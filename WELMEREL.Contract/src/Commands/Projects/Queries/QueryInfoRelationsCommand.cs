/*
 * Takes only a project database path and has a list slot of InfoRelation records, which is null
 * until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryInfoRelationsCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        public List<InfoRelation> ReturnRelations { get; set; }
    }
}
