/*
 * Query keyed by ProvinceId and ProfessionId; zero, their default, matches no key in the Provinces
 * or Professions tables, whose keys start at 1.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.UserSettings;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    /// <summary>
    /// 查询目录树
    /// </summary>
    public class QueryRelationsByProvinceProfessionCommand : Command
    {
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public List<Relation> ReturnList { get; set; }
    }
}
