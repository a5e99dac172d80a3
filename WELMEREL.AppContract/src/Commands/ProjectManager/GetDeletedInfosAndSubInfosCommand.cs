/*
 * Takes no input and returns two separate lists from Contract.Entities.Projects: one of Info and
 * one of SubInfo.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 获取已删除项的列表，专限大分项，小节，目，子目
    /// </summary>
    public class GetDeletedInfosAndSubInfosCommand : Command
    {
        public List<Info> ReturnDeletedInfos { get; set; }
        public List<SubInfo> ReturnDeletedSubInfos { get; set; }
    }
}
