/*
 * Takes a DbPath and returns the UserSettings TagValue type, not the same-named Tags or Projects
 * classes.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    public class QueryTagValuesCommand : Command
    {
        public string DbPath { get; set; }
        public List<TagValue> ReturnList { get; set; }
    }
}
