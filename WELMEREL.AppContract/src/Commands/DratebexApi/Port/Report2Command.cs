/*
 * Sends a Token and SignKey and receives a list of CommandInfo code-and-parameter pairs.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    /// <summary>
    /// 2次Report会话，第1次获取命令后执行，然后再次Report
    /// </summary>
    public class Report2Command : Command
    {
        public string Token { get; set; }
        public string SignKey { get; set; }

        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
