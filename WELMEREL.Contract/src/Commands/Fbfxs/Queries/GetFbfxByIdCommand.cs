/*
 * Pairs a string Id with a ReturnInfo slot that stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Fbfxs;

namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    public class GetFbfxByIdCommand : Command
    {
        public string Id { get; set; }

        public FbfxInfo ReturnInfo { get; set; }
    }
}
