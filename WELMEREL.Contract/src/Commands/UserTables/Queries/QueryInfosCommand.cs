/*
 * No input; ReturnList holds UserTables Info rows and starts null.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserTables.Queries
{
    public class QueryInfosCommand : Command
    {
        public List<Info> ReturnList { get; set; }
    }
}
