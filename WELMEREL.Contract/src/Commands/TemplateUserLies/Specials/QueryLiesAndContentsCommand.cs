/*
 * Result-only command whose list holds XTuple values typed LiV2 and byte array, with no input
 * properties.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Models;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.TemplateUserLies.Specials
{
    public class QueryLiesAndContentsCommand : Command
    {
        public List<XTuple<LiV2, byte[]>> ReturnList { get; set; }
    }
}
