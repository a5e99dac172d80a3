/*
 * Sends a TableUri with int province and profession ids and receives a list of CommandInfo pairs.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    public class ShowTableInfoCommand : Command
    {
        /// <summary>
        /// 表格的Uri
        /// </summary>
        public string TableUri { get; set; }
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }

        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
