/*
 * Sends a long ClientRequestIndex as input. It receives a list of CommandInfo in
 * ReturnCommandInfos, which stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportCommand : Command
    {
        public long ClientRequestIndex { get; set; }
        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
