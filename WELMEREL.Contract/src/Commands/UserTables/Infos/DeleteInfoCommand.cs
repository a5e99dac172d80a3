/*
 * Carries only the string Id of the table info to delete.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    public class DeleteInfoCommand : Command
    {
        public string Id { get; set; }
    }
}
