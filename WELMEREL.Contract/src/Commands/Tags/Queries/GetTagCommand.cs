/*
 * Query command keyed by a tag Id, with ReturnInfo null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class GetTagCommand : Command
    {
        public string Id { get; set; }

        public TagInfo ReturnInfo { get; set; }
    }
}
