/*
 * Carries only a CompletedAction callback, an XAction, and no result.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class UpgradeCommand : Command
    {
        public XAction CompletedAction { get; set; }
    }
}
