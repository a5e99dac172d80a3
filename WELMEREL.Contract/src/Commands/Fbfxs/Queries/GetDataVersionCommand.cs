/*
 * Has no inputs; its integer ReturnValue reads 0 until something assigns it.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    public class GetDataVersionCommand : Command
    {
        public int ReturnValue { get; set; }
    }
}
