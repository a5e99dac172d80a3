/*
 * Result-only command holding a two-level tree: each Item1 has a province id, a profession id, a
 * name, an MbUri and a list of Item2 children.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.SpecialQueries
{
    /// <summary>
    /// 查询所有配置目录树的数据
    /// </summary>
    public class QueryAllRelationDataCommand : Command
    {
        public List<Item1> ReturnData { get; set; }

        /// <summary>
        /// Top level; Items defaults to null, so a node with no children may carry null rather than
        /// an empty list.
        /// </summary>
        public class Item1
        {
            public int ProvinceId { get; set; }
            public int ProfessionId { get; set; }
            public string Name { get; set; }
            public string MbUri { get; set; }
            public List<Item2> Items { get; set; }
        }

        /// <summary>
        /// Child level; DateDiffer is nullable, so null and 0 stay distinct values.
        /// </summary>
        public class Item2
        {
            public string MbUri { get; set; }
            public string FolderName { get; set; }
            public int? DateDiffer { get; set; }
        }
    }
}
