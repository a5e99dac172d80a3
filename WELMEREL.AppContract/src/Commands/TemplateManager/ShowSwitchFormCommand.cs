/*
 * Carries only CompletedAction, an XAction, with no other input.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class ShowSwitchFormCommand : Command
    {
        public XAction CompletedAction { get; set; }
    }
}
