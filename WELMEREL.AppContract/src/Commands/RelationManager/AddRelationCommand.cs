/*
 * Creates a relation from a name, a folder name, a template Uri, an Li path, three ids taken from
 * the project file, and a list of SubInfoModel entries. The new relation's id comes back in
 * ReturnId.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.AppContract.Commands.RelationManager.Models;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class AddRelationCommand : Command
    {
        /// <summary>
        /// 工料机编号名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 目录夹名称
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// 模板分项Mb的Uri
        /// </summary>
        public string MbUri { get; set; }

        /// <summary>
        /// 模板分项MbLi的Uri
        /// </summary>
        public string MbLiPath { get; set; }

        //以下三项，为项目文件中的对应数据
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }

        /// <summary>
        /// Each SubInfoModel repeats the template and id fields for one sub entry and adds its own
        /// FolderName and DateDiffer.
        /// </summary>
        public List<SubInfoModel> SubInfos { get; set; }


        /// <summary>
        /// 返回的ID
        /// </summary>
        public string ReturnId { get; set; }
    }
}
