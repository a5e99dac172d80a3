/*
 * Carries one main entry, given by MainInfoUri and MainInfoName under a province and profession
 * id, plus its list of related items.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Relations
{
    public class AddOrSaveRelationCommand : Command
    {
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string MainInfoUri { get; set; }
        public string MainInfoName { get; set; }
        public List<RelationItemModel> RelationItems { get; set; }

        /// <summary>
        /// Same fields as QueryRelationInfosByUriCommand.RelationItemModel but a separate type;
        /// DateDiffer may be null.
        /// </summary>
        public class RelationItemModel
        {
            public string InfoUri { get; set; }
            public string FolderName { get; set; }
            public int? DateDiffer { get; set; }
        }
    }
}
