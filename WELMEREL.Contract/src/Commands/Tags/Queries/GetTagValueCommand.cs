/*
 * Query command: TagId goes in, and the ReturnValue string stays null until set.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class GetTagValueCommand : Command
    {
        public string TagId { get; set; }

        public string ReturnValue { get; set; }
    }
}
