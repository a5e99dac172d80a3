/*
 * A query command with no inputs; its list of Info entities comes back in ReturnData.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取所有的单位 Commads
    /// </summary>
    public class GetInfosCommand : Command
    {
        /// <summary>
        /// Stays null until something assigns it.
        /// </summary>
        public List<Info> ReturnData { get; set; }
    }
}
