/*
 * Command carrying only the string Id of the Li to delete.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    public class DeleteLiCommand : Command
    {
        public string Id { get; set; }
    }
}
