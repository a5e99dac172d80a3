/*
 * Holds only the RelationId string; SetRelationItemDownCommand takes the same.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    public class SetRelationItemUpCommand : Command
    {
        public string RelationId { get; set; }
    }
}
