/*
 * Holds only the RelationId string; SetRelationItemUpCommand takes the same.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class SetRelationItemDownCommand : Command
    {
        public string RelationId { get; set; }
    }
}
