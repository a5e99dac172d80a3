/*
 * Query command taking a FileName, not a DbFilePath, with a TemplateInfo result list that stays
 * null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.TemplateEditors;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>
    /// 查询全部信息
    /// </summary>
    public class QueryAllInfosCommand : Command
    {
        public string FileName { get; set; }
        public List<TemplateInfo> ReturnInfos { get; set; }
    }
}
