/*
 * Carries only the string Id of the Part record to delete.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Parts
{
    public class DeleteCommand : Command
    {
        public string Id { get; set; }
    }
}
