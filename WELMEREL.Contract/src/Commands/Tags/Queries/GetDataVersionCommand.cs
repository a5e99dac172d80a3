/*
 * Query command with no input; its int ReturnValue starts at zero.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Tags.Queries
{
    public class GetDataVersionCommand : Command
    {
        public int ReturnValue { get; set; }
    }
}
