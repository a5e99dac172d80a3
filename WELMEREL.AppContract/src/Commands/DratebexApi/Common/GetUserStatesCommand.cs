/*
 * Returns user states as a string-to-string dictionary in ReturnUserStates. The dictionary is null
 * until assigned, and its keys are unique as any Dictionary requires.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class GetUserStatesCommand : Command
    {
        public Dictionary<string, string> ReturnUserStates { get; set; }
    }
}
