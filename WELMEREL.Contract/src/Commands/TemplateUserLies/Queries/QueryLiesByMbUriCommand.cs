/*
 * Takes an MbUri, matching the MbUri field on LiV2, and exposes a LiV2 ReturnList that starts
 * null.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.TemplateUserLies.Queries
{
    public class QueryLiesByMbUriCommand : Command
    {
        public string MbUri { get; set; }
        public List<LiV2> ReturnList { get; set; }
    }
}
