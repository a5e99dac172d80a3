/*
 * Result-only command: no input properties, and ReturnList holds LiV2 rows, null until set.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.TemplateUserLies.Specials
{
    public class QueryLiesCommand : Command
    {
        public List<LiV2> ReturnList { get; set; }
    }
}
