/*
 * Pairs an info Id with its new ParentId, both plain strings.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    public class UpdateInfoParentCommand : Command
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
    }
}
