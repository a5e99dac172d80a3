/*
 * Targets an existing relation by Id and supplies a new name, folder name and SubInfoModel list.
 * Unlike AddRelationCommand, it carries no template Uri, Li path or ids for the main entry.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.RelationManager.Models;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class UpdateRelationCommand : Command
    {
        public string Id {get ; set; }

        /// <summary>
        /// 工料机编号名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 目录夹名称
        /// </summary>
        public string FolderName { get; set; }

        public List<SubInfoModel> SubInfos { get; set; }
    }
}
