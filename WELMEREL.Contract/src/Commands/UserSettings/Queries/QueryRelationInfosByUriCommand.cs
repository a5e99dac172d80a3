/*
 * Query keyed by InfoUri; ReturnList holds nested RelationItemModel entries and starts null.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    public class QueryRelationInfosByUriCommand : Command
    {
        public string InfoUri { get; set; }
        public List<RelationItemModel> ReturnList { get; set; }

        /// <summary>
        /// A distinct type from the same-shaped nested class in AddOrSaveRelationCommand;
        /// converting between them means copying fields.
        /// </summary>
        public class RelationItemModel
        {
            public string InfoUri { get; set; }
            public string FolderName { get; set; }
            public int? DateDiffer { get; set; }
        }
    }
}
