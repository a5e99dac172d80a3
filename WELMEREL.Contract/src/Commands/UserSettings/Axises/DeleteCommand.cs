/*
 * Carries only the string Id of the Axis record to delete.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Axises
{
    public class DeleteCommand : Command
    {
        public string Id { get; set; }
    }
}
