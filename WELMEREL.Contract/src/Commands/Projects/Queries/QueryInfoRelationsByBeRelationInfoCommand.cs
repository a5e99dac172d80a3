/*
 * Same as the unfiltered relation query plus one RelationInfoId string, with an InfoRelation list
 * slot that is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class QueryInfoRelationsByBeRelationInfoCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        public string RelationInfoId { get; set; }

        public List<InfoRelation> ReturnRelations { get; set; }
    }
}
