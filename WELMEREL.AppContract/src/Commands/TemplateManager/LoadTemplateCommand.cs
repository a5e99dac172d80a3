/*
 * Carries only an XAction callback to run when loading completes.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class LoadTemplateCommand : Command
    {
        public XAction CompletedAction { get; set; }
    }
}
