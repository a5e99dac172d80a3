/*
 * Names a database file and has a list slot of Mbs Info records, which is null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Mbs;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class QueryAllInfosCommand : Command
    {
        public string DbFileName { get; set; }

        public List<Info> ReturnInfos { get; set; }
    }
}
