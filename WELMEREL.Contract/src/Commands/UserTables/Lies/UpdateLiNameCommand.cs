/*
 * Pairs a Li Id with the new Name string.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    public class UpdateLiNameCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
