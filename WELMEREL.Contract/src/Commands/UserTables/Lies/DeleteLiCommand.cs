/*
 * Only input is the string Id of the Li to remove.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    public class DeleteLiCommand : Command
    {
        public string Id { get; set; }
    }
}
