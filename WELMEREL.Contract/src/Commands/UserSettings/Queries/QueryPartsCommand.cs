/*
 * No input properties; ReturnData is a list of Part entities, null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    public class QueryPartsCommand : Command
    {
        public List<Part> ReturnData { get; set; }
    }
}
