/*
 * Query by Relation Id; ReturnInfo holds a single Relation and starts null.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    public class GetRelationCommand : Command
    {
        public string Id { get; set; }

        public Relation ReturnInfo { get; set; }
    }
}
