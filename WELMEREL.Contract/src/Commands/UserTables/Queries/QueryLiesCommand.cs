/*
 * No input; ReturnList holds UserTables Li rows and starts null.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserTables.Queries
{
    public class QueryLiesCommand : Command
    {
        public List<Li> ReturnList { get; set; }
    }
}
