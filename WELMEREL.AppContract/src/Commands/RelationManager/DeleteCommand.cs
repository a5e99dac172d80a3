/*
 * Holds only the string Id of the relation to delete.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class DeleteCommand : Command
    {
        public string Id { get; set; }
    }
}
