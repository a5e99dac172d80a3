/*
 * Carries only ReturnCommandInfo, a CommandInfo reference that is null until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class FeedbackCommand : Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
