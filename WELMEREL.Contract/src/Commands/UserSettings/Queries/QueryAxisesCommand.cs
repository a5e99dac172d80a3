/*
 * No input properties; ReturnData is a list of Axis entities, null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    public class QueryAxisesCommand : Command
    {
        public List<Axis> ReturnData { get; set; }
    }
}
