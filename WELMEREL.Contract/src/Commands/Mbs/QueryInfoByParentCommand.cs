/*
 * Names a database file and a parent id, with a list slot for Mbs Info records.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Mbs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class QueryInfoByParentCommand : Command
    {
        public string DbFileName { get; set; }

        public string ParentId { get; set; }

        /// <summary>
        /// This is the only declared constructor, so C# supplies no parameterless one, and every
        /// instance must be built with both strings.
        /// </summary>
        public QueryInfoByParentCommand(string dbFileName, string parentId)
        {
            DbFileName = dbFileName;
            ParentId = parentId;
        }

        public List<Info> ReturnList { get; set; }
    }
}
